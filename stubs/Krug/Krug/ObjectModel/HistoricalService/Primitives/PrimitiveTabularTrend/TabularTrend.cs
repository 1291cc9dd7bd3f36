// Stand-in for the SCADA runtime's type: a tabular trend primitive.
using Krug.GraphicEngine;

namespace Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTabularTrend
{
    public class TabularTrend : Primitive
    {
    }
}

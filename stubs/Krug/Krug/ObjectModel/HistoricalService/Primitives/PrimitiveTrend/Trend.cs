// Stand-in for the SCADA runtime's type: a trend primitive.
using Krug.GraphicEngine;

namespace Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend
{
    public class Trend : Primitive
    {
    }
}

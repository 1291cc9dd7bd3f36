// Stand-in for the SCADA runtime's type: a trend primitive.
using System.Collections.Generic;
using Krug.GraphicEngine;

namespace Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend
{
    public class Trend : Primitive
    {
        public float Y { get; set; }
        public float Width { get; set; }
        public IList<TrendPenProperties> Pens { get; } = new List<TrendPenProperties>();
        // The screen that shows the trend, shown on a control.
        public Mnemoscheme Mnemoscheme { get; set; } = new Mnemoscheme { Host = new HostOnControl() };
    }
}

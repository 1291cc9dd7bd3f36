// Stand-in for the SCADA runtime's type: a trend primitive.
using System.Collections.Generic;
using System.Windows.Forms;
using Krug.GraphicEngine;

namespace Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend
{
    public class Trend : Primitive
    {
        Mnemoscheme mnemoscheme;

        public float Y { get; set; }
        public float Width { get; set; }
        public IList<TrendPenProperties> Pens { get; } = new List<TrendPenProperties>();

        // The screen that shows the trend: until one is set, a screen shown on a plain control.
        public Mnemoscheme Mnemoscheme
        {
            get { return mnemoscheme ?? (mnemoscheme = new Mnemoscheme { Host = new HostOnControl { Control = new Control() } }); }
            set { mnemoscheme = value; }
        }
    }
}

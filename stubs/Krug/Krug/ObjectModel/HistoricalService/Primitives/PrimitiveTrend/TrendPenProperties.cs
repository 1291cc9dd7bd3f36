// Stand-in for the SCADA runtime's type: one pen of a trend: its name, visibility and the samples it draws.
using System.Collections.Generic;
using Krug.Tools;

namespace Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend
{
    public class TrendPenProperties
    {
        public string Name { get; set; }
        public bool PenVisible { get; set; }
        public object Data { get; set; }

        // The runtime drops the pen's cached samples; the stand-in keeps only what Data holds.
        public void ClearCache()
        {
        }

        public override string ToString()
        {
            return Name + " " + Data;
        }
    }
}

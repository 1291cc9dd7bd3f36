// Stand-in for the SCADA runtime's type: a trend's style settings; here only the unit of its time axis
// (numbered as the time-unit buttons of the scripts number them: 1 HH_MM_SS, 2 HH_MM, 3 MM).
namespace Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend
{
    public class StyleParams
    {
        public enum TimeTypeMode
        {
            HH_MM_SS = 1, HH_MM = 2, MM = 3
        }
    }
}

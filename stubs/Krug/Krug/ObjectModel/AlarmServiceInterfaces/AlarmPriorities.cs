// Stand-in for the SCADA runtime's type: the priorities of alarm events. The value is the code that the scripts'
// numeric twins send in its place.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum AlarmPriorities
    {
        High = 3
    }
}

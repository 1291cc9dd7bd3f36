// Stand-in for the SCADA runtime's type: the priority of an alarm. The value is the code that the scripts'
// numeric twins send in its place.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum ALARM_PRIORITY
    {
        Low = 3
    }
}

// Stand-in for the SCADA runtime's type: the priority of an event of the alarm service. The value is the code that the scripts'
// numeric twins send in its place.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum AlarmServicePriority
    {
        High = 3
    }
}

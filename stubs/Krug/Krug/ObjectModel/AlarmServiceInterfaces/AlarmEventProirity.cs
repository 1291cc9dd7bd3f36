// Stand-in for the SCADA runtime's type: the priority of an event (the runtime's own spelling). The value is the code that the scripts'
// numeric twins send in its place.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum AlarmEventProirity
    {
        Normal = 3
    }
}

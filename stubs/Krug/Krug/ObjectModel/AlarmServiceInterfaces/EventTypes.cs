// Stand-in for the SCADA runtime's type: the type of an event. The value is the code that the scripts'
// numeric twins send in its place.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum EventTypes
    {
        Information = 3
    }
}

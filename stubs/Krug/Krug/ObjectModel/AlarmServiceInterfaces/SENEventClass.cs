// Stand-in for the SCADA runtime's type: the class of an event. The value is the code that the scripts'
// numeric twins send in its place.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum SENEventClass
    {
        Information = 3
    }
}

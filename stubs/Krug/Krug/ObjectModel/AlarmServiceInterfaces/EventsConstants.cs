// Stand-in for the SCADA runtime's type: the levels of a journal event.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum EventsConstants
    {
        levelHigh
    }
}

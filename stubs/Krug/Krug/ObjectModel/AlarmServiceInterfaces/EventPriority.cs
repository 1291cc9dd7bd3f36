// Stand-in for the SCADA runtime's type: the priority of an event sent to the journal.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum EventPriority
    {
        Info
    }
}

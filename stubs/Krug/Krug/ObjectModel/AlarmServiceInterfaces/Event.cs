// Stand-in for the SCADA runtime's type: a journal event; its record types (a script's comment gives
// Warning as 3).
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public class Event
    {
        public enum EventRecordType
        {
            Warning = 3
        }
    }
}

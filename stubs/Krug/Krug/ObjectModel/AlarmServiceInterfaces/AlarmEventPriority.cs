// Stand-in for the SCADA runtime's type: the priority of an alarm event. The values are the codes that
// the scripts' numeric twins send for the same sub-condition.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum AlarmEventPriority
    {
        Information = 1,
        Medium = 2,
        High = 3,
        Alarm = 4,
        Critical = 5,
        Error = 6,
        Warning = 7,
        Message = 8
    }
}

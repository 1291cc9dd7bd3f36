// Stand-in for the SCADA runtime's type: the type of an alarm event. The values are the codes that the
// scripts' numeric twins send for the same sub-condition.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum AlarmEventType
    {
        OtherWarning = 1,
        PermanentWarning = 2,
        NotPermanentWarning = 3,
        PermanentAlarm = 4,
        OtherPermanent = 5,
        OtherOff = 6,
        OtherUnacceptance = 7,
        OtherPermanentOutside = 8
    }
}

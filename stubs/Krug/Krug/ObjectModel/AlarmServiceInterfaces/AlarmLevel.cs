// Stand-in for the SCADA runtime's type: the level of a journal event.
namespace Krug.ObjectModel.AlarmServiceInterfaces
{
    public enum AlarmLevel
    {
        Normal
    }
}

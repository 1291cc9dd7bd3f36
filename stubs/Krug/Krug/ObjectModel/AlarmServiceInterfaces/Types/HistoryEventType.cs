// Stand-in for the SCADA runtime's type: the type of a history event. The value is the code that the
// scripts' numeric twins send in its place.
namespace Krug.ObjectModel.AlarmServiceInterfaces.Types
{
    public enum HistoryEventType
    {
        ValueChanged = 3
    }
}

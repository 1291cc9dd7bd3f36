// Stand-in for the SCADA runtime's type: the level of an event. The values are the codes that the
// scripts' numeric twins send in their place.
namespace Krug.ObjectModel.Alarms
{
    public enum eEventLevel
    {
        Warning = 2,
        Info = 3
    }
}

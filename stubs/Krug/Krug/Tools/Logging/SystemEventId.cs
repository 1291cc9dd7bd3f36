// Stand-in for the SCADA runtime's type: the event ids of the runtime's system log.
namespace Krug.Tools.Logging
{
    public enum SystemEventId
    {
        ScriptError
    }
}

// Stand-in for the SCADA runtime's type: the element (or object) that a module scripts.
namespace Krug.Tools.Scripting
{
    public interface IScriptModuleClient
    {
        object GetEventSourceInstance(string name);
        object GetEventBroadcaster(string name);
    }
}

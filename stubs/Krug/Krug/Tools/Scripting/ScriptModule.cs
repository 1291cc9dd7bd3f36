// Stand-in for the SCADA runtime's type: what the runtime hands a loader: its element and its arguments.
using Krug.Tools.Scripting.Arguments;

namespace Krug.Tools.Scripting
{
    public class ScriptModule
    {
        public IScriptModuleClient Client { get; set; }
        public ArgumentEngineWithBoundValues ArgumentEngine { get; set; }
    }
}

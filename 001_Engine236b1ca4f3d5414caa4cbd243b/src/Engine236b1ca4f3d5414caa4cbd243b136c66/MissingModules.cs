// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krug3d4935fa6a304d49a122d3cdff9a95ba
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krugfa495043686b4d01b8a88e363f007adb
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug17f86f33f87f490a86be6d96048fe551
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

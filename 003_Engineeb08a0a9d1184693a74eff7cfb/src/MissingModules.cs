// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krugfcbe0022d2cd4ab58a2a3824f9faa2fd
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

namespace Krugdeee03da0f6e4cc39d9854e859ef05f1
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

namespace Krug9176fe86fba74e14b3e74aa2e0dd52b1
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

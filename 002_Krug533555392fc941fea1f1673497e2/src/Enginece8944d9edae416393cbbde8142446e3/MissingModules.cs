// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krug2c0c5f14df8d479fb640c0e0321c12ad
{
    /// <summary>
    /// Same shape as every loader in this file. Only the namespace name tells them apart.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// There is no cast of module.Client and no event source lookup, so this load cannot throw
        /// on the client's type. A null module is simply stored.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Nothing was subscribed in load, so there is nothing to undo. Repeated calls change
        /// nothing.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugb8ac5187b40a472eb631106ae0a874e1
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

namespace Krug5e6f625c00734a44a59330e0e5a31f4f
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

namespace Krugf9d30b7e9e0a40cd81648ccfd87603df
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

namespace Krug3df1d8aa028b4d149abf6bbba6b1c3f2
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

namespace Krugd50022fd4fbb4c3ea02c1842411ff84a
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

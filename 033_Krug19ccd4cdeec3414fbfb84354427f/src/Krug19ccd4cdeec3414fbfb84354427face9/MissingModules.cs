// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krug2f75188f8d7b4162a984a98541978385
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// This class is partial, so other declarations of it in this namespace merge in and cannot
        /// name another base class.
        /// </summary>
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

namespace Krugedec7fc0a93e493aac240d83228df051
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Each call replaces the stored module, and null is kept as given.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug4880e4f64b504ab2a0ca61dee9d8376d
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// No-op: the module reference is the only state declared here.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Kruga9aef25adf604d44a843520d9f2b0f66
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad runs, then reset on each later call.
        /// </summary>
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

namespace Krug00c2e2b1f16f4ad192e186478135ab7b
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Overwrites rather than accumulates, so only the latest module is kept.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krugce7e48b1d1ae4b75be7d9a844af2a1e7
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Changes nothing, so it may run before or after loading.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug38f1d65ea4c347688fc83177b6a8d944
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// The class is partial, so a member named Module declared in another part would clash with
        /// this field.
        /// </summary>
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

namespace Kruga76186c5fce943d99cd04f98786929d9
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // The last call wins when _KrugScriptLoad is called again.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krugcf5d1758096040ee8c16c05f6f9cfb1f
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Calling it twice has the same effect as once: none.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug3ae7e9132b9b4085bd701ef4df4a7c0d
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Starts null, and within this declaration only _KrugScriptLoad assigns it.
        /// </summary>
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

namespace Krug40b8a43cd04b4ad8a1bd7b506ddba589
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // The argument is not checked, so null is stored as is.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug9c1c683648ce48e28501b8bc5de9c384
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty body, because nothing declared here needs releasing.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug24b4e61fbdd743138fe17a9cd1accabe
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// The class is partial, so another part may not declare _KrugScriptLoad or _Stop with this
        /// same signature again.
        /// </summary>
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

namespace Krug1704b4f84c334f74bfc1d35a3753072a
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Keeps the newest module passed in.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug023ee6dbed0b46e6ac24a4fbd6ba2d12
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// The order of this call and _KrugScriptLoad does not matter here.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug2026556ebf924bcc812e1b8ee9994f3d
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Holds the module from the latest load, or null before any load.
        /// </summary>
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

namespace Krugd077a519f49748a1a67e7da8519e835f
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Repeated loads overwrite, so at most one module is held.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug6203dbd78dce4042ad97628499f1ac4e
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Leaves Module set, so a later load still replaces it.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugcce0b754889947c28b74fe7692941b84
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// The class is partial with a MarshalByRefObject base, so every part must name that same
        /// base or omit it.
        /// </summary>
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

namespace Krug58bbe92e25db43ad972b1527fa1ea005
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Stores the argument unchanged, and the last call wins.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug21ec0b5e4c894e1cb62fd16ad05b438b
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Does nothing and throws nothing.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug856693acc13549639649fc6077c3b44e
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null before the first load call.
        /// </summary>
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

namespace Krug09bc0c62f92b4fda9264b3e128b8824b
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Replaces any earlier module without checking the new one.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krugda7714c4329e4dfdb91f7b454106d458
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// No state is touched here, so repeated calls change nothing.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krugdbe1a630b84743ed9ad3f865a94ca853
{
    /// <summary>
    /// Every namespace in this file holds a class of this same name, so only the namespace tells
    /// these types apart. Because it derives from MarshalByRefObject, a caller in another AppDomain
    /// reaches this one instance through a proxy instead of getting a serialized copy.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Holds null until _KrugScriptLoad runs. Only that method writes it.
        /// </summary>
        ScriptModule Module;

        /// <summary>
        /// Its only effect is to store the module it is given. A null module is stored as null, and
        /// a second call simply replaces the earlier reference.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// A module with no user code has nothing to stop. This method releases nothing and leaves
        /// Module as it is, so calling it before loading, after loading or more than once changes
        /// no state.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug17be13256cff4ef29fc4a628ba299e5e
{
    /// <summary>
    /// This stub has the same members as the one above and differs only in its namespace. None of
    /// them holds any state besides Module.
    /// </summary>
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

namespace Krug61c7fb3d3cea422ebf471331bb86ce18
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

namespace Krug1f428bffcd5b4f9d9b0a84735937596a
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

namespace Krugafc6259a8400467f9ff7fe7303c64d32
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

namespace Krug8f209a379ad44efbba7b7adc8ab9dad7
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

namespace Krugf834e22e82114d95831abbd693e79b16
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

namespace Krugfd6ad3c0a1734f38904076060f820e05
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

namespace Krug76f2c7926cb440a6bb30f26862bba204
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

namespace Krugd64dcf71f3024fe8826249ca6c727443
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

namespace Kruge0483440b94c4f20aeac6025422a867a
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

namespace Krug87364d62056541ebac5d783c36c4fa02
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

namespace Krugeab2bbc670884d5986166daf56d12221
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

namespace Krugd554285bd24143489f0c35d6d336b6ac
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

namespace Krug80612aa63d8a4416a90520f2c84cab98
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

namespace Kruge48006556409410487728c676bf7c28c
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

namespace Krug296b467cf624446b8768f1567bb7296b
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

namespace Krugc73ea0bc08834bbc9c2b15765e067711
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

namespace Krug801f1ad529a0464e99140f49ebe51cb6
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

namespace Krug353613332fda4538829571521fd395e5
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

namespace Krug189e7ab4fb2749bc84a653628be07335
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

namespace Krugecbf9d4b850a4c28a945ce9bf2dcdf60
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

namespace Krug35d5c661f6c840c0b78fa5bdedc20524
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

namespace Krug225660cde7414399953fda8621d3ce4b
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

namespace Krug264e865ce62c46ffb05ac3f31833d4ff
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

namespace Krug09522ff88b1841e8b55a2fcbecb64460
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

namespace Krug0902aa73ec5941bb8f74f4ab7b4bec4f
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

namespace Krug27d8faf2971f4db4a5a23ef120c8b774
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

namespace Krug763b01441fdd41afa68de07684677e84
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

namespace Krugd9dd065090b74f1796bb5a9957e94ddd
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

namespace Krug25013ba3e18b49cd835449e515d4668c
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

namespace Krugaa169fa0900f4d4e975647ad0af3dda5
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

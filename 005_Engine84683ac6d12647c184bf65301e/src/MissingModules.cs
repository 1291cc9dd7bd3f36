// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krugae7768bef4934ae9a4f3ef071f10e13f
{
    /// <summary>
    /// Every loader in this file has the same body, so the namespace name is the only thing that
    /// tells one module's loader from another.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// Nothing is cast or looked up on module.Client, so loading cannot fail on the client's
        /// type or on a missing event source. A null module is stored without error too.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Load attaches no handler, so there is nothing to detach. Module keeps its reference
        /// after stop, and repeated calls change nothing.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugf3e1d677dd2a46c581a53c164646d428
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a caller in another application domain holds a proxy to
    /// this loader rather than a copy of it.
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

namespace Krug26aaf50b25314ddf89a1f8b8dcb5e93e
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

namespace Krugc3661b8089c64b9599a6b86e4c3d79f0
{
    /// <summary>
    /// Calling _KrugScriptLoad again replaces Module with the newer module. This loader then no
    /// longer references the earlier one.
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

namespace Krug53041312a27c4aefb8b473b80097b847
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

namespace Krug3ed44f6561ae4158bc6157c55e825ee7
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

namespace Krugb2b22780fab148f4acdaad70b1792564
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

namespace Krug8693e3d75cba4aa980af8d2b2ade536d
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

namespace Krugf4ce18c9fb8d493f8634e90264423f3a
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

namespace Krug913400b6d7854072aa8570f3dc0d0b07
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

namespace Krug5a5f3499218b420680dacf8b71a3770a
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

namespace Krugabed4ccefd6442478327983ba968df3a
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

namespace Krugb1a7579bf0384281b406eb78ac8d8068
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

namespace Krug876027290a644ff99f6a5681c281fd1d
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

namespace Krug964362fa8e9c44b29b58b6962bd4e40d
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

namespace Krug46711e9cc36341c6903c00c9a0ec8c72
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

namespace Krugaaf38aea16a74b59912930c9d161269b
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

namespace Kruge9b47967468047c38aaeb59327ccfa9f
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

namespace Krugbfdd31b7f258444891bcc1793da9b5a6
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

namespace Krugf2a7a46ead8c44499836461bb229c204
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

namespace Krug9c86d8fcff96468e9410e989d23dbc8e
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

namespace Krug6d66bba7f2864c308f710f51ba46da3c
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

namespace Krug3b9b17c862414ad2b81962e3ac1a4f19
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

namespace Krug39ce2f5ffea9409fb3b0a0735aab9d25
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

namespace Krug7a0a838041a64ce585ce7de00986944b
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

namespace Krugbdebd037182048b88216833cb5fb5ffd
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

namespace Krug9981535d30d942a4aedfa2d8937e080d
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

namespace Krug9b25cb425e2d42ca90f5a97324c61f7b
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

namespace Krug87154ed6408644e6979f8ad847ac46cc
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

namespace Krug5d7283a102ca4b72a5173b33ef0484a1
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

namespace Krug9faa603603934155885a68b4040d5c37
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

namespace Krug5c71fef297c14ca4927a3c4b9eb7f5f6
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

// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krug26c68b6020cd4f45a41f0e1ee03dd3a8
{
    /// <summary>
    /// The MarshalByRefObject base lets another AppDomain call this loader through a proxy.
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

namespace Krug52cac63e437546f69c3e51ab6690ee88
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// Each call replaces the stored module, and a null argument is kept as given.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krugda1d550e6c8f4929b77b9973186d1c19
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// No-op: the module reference is the only state this loader holds.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug2dd51a1d555c46bca57099e33bb563be
{
    /// <summary>
    /// Only the namespace tells this loader apart from the same-named ones.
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

namespace Krug575c0f67cc3941ea8022861e379ab042
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad runs, then reset on every later call.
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

namespace Krug6c3aa4950148466990c5c239e791c68f
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Reads and writes no state, so it may run before or after loading.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug22dc72654be6466d9d3598193de0f972
{
    /// <summary>
    /// Sealed, so no subclass can add behaviour to these two members.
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

namespace Krug06ef2d691f2c4acea5af6e7f0c7db398
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// The last call wins when _KrugScriptLoad is called again.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug3a4c4115366b48b08c02cc4a9f371f53
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Calling it more than once has the same effect as once: none.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug6e8154cef14c4743bb3d2bd9ecc82709
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another AppDomain reach it by proxy.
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

namespace Krug7228aadcd793499aa88ec72eedce30cc
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // No check is made here; whatever module arrives, null included, is stored.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug8bcb47279c0b4747bfadda00e16533dd
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Nothing to stop, because no user code runs in this loader.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug8a615f039a904dda9d9b7452f287130f
{
    /// <summary>
    /// Keep this namespace unique, since the class name repeats across every loader.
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

namespace Krug03e7eaa9fe9842029f7d986d673ab8b7
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Holds the module from the latest load call, or null before any.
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

namespace Krugab585d34cfd24f3a871fefc6ab1f8f5f
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty body: no resources, handlers or threads are held to release.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug0262837f50244dfe8bc9466e9e5ba4cc
{
    /// <summary>
    /// Sealed: nothing can derive from this loader.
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

namespace Kruga0ff1af580674b5a8fe3c1d6cb0eb8ce
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Repeated loads overwrite rather than accumulate, so only one module is kept.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug102b67ec9d6447b991a6764b1c93cc73
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Does nothing, so the call order with _KrugScriptLoad does not matter.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug1a85dcf620a74211bb07b5fa519b76ed
{
    /// <summary>
    /// Instances cross an AppDomain boundary by reference, not by copy.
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

namespace Krug38e9db8926e14d76874ec698e38d767c
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Replaces any earlier module, and null passes through unchecked.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug944eda9a4dab40dbaf840aee67530b7e
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// There is no state beyond the module reference, so there is nothing to undo here.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug6a8dc25199e2454abf4c0a35b61d25cc
{
    /// <summary>
    /// A second non-partial _KrugScriptLoad in this namespace would not compile.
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

namespace Krugcc68731a9eb34313aa5a2d106e8a0b11
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Stores the argument as is, and the last call wins.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krugd6592d63024e475493380ad555eff281
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Leaves Module set, so a later load call would still replace it.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugee78d754280e4f67bfc3d8640ed532bf
{
    /// <summary>
    /// MarshalByRefObject base: a remote caller gets a proxy to this object.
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

namespace Kruga5b3586391364495851d7bcdc6dc9367
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Starts null, and only _KrugScriptLoad ever assigns it.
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

namespace Krug0ad4b1ad5639457dadaf1bad84d282f4
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// No-op: nothing is registered on load, so nothing needs unregistering.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug24912dcd83854621a477da5130558b36
{
    /// <summary>
    /// Sealed, so no derived type can extend this loader.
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

namespace Krug2849e0425a0b4021beb8bc8c1d9135a3
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Overwrites the field on each call and accepts a null module.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug62f564f0c1bf48d781c672c47fcb2827
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Any number of calls leave the loader unchanged.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Kruge82ff7000d8a4bcdba826af01e37c691
{
    /// <summary>
    /// Another non-partial class of this name in this namespace would be a compile error.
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

namespace Krug9386321dba434ababaf7f10cd62bf259
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Keeps only the newest module passed in, and null is stored too.
            Module = module;
        }

        /// <summary>
        /// Does nothing and throws nothing, so no state changes.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

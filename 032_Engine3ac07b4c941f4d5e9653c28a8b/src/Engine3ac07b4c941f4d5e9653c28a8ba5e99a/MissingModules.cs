// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Kruga0feec6a0a5f40988cf61c6af39565f4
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

namespace Krugec470e792e0948f9aea1b255c8b748ec
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Overwrites any earlier module, and null is stored without a check.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krugf3dc801aa9dd4c658c15f1654156c8e1
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// No-op: nothing beyond the module reference is held.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug47da4c0900164fcda22dd4321f3dfe58
{
    /// <summary>
    /// Shares its class name with its neighbours, so the namespace keeps the types apart.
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

namespace Krug9f9ab0c40bfb4e30ac9da2ad69813663
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null before the first load call and replaced by each later one.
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

namespace Krug3410c1d4ae564784beacc2214330f612
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Touches no field, so calling it before loading has no effect either.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug7baa4b55a59a41a3b832733874d38bdc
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

namespace Kruge415ca3771944fdca3e16e6d4f3a1524
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // On a repeat call the newer module replaces the older one.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug16c4d73ceb1a42308282dc15b95f8549
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Repeated calls change nothing.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug79a6b51e19cd4ac6a882f2ed5685093f
{
    /// <summary>
    /// A caller in another AppDomain receives a proxy, not a copy of this object.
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

namespace Krug35273cd7ec8240978064009762dd4aea
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Accepts whatever module arrives, null included, and keeps it.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug25dad845ea7141dc80e83fd45d2e8173
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty, because no user code runs here that would need stopping.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug44311b2430044313a0c65d9daf82e2cb
{
    /// <summary>
    /// A second non-partial class of this name in this namespace would not compile.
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

namespace Krug83e52e94c5314daf8fc7df6169dffa14
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Holds the latest module handed in, or null if none has been handed in yet.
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

namespace Krugc32975241aaf4068b7e110c7f51860e9
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Nothing to release, since no handlers, threads or files are held.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug7e4bc9e79a5f4ba5b0c6b51c12c7a4b3
{
    /// <summary>
    /// Sealed, so a subclass cannot change its two members.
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

namespace Krug37848f6376c7439bbf9d84135cd31812
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Each load replaces rather than accumulates, so at most one module is kept.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug7674ec4a60f04eb9b79c679a9aad1ca2
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// The order of _Stop and _KrugScriptLoad does not matter here.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugca62b84aa34e43899c457c188a7feeec
{
    /// <summary>
    /// Marshaled by reference, so remote callers share this instance through a proxy.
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

namespace Krugf611728248c54bd8b16f0d9dbb3507c4
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // The last write wins, and the argument is not checked.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug54a06170cb6c4c0095ade5932c8ae4a2
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// There is no state to undo, so the body is empty.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugd026e7a9bfd84f6ebe710f7722770de7
{
    /// <summary>
    /// The namespace is what distinguishes this loader from the others.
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

namespace Krug42070c9026644f76bb28994bf0efeb86
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Starts null and is assigned only in _KrugScriptLoad.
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

namespace Krugbfb8e730357f4c7dbeaf404c88051808
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Leaves Module in place, so a later load still replaces it.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug66380b6f6fad487b903d3ffac502e48d
{
    /// <summary>
    /// The MarshalByRefObject base means the object is used across AppDomains by reference.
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

namespace Krug182cde2bb55a49a28f58c19b56882396
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // Stores the argument unchanged and accepts null.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug0c70ec23af0e4cd69603036994d2d496
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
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

namespace Krug9917e6e8f29349e48e9e8540f3d8f8a1
{
    /// <summary>
    /// Sealed, so the loader cannot be extended.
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

namespace Krug01561f64c7534d4d860724a14fec6434
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // A later call overwrites the module from an earlier one.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

namespace Krug6c0e4c7f12564ed581dd7beb5f07bb2f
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

namespace Krug116dcb69f63f46e2876d1f57d3a4c719
{
    /// <summary>
    /// The type name repeats per namespace, so keep the namespaces distinct.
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

namespace Krug4cd0016b9de942199c6300ae74c07a38
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            // The newest module replaces the old one, and null is kept too.
            Module = module;
        }

        public void _Stop()
        {
        }
    }
}

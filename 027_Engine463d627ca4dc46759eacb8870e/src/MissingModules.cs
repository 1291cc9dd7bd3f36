// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krug01d00e6d66654dc5b08a0ee35377ba81
{
    /// <summary>
    /// MarshalByRefObject lets callers in another application domain reach this instance through a
    /// proxy instead of a copy.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// A later call replaces the stored module, and a null argument is stored as given.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// The body is empty, so a call before load or a repeated call has no effect.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugb9bede15723e4e74adb6891065074219
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// A later call overwrites Module, and null is stored without a check.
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

namespace Krug493bc5955d754e7bb7aeb76abc47d2c9
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty, so it does the same whether or not load has run.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug9254ae58c3f348b594d4ce97cbc434c0
{
    /// <summary>
    /// Calls from another application domain reach this object by proxy.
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

namespace Krug7306973cdbf8414597e4ee40bb22bcec
{
    /// <summary>
    /// Shares its class name with every loader here; only the namespace differs.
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

namespace Krug4308c2c21da34d65b2e999579b745aa6
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// A later call overwrites Module, and null is stored without a check.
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

namespace Krugd87894f9c39342afa6b77f614a0cad6b
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty, so it does the same whether or not load has run.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugd7a8280507e14e13999cf849edb42720
{
    /// <summary>
    /// Calls from another application domain reach this object by proxy.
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

namespace Krugd272918e0d8b44f79794c63f6c08ee6a
{
    /// <summary>
    /// Shares its class name with every loader here; only the namespace differs.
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

namespace Krug7edde93b8df8454a80dd5357332a06ec
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// A later call overwrites Module, and null is stored without a check.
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

namespace Krug5bd128dd2cbb4ab7bf0c107b47cc7e07
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty, so it does the same whether or not load has run.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug1b3c54d585de4bcdb0be54fdfbe9a396
{
    /// <summary>
    /// Calls from another application domain reach this object by proxy.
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

namespace Krug6a00a8de5de14ca18bbc4b16a2398c8a
{
    /// <summary>
    /// Shares its class name with every loader here; only the namespace differs.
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

namespace Krug46208a4479ce4388b7982201ddb78725
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// A later call overwrites Module, and null is stored without a check.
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

namespace Krug76070cb809ce47c0a97863f6a3cfed5a
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty, so it does the same whether or not load has run.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug3790732f7cd24f18a66b61d34fc058db
{
    /// <summary>
    /// Calls from another application domain reach this object by proxy.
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

namespace Krugd657295352eb4ad8ad004d6635a14df0
{
    /// <summary>
    /// Shares its class name with every loader here; only the namespace differs.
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

namespace Krugc91c8dfc06ac4dfa81c8c5d1188268f7
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// A later call overwrites Module, and null is stored without a check.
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

namespace Krugb24c2e4f3ca341b98be6402e2b83e5a9
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty, so it does the same whether or not load has run.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug707eb816d0544b4f9e18a47a441a3e37
{
    /// <summary>
    /// Calls from another application domain reach this object by proxy.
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

namespace Krug6792f052a9e6445da1f9f5fcee88f654
{
    /// <summary>
    /// Shares its class name with every loader here; only the namespace differs.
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

namespace Krugd188307515fe4159b56a5b727102bdc7
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// A later call overwrites Module, and null is stored without a check.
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

namespace Krugfa4487acb0d043d1a87bbe774fd3ba28
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty, so it does the same whether or not load has run.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugbd7ba07815d947f585b087601b3ad56e
{
    /// <summary>
    /// Calls from another application domain reach this object by proxy.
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

namespace Krugc429c50a383d43afa884ea1fd7b30e76
{
    /// <summary>
    /// Shares its class name with every loader here; only the namespace differs.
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

namespace Krug941cc272fadc4d968cd26a01bcf94ad8
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// A later call overwrites Module, and null is stored without a check.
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

namespace Krug760a845fdc174a2a86f7469a328b940b
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty, so it does the same whether or not load has run.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug5bb93e9290a146248a17276c23257351
{
    /// <summary>
    /// Calls from another application domain reach this object by proxy.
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

namespace Krug32c5a2d26f1740829007fd63848d2ca7
{
    /// <summary>
    /// Shares its class name with every loader here; only the namespace differs.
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

namespace Krug7039ca5f84774a3ca587e8a74bdd11bb
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// A later call overwrites Module, and null is stored without a check.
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

namespace Krug432fcee3be864e06b762c46aa6151eb6
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Empty, so it does the same whether or not load has run.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug58d5815fceba43deb88a13e039a596da
{
    /// <summary>
    /// Calls from another application domain reach this object by proxy.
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

// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krug1b20e8626b2547b2a154b8d9fb98a101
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

namespace Krug9b4bb86252db4f7ab4837d8e47a398ef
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

namespace Kruge318abc38d0d49fab9a2605ab41bd547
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

namespace Krug479a9b6588544b8a94a22fa4e7cb1b31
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

namespace Kruge9809aa981194c97bcdf83854b4e5696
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

namespace Krug0e2bee7c97364e64a48810186ae89eb4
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

namespace Krug7db6858cebbb495aabaf45efe0d11e3b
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

namespace Krug5c6db6478d2d45ff9edff184f0e523bf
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

namespace Krug84bed3f240e94463a0585067b475ca70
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

namespace Krug794ace1b0ba84450ba5e6dad1a8ad66d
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

namespace Krug45d40cc645c14b86a36ccd81cb7a447a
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

namespace Krugfc7e9d8dfb7543d495800b0722637f73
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

namespace Krug47e857f599f04242a828f0aea52673d2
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

namespace Krugff3033b7bc4a47238b7c6be1968f06c3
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

namespace Krugff47ebb6e6874a469f2516ac47d96b46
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

namespace Krugb798375ff95f480ea179e7016a680934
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

namespace Kruge03ab27a75a34e6c9b102ae5cca4322e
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

namespace Krug64783ea412b044cebb33451a35d49fe8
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

namespace Krug97965a45716a46daad10a1db95ee0bb4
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

namespace Krug45ddb018e3964e468786e15b3deea982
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

namespace Krug6a1b9848ca9646a2825f265910e0a74f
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

namespace Krugab0883aeae614db0b8c3cdc833871219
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

namespace Krugca6d5a0484824e10b89eaa18775acd1a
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

namespace Krugd65d2d98e46c472799391cd0f018b687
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

namespace Krug5349b4656adc408584cafff28cbdd8ab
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

namespace Krugb0203cb5a96e443d89ef409f42dbd86b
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

namespace Krug309464a739ef4923bb4342b2ea9f87b7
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

namespace Krug1ee3ece8966c410db8e7fe16a3054b45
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

namespace Krugd335938ad63145ecb1db5e8b691b9f24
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

namespace Krug4d792195d49e4c159d04a683c12a2386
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

namespace Kruga37b960a10c24426918d933b27458490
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

namespace Krug2cd8c339678b40b8b007da5f6ecb5f65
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

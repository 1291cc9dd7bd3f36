// Modules that this registry names and whose script is in no file: each keeps its ScriptModule
// and has no user code.
using Krug.Tools.Scripting;

namespace Krugdcd413138d6648abbf5da73e2ced845a
{
    /// <summary>
    /// As a MarshalByRefObject, it is reached from other AppDomains through a proxy, not copied.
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

namespace Krugcde7b6bcb52e479eb66169674724c7ae
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad, its only writer, runs.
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

namespace Krug024a1939aaf040868d746280b097a8f5
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// Stores the argument as given, null included; a later call overwrites it.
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

namespace Krug099042948b4b4c5a9389b1c7531dbcae
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Nothing to release; Module keeps its value after this.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug3011f87aeac8441fb509ff9ca356a086
{
    /// <summary>
    /// Same type name in every namespace; only the namespace tells these loaders apart.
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

namespace Krug91946ddacbbc42c0806a4ee47ef0391e
{
    /// <summary>
    /// As a MarshalByRefObject, it is reached from other AppDomains through a proxy, not copied.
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

namespace Krugaf5a2af3443c487a89507a7a5e7760d0
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad, its only writer, runs.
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

namespace Krugba81549c3e824f41ae6b34d96da67017
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// Stores the argument as given, null included; a later call overwrites it.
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

namespace Krugb628bc7f9b2d40658b1217efe77d2196
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Nothing to release; Module keeps its value after this.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugd276ae5316094f709ba077a9cee83c24
{
    /// <summary>
    /// Same type name in every namespace; only the namespace tells these loaders apart.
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

namespace Krugaf59219d0a924d8a9886264eb43ee657
{
    /// <summary>
    /// As a MarshalByRefObject, it is reached from other AppDomains through a proxy, not copied.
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

namespace Krugac7d2265aad44762937042e5c176790c
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad, its only writer, runs.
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

namespace Kruga19aba36f6a64606841d08081d937343
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// Stores the argument as given, null included; a later call overwrites it.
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

namespace Krugf20bbef73d5a47a88a417e52e5b5494e
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Nothing to release; Module keeps its value after this.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugba73aaefe72b444dabff73acdd7b22eb
{
    /// <summary>
    /// Same type name in every namespace; only the namespace tells these loaders apart.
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

namespace Krug1f99cff15055413fab5e035101b8320d
{
    /// <summary>
    /// As a MarshalByRefObject, it is reached from other AppDomains through a proxy, not copied.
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

namespace Krugaa441db2190848a5a7e29ad7bea9bcdf
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad, its only writer, runs.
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

namespace Kruge717e86fda5a4eca8dcae450976e252a
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// Stores the argument as given, null included; a later call overwrites it.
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

namespace Krugb8483aacdda245f9ad7a227078017ef9
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Nothing to release; Module keeps its value after this.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug1cb186f86a44440fabe7a77a39656137
{
    /// <summary>
    /// Same type name in every namespace; only the namespace tells these loaders apart.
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

namespace Krug1d9f4c56e14644f78c5e05a1f725368d
{
    /// <summary>
    /// As a MarshalByRefObject, it is reached from other AppDomains through a proxy, not copied.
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

namespace Krugafc487a04cf041ae88195fdcaa9fe4c6
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad, its only writer, runs.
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

namespace Krug5fa329d8e7e4442c98c866ff0e5c71a0
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// Stores the argument as given, null included; a later call overwrites it.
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

namespace Krug1ce39cdfbda340afa12178d439a84e8f
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Nothing to release; Module keeps its value after this.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krug56cab9922f9542f4a4420e2182012489
{
    /// <summary>
    /// Same type name in every namespace; only the namespace tells these loaders apart.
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

namespace Krugdc61bac0d9df45d6a2d2cc1a97227bc4
{
    /// <summary>
    /// As a MarshalByRefObject, it is reached from other AppDomains through a proxy, not copied.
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

namespace Krug1b9bdd2ec6d64b53bd04626fa4816f4f
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad, its only writer, runs.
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

namespace Krug1c50cfb077984c2c80b72af96f88b223
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        /// <summary>
        /// Stores the argument as given, null included; a later call overwrites it.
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

namespace Kruge842972068334f0ca5744ac7cba20c92
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        ScriptModule Module;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
        }

        /// <summary>
        /// Nothing to release; Module keeps its value after this.
        /// </summary>
        public void _Stop()
        {
        }
    }
}

namespace Krugfb9bd8cda7194b21aa58b6a3a26e769d
{
    /// <summary>
    /// Same type name in every namespace; only the namespace tells these loaders apart.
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

namespace Krug91acd73ef03d45c5856f1bc589647cc0
{
    /// <summary>
    /// As a MarshalByRefObject, it is reached from other AppDomains through a proxy, not copied.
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

namespace Krugee0b42573b284b669728286b347a11fe
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad, its only writer, runs.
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

/*
 * Keeps a table that maps module key strings to factory delegates, and each delegate builds a new
 * script loader object for its module. The static constructor fills the table once, before the
 * first use of ModuleFactories. Callers look up a key and invoke its delegate to get a loader.
 * Keys are matched exactly, using the dictionary's default case-sensitive string comparison.
 */
#region Using Directives

using System.Collections.Generic;

using Krug.Tools;

#endregion


namespace Engine0d74b917fc1b4f008d4f89f7b8f4d35a
{
    /// <summary>
    /// A static holder with no instances, so its only state is the shared ModuleFactories table
    /// that every caller in the process sees.
    /// </summary>
    public static class ScriptAssembly
    {
        /// <summary>
        /// Factories creating the script loader of each module, by module key.
        /// </summary>
        public static readonly Dictionary<string, CreateAction<object>> ModuleFactories;

        /// <summary>
        /// The runtime runs this once per application domain, thread-safely, before ModuleFactories
        /// is first read. If it throws, later uses of the type fail with
        /// TypeInitializationException.
        /// </summary>
        static ScriptAssembly()
        {
            // Only the field reference is readonly, so any code can still add, replace or remove
            // entries in the dictionary after this constructor has run.
            ModuleFactories = new Dictionary<string, CreateAction<object>>();
            // Indexer assignment adds the key or overwrites it. A repeated key would replace the
            // earlier factory instead of throwing, as Add would. Each lambda creates a new loader
            // on every call, and nothing is cached.
            ModuleFactories["Zenberex"] = () => new Zenberex._KrugScriptLoader();
            ModuleFactories["Krug8dcbd5c845bb4150985622f15670ad5f"] = () => new Krug8dcbd5c845bb4150985622f15670ad5f._KrugScriptLoader();
            ModuleFactories["Krugbd0564f53182494ca70b8f036c9074ad"] = () => new Krugbd0564f53182494ca70b8f036c9074ad._KrugScriptLoader();
            ModuleFactories["Krug2ee0b965c5954cd0833251f2632c7914"] = () => new Krug2ee0b965c5954cd0833251f2632c7914._KrugScriptLoader();
            ModuleFactories["Krug86ef289c3c4d4661b3286c0e73093348"] = () => new Krug86ef289c3c4d4661b3286c0e73093348._KrugScriptLoader();
            ModuleFactories["Krug15c6edb7efb743659406d9c40f568ca8"] = () => new Krug15c6edb7efb743659406d9c40f568ca8._KrugScriptLoader();
            ModuleFactories["Krugdcac1ba4d1d143b0bb5523447c084fa9"] = () => new Krugdcac1ba4d1d143b0bb5523447c084fa9._KrugScriptLoader();
            ModuleFactories["Krug6d48e2228b1b46d6a089e4b91e13cb3b"] = () => new Krug6d48e2228b1b46d6a089e4b91e13cb3b._KrugScriptLoader();
            ModuleFactories["Krugfd5e145b084f4a1f83089f3ff951f69b"] = () => new Krugfd5e145b084f4a1f83089f3ff951f69b._KrugScriptLoader();
            ModuleFactories["Kruge381f93b0fee4f6db80d8ca1fc399861"] = () => new Kruge381f93b0fee4f6db80d8ca1fc399861._KrugScriptLoader();
            ModuleFactories["Krugac3a3cdf7b1f46a4ad5e04c65198251d"] = () => new Krugac3a3cdf7b1f46a4ad5e04c65198251d._KrugScriptLoader();
            ModuleFactories["Krugb2f1ba0284e648509b9d96b609bfc1ec"] = () => new Krugb2f1ba0284e648509b9d96b609bfc1ec._KrugScriptLoader();
            ModuleFactories["Krug584b5dd84d044ab085fc4168ef65e70a"] = () => new Krug584b5dd84d044ab085fc4168ef65e70a._KrugScriptLoader();
            ModuleFactories["Krug91b8872787324d2a8d8a49fdab3c29ea"] = () => new Krug91b8872787324d2a8d8a49fdab3c29ea._KrugScriptLoader();
            ModuleFactories["Krug7c1d353b1e644751893b44c23e1914ea"] = () => new Krug7c1d353b1e644751893b44c23e1914ea._KrugScriptLoader();
            ModuleFactories["Krug9dd9d265903e459c90959746a48b3720"] = () => new Krug9dd9d265903e459c90959746a48b3720._KrugScriptLoader();
            ModuleFactories["Krug9a1f972bd7ad45c3affbf6478887841c"] = () => new Krug9a1f972bd7ad45c3affbf6478887841c._KrugScriptLoader();
            ModuleFactories["Krug8affa49f789c44b29c5deea9ad8c55c0"] = () => new Krug8affa49f789c44b29c5deea9ad8c55c0._KrugScriptLoader();
            ModuleFactories["Krug19655efe4f6a4c5c9e4f34ca6c9082fe"] = () => new Krug19655efe4f6a4c5c9e4f34ca6c9082fe._KrugScriptLoader();
            ModuleFactories["Krug1cf86c1526cf473c9c389f1b71297a04"] = () => new Krug1cf86c1526cf473c9c389f1b71297a04._KrugScriptLoader();
            ModuleFactories["Krug63657dd180b54a73a5e019fd8b15338b"] = () => new Krug63657dd180b54a73a5e019fd8b15338b._KrugScriptLoader();
            ModuleFactories["Krug9b6b6c7c9f334f0db50032f67f9473a1"] = () => new Krug9b6b6c7c9f334f0db50032f67f9473a1._KrugScriptLoader();
            ModuleFactories["Krug66bd0636230c420abf89411458cc4606"] = () => new Krug66bd0636230c420abf89411458cc4606._KrugScriptLoader();
            ModuleFactories["Kruga62e86772e7c41e58311da0755baeda5"] = () => new Kruga62e86772e7c41e58311da0755baeda5._KrugScriptLoader();
            ModuleFactories["Kruga44bbe17915a4f7c9982b3bb70d56d00"] = () => new Kruga44bbe17915a4f7c9982b3bb70d56d00._KrugScriptLoader();
            ModuleFactories["Krug8827dc3cca67442894ebf3927c9c3de3"] = () => new Krug8827dc3cca67442894ebf3927c9c3de3._KrugScriptLoader();
            ModuleFactories["Krug50ca392bb9234f7aaddaa3a239d74b06"] = () => new Krug50ca392bb9234f7aaddaa3a239d74b06._KrugScriptLoader();
            ModuleFactories["Krug61f289851a8741e7a3f04527952179f2"] = () => new Krug61f289851a8741e7a3f04527952179f2._KrugScriptLoader();
            ModuleFactories["Krug5e72775ae0344bd3a4f5b28bfed2e321"] = () => new Krug5e72775ae0344bd3a4f5b28bfed2e321._KrugScriptLoader();
            ModuleFactories["Kruge476ff08bb2c42fe8d1cc2ff9287b182"] = () => new Kruge476ff08bb2c42fe8d1cc2ff9287b182._KrugScriptLoader();
            // Keys need not look alike. Each is plain text, and it is the namespace of the loader
            // class built by the factory on that line.
            ModuleFactories["Zalnoro"] = () => new Zalnoro._KrugScriptLoader();
            ModuleFactories["Lornera"] = () => new Lornera._KrugScriptLoader();
            ModuleFactories["Pelvetec"] = () => new Pelvetec._KrugScriptLoader();
            ModuleFactories["Obvivio"] = () => new Obvivio._KrugScriptLoader();
            ModuleFactories["Dalvelio"] = () => new Dalvelio._KrugScriptLoader();
            ModuleFactories["Krug608afccc43e44c539002c49a21415b3f"] = () => new Krug608afccc43e44c539002c49a21415b3f._KrugScriptLoader();
            ModuleFactories["Krug134652ec99094114b9662e256147e8ff"] = () => new Krug134652ec99094114b9662e256147e8ff._KrugScriptLoader();
            // If a key is not in this table, reading it through the indexer throws
            // KeyNotFoundException, while TryGetValue returns false, so callers have to handle
            // modules that are not listed here.
            ModuleFactories["Krugec886a0a85d64722ab65f7e19d7552fb"] = () => new Krugec886a0a85d64722ab65f7e19d7552fb._KrugScriptLoader();
        }
    }
}

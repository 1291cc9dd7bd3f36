/*
 * Holds a lookup from module name strings to factories that each build a new _KrugScriptLoader
 * from the namespace of the same name. The static constructor fills the table once, before the
 * first read of ModuleFactories, so callers only look up a name and invoke the factory it returns.
 * Nothing here keeps the created loaders: every call of a factory gives a separate instance, and
 * the caller owns it.
 */
using System.Collections.Generic;

using Krug.Tools;

namespace Engineb23bd1bc972341b3b014d61e8004ec55
{
    public static class ScriptAssembly
    {
        /// <summary>
        /// Public and readonly only fixes the reference, so any code can still add, replace or
        /// remove entries. Reading an absent name with the indexer throws KeyNotFoundException,
        /// while TryGetValue returns false, so callers that may meet unknown names should use
        /// TryGetValue.
        /// </summary>
        public static readonly Dictionary<string, CreateAction<object>> ModuleFactories;

        /// <summary>
        /// The runtime runs this once per application domain, before ModuleFactories is first
        /// touched, and guards it so that concurrent first readers see the filled table. An
        /// exception here would leave the type unusable for the rest of that domain.
        /// </summary>
        static ScriptAssembly()
        {
            ModuleFactories = new Dictionary<string, CreateAction<object>>();
            // Assigning through the indexer replaces an existing key instead of throwing as Add
            // would, so a repeated name keeps only its last factory. Keys use the default string
            // comparer, which is ordinal and case-sensitive. The lambda defers construction until
            // the factory is called.
            ModuleFactories["Krugc9ec763d9e0c45ddbfcdc7ba2391da46"] = () => new Krugc9ec763d9e0c45ddbfcdc7ba2391da46._KrugScriptLoader();
            ModuleFactories["Krugb2e6b2d5f4774de6a113dadace15ce26"] = () => new Krugb2e6b2d5f4774de6a113dadace15ce26._KrugScriptLoader();
            ModuleFactories["Krugb41b8bbfa33c49af840a70fe18a3b69f"] = () => new Krugb41b8bbfa33c49af840a70fe18a3b69f._KrugScriptLoader();
            ModuleFactories["Kruge35e00d3f7104c1cbb64ab3c3105b279"] = () => new Kruge35e00d3f7104c1cbb64ab3c3105b279._KrugScriptLoader();
            ModuleFactories["Krugb999fb3b586a4412b32a139295b03811"] = () => new Krugb999fb3b586a4412b32a139295b03811._KrugScriptLoader();
            ModuleFactories["Krugc69ac4f9e53d4770989279bee028cecf"] = () => new Krugc69ac4f9e53d4770989279bee028cecf._KrugScriptLoader();
            ModuleFactories["Krug2718fc7a0d034bdabdc2c06dfc5bcc12"] = () => new Krug2718fc7a0d034bdabdc2c06dfc5bcc12._KrugScriptLoader();
            ModuleFactories["Krugd6f6450530ed403d9fbb9ba6a3c08822"] = () => new Krugd6f6450530ed403d9fbb9ba6a3c08822._KrugScriptLoader();
            ModuleFactories["Krugb0e2c52b8f174033b11fd9d733eab945"] = () => new Krugb0e2c52b8f174033b11fd9d733eab945._KrugScriptLoader();
            ModuleFactories["Krugb068a442e2de427eae59585f5930080f"] = () => new Krugb068a442e2de427eae59585f5930080f._KrugScriptLoader();
            ModuleFactories["Krug9f5df93d296b4681aee591ce8f54cdbd"] = () => new Krug9f5df93d296b4681aee591ce8f54cdbd._KrugScriptLoader();
            ModuleFactories["Krug12aa62452fcf45f49e8fdc7786d6a66d"] = () => new Krug12aa62452fcf45f49e8fdc7786d6a66d._KrugScriptLoader();
            ModuleFactories["Krug4d3b4ffd524d40e883eba0e490225785"] = () => new Krug4d3b4ffd524d40e883eba0e490225785._KrugScriptLoader();
            ModuleFactories["Krugf96a6c78a01e41be8a69dc8fb73f3477"] = () => new Krugf96a6c78a01e41be8a69dc8fb73f3477._KrugScriptLoader();
            ModuleFactories["Krugd60b7a9d11504d03ae5bd8db3f8f7ed8"] = () => new Krugd60b7a9d11504d03ae5bd8db3f8f7ed8._KrugScriptLoader();
            ModuleFactories["Krug39970b44d63a4f5f8b9a8c4ec12afc56"] = () => new Krug39970b44d63a4f5f8b9a8c4ec12afc56._KrugScriptLoader();
            ModuleFactories["Krugbe8a9068cc534e82b9fa36b2fc560eaf"] = () => new Krugbe8a9068cc534e82b9fa36b2fc560eaf._KrugScriptLoader();
            ModuleFactories["Krugf1e8a05a080d4e59a05178b2b410ac12"] = () => new Krugf1e8a05a080d4e59a05178b2b410ac12._KrugScriptLoader();
            ModuleFactories["Krug6f632c83f26f4f0aa9f1eeb3e9d49bbc"] = () => new Krug6f632c83f26f4f0aa9f1eeb3e9d49bbc._KrugScriptLoader();
            ModuleFactories["Krug8e98330c7d5e4fdf906fb5a9a0019872"] = () => new Krug8e98330c7d5e4fdf906fb5a9a0019872._KrugScriptLoader();
            ModuleFactories["Krug40884a499c9e4030a50f692aebbab609"] = () => new Krug40884a499c9e4030a50f692aebbab609._KrugScriptLoader();
            ModuleFactories["Kruga441998aac7746e2a4e77bed93813f45"] = () => new Kruga441998aac7746e2a4e77bed93813f45._KrugScriptLoader();
            ModuleFactories["Krugcf53d04d8c3249a384d6c2e1ebddef62"] = () => new Krugcf53d04d8c3249a384d6c2e1ebddef62._KrugScriptLoader();
            ModuleFactories["Krug37f2fdca2c5842ad9e01e43e6cb5db5b"] = () => new Krug37f2fdca2c5842ad9e01e43e6cb5db5b._KrugScriptLoader();
            ModuleFactories["Krug26178038f8904b0b9cec8084e2d2966f"] = () => new Krug26178038f8904b0b9cec8084e2d2966f._KrugScriptLoader();
            ModuleFactories["Krugaae5916773144780ba187725b4598111"] = () => new Krugaae5916773144780ba187725b4598111._KrugScriptLoader();
            ModuleFactories["Krug881b202bf76842cc9b469bdfc36828a3"] = () => new Krug881b202bf76842cc9b469bdfc36828a3._KrugScriptLoader();
            ModuleFactories["Krug49198827917d4379b96ce9ab1b0844e0"] = () => new Krug49198827917d4379b96ce9ab1b0844e0._KrugScriptLoader();
            ModuleFactories["Krug80707024023d403ab2018b543a52874b"] = () => new Krug80707024023d403ab2018b543a52874b._KrugScriptLoader();
            ModuleFactories["Krug488183069e7b4477b6bad1b1493ec1fe"] = () => new Krug488183069e7b4477b6bad1b1493ec1fe._KrugScriptLoader();
            // From here some keys are plain names rather than the prefixed form, and a lookup must
            // still match them exactly, with the same casing.
            ModuleFactories["Zalnoro"] = () => new Zalnoro._KrugScriptLoader();
            ModuleFactories["Lornera"] = () => new Lornera._KrugScriptLoader();
            ModuleFactories["Pelvetec"] = () => new Pelvetec._KrugScriptLoader();
            ModuleFactories["Obvivio"] = () => new Obvivio._KrugScriptLoader();
            ModuleFactories["Dalvelio"] = () => new Dalvelio._KrugScriptLoader();
            ModuleFactories["Krug4e4d57d728db4352ac8a47042aefa688"] = () => new Krug4e4d57d728db4352ac8a47042aefa688._KrugScriptLoader();
            ModuleFactories["Krug80c77fbfb80b446f80b8753937b6f03b"] = () => new Krug80c77fbfb80b446f80b8753937b6f03b._KrugScriptLoader();
            // Adding a module means one more line in this form, with the key equal to the
            // namespace whose loader it creates.
            ModuleFactories["Krugfc41813fcf354470b50bfb350179b56f"] = () => new Krugfc41813fcf354470b50bfb350179b56f._KrugScriptLoader();
        }
    }
}

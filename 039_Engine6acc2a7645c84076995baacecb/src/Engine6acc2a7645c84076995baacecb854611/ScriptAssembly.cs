/*
 * Maps module keys to factories that build script loaders. The static constructor fills
 * ModuleFactories with nine entries. Each entry is keyed by the namespace of the loader it
 * creates, and each call of a factory returns a new _KrugScriptLoader instance, so every lookup
 * and invocation yields a fresh loader.
 */
using System.Collections.Generic;

namespace Engine6acc2a7645c84076995baacecb854611
{
    public static class ScriptAssembly
    {
        /// <summary>
        /// Static field initializers run before this body, so ModuleFactories already holds an
        /// empty dictionary when the entries are added. Because the indexer is used, a repeated key
        /// would replace the earlier factory instead of throwing.
        /// </summary>
        static ScriptAssembly() 
        {
            ModuleFactories["Kruge8187f82cb6f444eb82cf3b88ef0442d"] = delegate() 
            { 
                return new Kruge8187f82cb6f444eb82cf3b88ef0442d._KrugScriptLoader(); 
            }; 
            ModuleFactories["Kruga6d49ea07f364fe0b53106036ee11f1e"] = delegate() 
            { 
                return new Kruga6d49ea07f364fe0b53106036ee11f1e._KrugScriptLoader(); 
            }; 
            ModuleFactories["Krug652f8c5819a44892a0bf95dfc11e85de"] = delegate() 
            { 
                return new Krug652f8c5819a44892a0bf95dfc11e85de._KrugScriptLoader(); 
            }; 
            ModuleFactories["Krug69732f723b8d41249c5dfb3f6d927841"] = delegate() 
            { 
                return new Krug69732f723b8d41249c5dfb3f6d927841._KrugScriptLoader(); 
            }; 
            ModuleFactories["Krugf3652708fe7647a5a36751695daa892e"] = delegate() 
            { 
                return new Krugf3652708fe7647a5a36751695daa892e._KrugScriptLoader(); 
            }; 
            ModuleFactories["Krugb796459fbbd04b1b9f46030fadb28e6a"] = delegate() 
            { 
                return new Krugb796459fbbd04b1b9f46030fadb28e6a._KrugScriptLoader(); 
            }; 
            ModuleFactories["Krug94c2156266214d2c882fdd9e5034a6b0"] = delegate() 
            { 
                return new Krug94c2156266214d2c882fdd9e5034a6b0._KrugScriptLoader(); 
            }; 
            ModuleFactories["Krug6a4eec552ad640e59882a0400aaf1026"] = delegate() 
            { 
                return new Krug6a4eec552ad640e59882a0400aaf1026._KrugScriptLoader(); 
            }; 
            ModuleFactories["Krug615c8d25261342ff969cad066d47448b"] = delegate() 
            { 
                return new Krug615c8d25261342ff969cad066d47448b._KrugScriptLoader(); 
            }; 
        }
        /// <summary>
        /// Only the reference is readonly: other code can still add, replace or remove entries in
        /// the dictionary.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories = new System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>();
    }
}

using System.Collections.Generic;
using Krug.Tools;

namespace EngineBritenex
{
    /// <summary>
    /// Registry of the script modules of this part, keyed by the namespace name of each module's loader class.
    /// </summary>
    public static class ScriptAssembly
    {
        public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>
        {
            {"Britenex", () => new Britenex._KrugScriptLoader()},
            {"Britenex.Obsator", () => new Britenex.Obsator._KrugScriptLoader()},
            {"Cynonex", () => new Cynonex._KrugScriptLoader()},
            {"Dormelia", () => new Dormelia._KrugScriptLoader()},
            {"Draroro", () => new Draroro._KrugScriptLoader()},
            {"Evrelio", () => new Evrelio._KrugScriptLoader()},
            {"Krug0e44fe7309aa449681ae67ef29106364", () => new Krug0e44fe7309aa449681ae67ef29106364._KrugScriptLoader()},
            {"Krug299585a4093d4446a743ce1de99e6084", () => new Krug299585a4093d4446a743ce1de99e6084._KrugScriptLoader()},
            {"Krug2b1143c56c0b4cafbbdf366c93083cb9", () => new Krug2b1143c56c0b4cafbbdf366c93083cb9._KrugScriptLoader()},
            {"Krug2f153bb11bd4423db12dec85c9b3ee9b", () => new Krug2f153bb11bd4423db12dec85c9b3ee9b._KrugScriptLoader()},
            {"Krug45e3ec5daec24c6eafb72e45895be566", () => new Krug45e3ec5daec24c6eafb72e45895be566._KrugScriptLoader()},
            {"Krug67d3d92071f9461da9087699a8b80a78", () => new Krug67d3d92071f9461da9087699a8b80a78._KrugScriptLoader()},
            {"Krug87b93f4413d04048a3f54b6c0cad8bb9", () => new Krug87b93f4413d04048a3f54b6c0cad8bb9._KrugScriptLoader()},
            {"Krug8c0fcd70ae12472b9858c01ff85ae517", () => new Krug8c0fcd70ae12472b9858c01ff85ae517._KrugScriptLoader()},
            {"Krug931c0c90343f4a5993a00759578531e5", () => new Krug931c0c90343f4a5993a00759578531e5._KrugScriptLoader()},
            {"Krugad695dbcff7a4b10af46321a540565fc", () => new Krugad695dbcff7a4b10af46321a540565fc._KrugScriptLoader()},
            {"Krugb418b0c93fff47d9bdd7aa55b9b67b1a", () => new Krugb418b0c93fff47d9bdd7aa55b9b67b1a._KrugScriptLoader()},
            {"Krugbc9406a10028403895cf929b4d357fea", () => new Krugbc9406a10028403895cf929b4d357fea._KrugScriptLoader()},
            {"Krugbff560cf084c4d8fb65e5d7da3cb5bd0", () => new Krugbff560cf084c4d8fb65e5d7da3cb5bd0._KrugScriptLoader()},
            {"Krugc6626b2ac2694169acb810237a6f74a7", () => new Krugc6626b2ac2694169acb810237a6f74a7._KrugScriptLoader()},
            {"Krugd4a1e28c862543a7856b4b5933d82998", () => new Krugd4a1e28c862543a7856b4b5933d82998._KrugScriptLoader()},
            {"Krugdbc95fe6ccf649d89f6490e1c9202d08", () => new Krugdbc95fe6ccf649d89f6490e1c9202d08._KrugScriptLoader()},
            {"Krugdcf09f6d3c9b4ea4a7413d91220851bb", () => new Krugdcf09f6d3c9b4ea4a7413d91220851bb._KrugScriptLoader()},
            {"Krugfcae3135f3004f21a2c9a4b0ef1433d7", () => new Krugfcae3135f3004f21a2c9a4b0ef1433d7._KrugScriptLoader()},
            {"Lormeria", () => new Lormeria._KrugScriptLoader()},
            {"Syletix", () => new Syletix._KrugScriptLoader()}
        };
    }
}

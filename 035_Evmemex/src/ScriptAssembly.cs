using System.Collections.Generic;
using Krug.Tools;

namespace EngineEvmemex
{
    /// <summary>
    /// Registry of the script modules of this part, keyed by the namespace name of each module's loader class.
    /// Evmemex and Rennoto are named by the registries of parts 038 and 019.
    /// </summary>
    public static class ScriptAssembly
    {
        public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>
        {
            {"Krug0eb4059404e14a74ae2cb360dda48b3e", () => new Krug0eb4059404e14a74ae2cb360dda48b3e._KrugScriptLoader()},
            {"Krug16206ff7e750427fa9e79f1f44683b30", () => new Krug16206ff7e750427fa9e79f1f44683b30._KrugScriptLoader()},
            {"Krug1fcf7772034e4ed6a518a4adbe470f04", () => new Krug1fcf7772034e4ed6a518a4adbe470f04._KrugScriptLoader()},
            {"Krug3b46e6ada3d748efbfaa57d78e406cf0", () => new Krug3b46e6ada3d748efbfaa57d78e406cf0._KrugScriptLoader()},
            {"Krug521a6bbfe5a24c71a67b82453718e0be", () => new Krug521a6bbfe5a24c71a67b82453718e0be._KrugScriptLoader()},
            {"Krug63e961484a274cbba66f789dee86af2b", () => new Krug63e961484a274cbba66f789dee86af2b._KrugScriptLoader()},
            {"Krug71e144ee964f4956a531ce65f1a03023", () => new Krug71e144ee964f4956a531ce65f1a03023._KrugScriptLoader()},
            {"Krug73b8da2f1f2049e198ac0c572cad10a4", () => new Krug73b8da2f1f2049e198ac0c572cad10a4._KrugScriptLoader()},
            {"Krug767b6740d8e14f37ae860a7d4f5c911b", () => new Krug767b6740d8e14f37ae860a7d4f5c911b._KrugScriptLoader()},
            {"Krugb6e77c16fb3746d6a0916d130d18cf09", () => new Krugb6e77c16fb3746d6a0916d130d18cf09._KrugScriptLoader()},
            {"Krugbd4dfbfd8a624a91954d8eb5df620231", () => new Krugbd4dfbfd8a624a91954d8eb5df620231._KrugScriptLoader()},
            {"Krugc993bbf4802f42518d2f19701ef5ffce", () => new Krugc993bbf4802f42518d2f19701ef5ffce._KrugScriptLoader()},
            {"Krugcfc2b60326554c419be0a9e1c927034c", () => new Krugcfc2b60326554c419be0a9e1c927034c._KrugScriptLoader()},
            {"Krugec7962ab67074660818301f88876a813", () => new Krugec7962ab67074660818301f88876a813._KrugScriptLoader()},
            {"Krugf15fff0b27c541f8858d92a58a2b3e54", () => new Krugf15fff0b27c541f8858d92a58a2b3e54._KrugScriptLoader()},
            {"Krugf77392fd2df24cf5bd7418ef135502a8", () => new Krugf77392fd2df24cf5bd7418ef135502a8._KrugScriptLoader()},
            {"Pririvan", () => new Pririvan._KrugScriptLoader()},
            {"Selronia", () => new Selronia._KrugScriptLoader()}
        };
    }
}

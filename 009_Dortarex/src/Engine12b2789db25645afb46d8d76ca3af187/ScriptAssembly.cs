/*
 * Registers a factory delegate under each of fourteen string keys. Invoking one builds a new
 * _KrugScriptLoader from the namespace of the same name, so a host can create script instances by
 * key.
 */
namespace Engine12b2789db25645afb46d8d76ca3af187
{
    using System.Collections.Generic;
    using Krug.Tools;

    public static class ScriptAssembly
    {
        /// <summary>
        /// Readonly fixes only the reference, so entries can still be added or removed at run time.
        /// Keys use the default case-sensitive string comparer, and the indexer throws
        /// KeyNotFoundException for an unknown key.
        /// </summary>
        public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>() {
            {"Krug80de2391cbbd460dbc23671984352023", () => new Krug80de2391cbbd460dbc23671984352023._KrugScriptLoader()}, {"Krugd418abaf6f664be3988c1f0e342224fa", () => new Krugd418abaf6f664be3988c1f0e342224fa._KrugScriptLoader()}, {"Krug3f66ac4bfb3d4d55a2d25b154b2998c2", () => new Krug3f66ac4bfb3d4d55a2d25b154b2998c2._KrugScriptLoader()}, {"Krug48954baf089f4193b06e51500eeb9c6b", () => new Krug48954baf089f4193b06e51500eeb9c6b._KrugScriptLoader()}, {"Krugbfc3a1993ca54f5fb974c933797ad426", () => new Krugbfc3a1993ca54f5fb974c933797ad426._KrugScriptLoader()}, {"Krug95b97fa4ff3c47918d85110d213790df", () => new Krug95b97fa4ff3c47918d85110d213790df._KrugScriptLoader()}, {"Krug47d7e18e22a04da78d851c158bd93b61", () => new Krug47d7e18e22a04da78d851c158bd93b61._KrugScriptLoader()}, {"Lanlenix", () => new Lanlenix._KrugScriptLoader()}, {"Obsator", () => new Obsator._KrugScriptLoader()}, {"Selleren", () => new Selleren._KrugScriptLoader()}, {"Dortarex", () => new Dortarex._KrugScriptLoader()}, {"Zalvavia", () => new Zalvavia._KrugScriptLoader()}, {"Mirivan", () => new Mirivan._KrugScriptLoader()}, {"Ralvafen", () => new Ralvafen._KrugScriptLoader()}
        };
    }
}

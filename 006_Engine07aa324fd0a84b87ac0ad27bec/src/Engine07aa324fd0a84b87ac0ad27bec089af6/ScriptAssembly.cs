/*
 * Maps each script module name to a factory that builds that module's _KrugScriptLoader, so a
 * caller can create a loader from a name string alone. The static constructor fills the table
 * once, before the first access to ModuleFactories, and nothing else in the class writes to it.
 * Each key is the same text as the namespace of the loader class its delegate constructs. Every
 * call of a delegate returns a new instance typed as object, which the caller must cast to the
 * interface it needs.
 */
#region Using directives
using System.Collections.Generic;
using Krug.Tools;
#endregion

namespace Engine07aa324fd0a84b87ac0ad27bec089af6
{
	public static class ScriptAssembly
	{
		/// <summary>
		/// The field is readonly but the dictionary itself stays mutable, so any code holding it
		/// can add, replace or remove factories after start-up. Lookups use the default
		/// case-sensitive ordinal string comparison. Reading an absent key through the indexer
		/// throws KeyNotFoundException, while TryGetValue returns false.
		/// </summary>
		public static readonly Dictionary<string, CreateAction<object>> ModuleFactories;
		
		/// <summary>
		/// The runtime runs this at most once per application domain and in a thread-safe way, so
		/// the table is complete before any reader sees it.
		/// </summary>
		static ScriptAssembly()
		{
			ModuleFactories = new Dictionary<string, CreateAction<object>>();
			// Entries are set through the indexer rather than Add, so a repeated key would quietly
			// replace the earlier factory instead of throwing. Each delegate takes no arguments
			// and defers construction until it is invoked, so registering a module creates no
			// loader.
			ModuleFactories["Krug09188b79a7db435c96651a8527a4dc1d"] = delegate() { return new Krug09188b79a7db435c96651a8527a4dc1d._KrugScriptLoader(); };
			ModuleFactories["Krugdbe1a630b84743ed9ad3f865a94ca853"] = delegate() { return new Krugdbe1a630b84743ed9ad3f865a94ca853._KrugScriptLoader(); };
			ModuleFactories["Krug17be13256cff4ef29fc4a628ba299e5e"] = delegate() { return new Krug17be13256cff4ef29fc4a628ba299e5e._KrugScriptLoader(); };
			ModuleFactories["Krug61c7fb3d3cea422ebf471331bb86ce18"] = delegate() { return new Krug61c7fb3d3cea422ebf471331bb86ce18._KrugScriptLoader(); };
			ModuleFactories["Krug1f428bffcd5b4f9d9b0a84735937596a"] = delegate() { return new Krug1f428bffcd5b4f9d9b0a84735937596a._KrugScriptLoader(); };
			ModuleFactories["Krugafc6259a8400467f9ff7fe7303c64d32"] = delegate() { return new Krugafc6259a8400467f9ff7fe7303c64d32._KrugScriptLoader(); };
			ModuleFactories["Krug8f209a379ad44efbba7b7adc8ab9dad7"] = delegate() { return new Krug8f209a379ad44efbba7b7adc8ab9dad7._KrugScriptLoader(); };
			ModuleFactories["Krugf834e22e82114d95831abbd693e79b16"] = delegate() { return new Krugf834e22e82114d95831abbd693e79b16._KrugScriptLoader(); };
			ModuleFactories["Krugfd6ad3c0a1734f38904076060f820e05"] = delegate() { return new Krugfd6ad3c0a1734f38904076060f820e05._KrugScriptLoader(); };
			ModuleFactories["Krug76f2c7926cb440a6bb30f26862bba204"] = delegate() { return new Krug76f2c7926cb440a6bb30f26862bba204._KrugScriptLoader(); };
			ModuleFactories["Krugd64dcf71f3024fe8826249ca6c727443"] = delegate() { return new Krugd64dcf71f3024fe8826249ca6c727443._KrugScriptLoader(); };
			ModuleFactories["Kruge0483440b94c4f20aeac6025422a867a"] = delegate() { return new Kruge0483440b94c4f20aeac6025422a867a._KrugScriptLoader(); };
			ModuleFactories["Krug87364d62056541ebac5d783c36c4fa02"] = delegate() { return new Krug87364d62056541ebac5d783c36c4fa02._KrugScriptLoader(); };
			ModuleFactories["Krugeab2bbc670884d5986166daf56d12221"] = delegate() { return new Krugeab2bbc670884d5986166daf56d12221._KrugScriptLoader(); };
			ModuleFactories["Krugd554285bd24143489f0c35d6d336b6ac"] = delegate() { return new Krugd554285bd24143489f0c35d6d336b6ac._KrugScriptLoader(); };
			ModuleFactories["Krug80612aa63d8a4416a90520f2c84cab98"] = delegate() { return new Krug80612aa63d8a4416a90520f2c84cab98._KrugScriptLoader(); };
			ModuleFactories["Kruge48006556409410487728c676bf7c28c"] = delegate() { return new Kruge48006556409410487728c676bf7c28c._KrugScriptLoader(); };
			ModuleFactories["Krug296b467cf624446b8768f1567bb7296b"] = delegate() { return new Krug296b467cf624446b8768f1567bb7296b._KrugScriptLoader(); };
			ModuleFactories["Krugc73ea0bc08834bbc9c2b15765e067711"] = delegate() { return new Krugc73ea0bc08834bbc9c2b15765e067711._KrugScriptLoader(); };
			ModuleFactories["Krug801f1ad529a0464e99140f49ebe51cb6"] = delegate() { return new Krug801f1ad529a0464e99140f49ebe51cb6._KrugScriptLoader(); };
			ModuleFactories["Krug353613332fda4538829571521fd395e5"] = delegate() { return new Krug353613332fda4538829571521fd395e5._KrugScriptLoader(); };
			ModuleFactories["Krug189e7ab4fb2749bc84a653628be07335"] = delegate() { return new Krug189e7ab4fb2749bc84a653628be07335._KrugScriptLoader(); };
			ModuleFactories["Krugecbf9d4b850a4c28a945ce9bf2dcdf60"] = delegate() { return new Krugecbf9d4b850a4c28a945ce9bf2dcdf60._KrugScriptLoader(); };
			ModuleFactories["Krug35d5c661f6c840c0b78fa5bdedc20524"] = delegate() { return new Krug35d5c661f6c840c0b78fa5bdedc20524._KrugScriptLoader(); };
			ModuleFactories["Krug225660cde7414399953fda8621d3ce4b"] = delegate() { return new Krug225660cde7414399953fda8621d3ce4b._KrugScriptLoader(); };
			ModuleFactories["Krug264e865ce62c46ffb05ac3f31833d4ff"] = delegate() { return new Krug264e865ce62c46ffb05ac3f31833d4ff._KrugScriptLoader(); };
			ModuleFactories["Krug09522ff88b1841e8b55a2fcbecb64460"] = delegate() { return new Krug09522ff88b1841e8b55a2fcbecb64460._KrugScriptLoader(); };
			ModuleFactories["Krug0902aa73ec5941bb8f74f4ab7b4bec4f"] = delegate() { return new Krug0902aa73ec5941bb8f74f4ab7b4bec4f._KrugScriptLoader(); };
			ModuleFactories["Krug27d8faf2971f4db4a5a23ef120c8b774"] = delegate() { return new Krug27d8faf2971f4db4a5a23ef120c8b774._KrugScriptLoader(); };
			ModuleFactories["Krug763b01441fdd41afa68de07684677e84"] = delegate() { return new Krug763b01441fdd41afa68de07684677e84._KrugScriptLoader(); };
			// From here the keys switch from the prefixed form to plain names, but registration
			// works the same way: the key must match the namespace that holds the loader class.
			ModuleFactories["Zalnoro"] = delegate() { return new Zalnoro._KrugScriptLoader(); };
			ModuleFactories["Lornera"] = delegate() { return new Lornera._KrugScriptLoader(); };
			ModuleFactories["Pelvetec"] = delegate() { return new Pelvetec._KrugScriptLoader(); };
			ModuleFactories["Obvivio"] = delegate() { return new Obvivio._KrugScriptLoader(); };
			ModuleFactories["Dalvelio"] = delegate() { return new Dalvelio._KrugScriptLoader(); };
			// The table ends with 38 entries. Adding a module means adding one line here whose key
			// and namespace agree.
			ModuleFactories["Krugd9dd065090b74f1796bb5a9957e94ddd"] = delegate() { return new Krugd9dd065090b74f1796bb5a9957e94ddd._KrugScriptLoader(); };
			ModuleFactories["Krug25013ba3e18b49cd835449e515d4668c"] = delegate() { return new Krug25013ba3e18b49cd835449e515d4668c._KrugScriptLoader(); };
			ModuleFactories["Krugaa169fa0900f4d4e975647ad0af3dda5"] = delegate() { return new Krugaa169fa0900f4d4e975647ad0af3dda5._KrugScriptLoader(); };
		}
	}
}

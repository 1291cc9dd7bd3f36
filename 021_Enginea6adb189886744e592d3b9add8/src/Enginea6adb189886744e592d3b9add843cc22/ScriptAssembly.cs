/*
 * Builds a static table that maps each module name to a factory, so a host can create script
 * loaders by name. Each key is the namespace of one _KrugScriptLoader class, and each call to a
 * factory returns a new instance.
 */
namespace Enginea6adb189886744e592d3b9add843cc22
{

	public static class ScriptAssembly
	{
		
		// *** Module factories by module name.
		
		public static readonly System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories;
		
		static ScriptAssembly()
		{
			// The static constructor runs once, before the first access to ModuleFactories, so the
			// table is full before any lookup. Assigning through the indexer means a repeated key
			// would overwrite the earlier factory rather than throw.
			ModuleFactories = new System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>();
			
			ModuleFactories[ "Krugd064a961fb6a4ff2831db5adbe91818b" ] = () => new Krugd064a961fb6a4ff2831db5adbe91818b._KrugScriptLoader();
			ModuleFactories[ "Krugaa72c085d6c044a4be0176504eafbe95" ] = () => new Krugaa72c085d6c044a4be0176504eafbe95._KrugScriptLoader();
			ModuleFactories[ "Krug1f1016fa06014e21a46a3ca98e99ecf7" ] = () => new Krug1f1016fa06014e21a46a3ca98e99ecf7._KrugScriptLoader();
			ModuleFactories[ "Krugd50776d515074cfdb7e8110b0c2f0b98" ] = () => new Krugd50776d515074cfdb7e8110b0c2f0b98._KrugScriptLoader();
			ModuleFactories[ "Krug76f4242e2f8c4b288d668c4be4ea7c05" ] = () => new Krug76f4242e2f8c4b288d668c4be4ea7c05._KrugScriptLoader();
			ModuleFactories[ "Krugfd8662598e874850b9a8a1b9155ba071" ] = () => new Krugfd8662598e874850b9a8a1b9155ba071._KrugScriptLoader();
			ModuleFactories[ "Krug24e5db7280ef45dd99cf35430ae357fb" ] = () => new Krug24e5db7280ef45dd99cf35430ae357fb._KrugScriptLoader();
			ModuleFactories[ "Kruge9a8e87910694a3fb92691b48af5344d" ] = () => new Kruge9a8e87910694a3fb92691b48af5344d._KrugScriptLoader();
		}
		
	}

}

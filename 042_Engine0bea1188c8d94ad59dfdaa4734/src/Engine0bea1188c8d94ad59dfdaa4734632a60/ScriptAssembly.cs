/*
 * Maps each script module key to a factory delegate that builds that module's _KrugScriptLoader.
 * The static constructor fills the table once, before first use. Callers look up a key and invoke
 * the delegate to get a new loader instance.
 */
using System.Collections.Generic;
using Krug.Tools;

namespace Engine0bea1188c8d94ad59dfdaa4734632a60
{
	public static class ScriptAssembly
	{
		/// <summary>
		/// Runs once before the first access to ModuleFactories, so the table is complete whenever
		/// it is read.
		/// </summary>
		static ScriptAssembly()
		{
            ModuleFactories = new Dictionary<string, CreateAction<object>>();
            // Each key matches the namespace of the loader class it constructs. Because entries
            // are added through the indexer, a repeated key would silently replace the earlier
            // factory, so keys must stay distinct.
            ModuleFactories["Kruge95c1de331854f739338f17b6af707b4"] = new CreateAction<object>(delegate () { return new Kruge95c1de331854f739338f17b6af707b4._KrugScriptLoader(); });
            ModuleFactories["Kruga5b9be7d53264982afed24ad08dc3d0f"] = new CreateAction<object>(delegate () { return new Kruga5b9be7d53264982afed24ad08dc3d0f._KrugScriptLoader(); });
            ModuleFactories["Krug237f57a7f42c431da4eee3a590e5229d"] = new CreateAction<object>(delegate () { return new Krug237f57a7f42c431da4eee3a590e5229d._KrugScriptLoader(); });
            ModuleFactories["Krug25f4cf40fbe34748b8da97846405cc39"] = new CreateAction<object>(delegate () { return new Krug25f4cf40fbe34748b8da97846405cc39._KrugScriptLoader(); });
            ModuleFactories["Krugdc813e0dfc884a8f889bd72ac10ab07a"] = new CreateAction<object>(delegate () { return new Krugdc813e0dfc884a8f889bd72ac10ab07a._KrugScriptLoader(); });
            ModuleFactories["Krug7185c9fc527647af97dea07e7b1aa715"] = new CreateAction<object>(delegate () { return new Krug7185c9fc527647af97dea07e7b1aa715._KrugScriptLoader(); });
            ModuleFactories["Krugb91338e0597e4775b4eae340e31fae9d"] = new CreateAction<object>(delegate () { return new Krugb91338e0597e4775b4eae340e31fae9d._KrugScriptLoader(); });
            ModuleFactories["Krug7cc5034291734d7cae600e7fc18db499"] = new CreateAction<object>(delegate () { return new Krug7cc5034291734d7cae600e7fc18db499._KrugScriptLoader(); });
            ModuleFactories["Krug832f64539d9f4a00af2114cc5bd18af0"] = new CreateAction<object>(delegate () { return new Krug832f64539d9f4a00af2114cc5bd18af0._KrugScriptLoader(); });
        }
        #region Microsoft_Engine_Init
		/// <summary>
		/// Readonly fixes only the dictionary reference; entries can still be added or replaced at
		/// runtime.
		/// </summary>
		public static readonly Dictionary<string, CreateAction<object>> ModuleFactories;
        #endregion
	}
}

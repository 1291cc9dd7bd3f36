/*
 * Creates script loader objects by string key so a caller needs no compile-time reference to their
 * types. The static constructor fills the table once, before the class is first used. Each key
 * spells the namespace whose _KrugScriptLoader the matching private method constructs. Every
 * factory call returns a new instance typed as object.
 */
using System.Collections.Generic;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;
using Krug.Tools.Expressions;
using Krug.Tools.Logging;
using Krug.Tools.SchedulerService;
using Krug.Tools.SchedulerService.Client;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms.Actions;
using Krug.GraphicEngine.Drivers;
using Krug.GraphicEngine.Utils;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
namespace Engine16af1750a4a0488db32176cabdc8a16b
{
    public static class ScriptAssembly
    {
        /// <summary>
        /// The readonly modifier fixes only the reference, so the public dictionary can still be
        /// changed by callers. Reading an unknown key through the indexer throws
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>();
        
        /// <summary>
        /// Assigning through the indexer replaces an existing key instead of throwing, so if a key
        /// were repeated only the last factory would remain.
        /// </summary>
        static ScriptAssembly()
        {
        	ModuleFactories["Krug81140257be964aab87ec0bc6ebc7b612"] = new CreateAction<object>(_0);
        	ModuleFactories["Krugfd30551bbc494f38b99eeaaf01dd6a7e"] = new CreateAction<object>(_1);
        	ModuleFactories["Krug7317338cc0ae49538e291dd7dc125d15"] = new CreateAction<object>(_2);
        	ModuleFactories["Krug5cc5abc814d343ccb80d7803177f3fde"] = new CreateAction<object>(_3);
        	ModuleFactories["Krugad4f38d09c9944619ce4af52a5a856b4"] = new CreateAction<object>(_4);
        	ModuleFactories["Kruga928447e4fcb4afdb857d4b50b12b99d"] = new CreateAction<object>(_5);
        	ModuleFactories["Krug5fc0d286d45e46eb92414ebc86f504c5"] = new CreateAction<object>(_6);
        	ModuleFactories["Krug1fa7a38713f3442294a47ca3b6731337"] = new CreateAction<object>(_7);
        }
        
        /// <summary>
        /// Returns a fresh loader on each call. The caller must cast it, for instance to
        /// IStandartScript, which every loader here implements.
        /// </summary>
        private static object _0()
        {
        	return new Krug81140257be964aab87ec0bc6ebc7b612._KrugScriptLoader();
		}
        
        private static object _1()
        {
        	return new Krugfd30551bbc494f38b99eeaaf01dd6a7e._KrugScriptLoader();
		}
        
        private static object _2()
        {
        	return new Krug7317338cc0ae49538e291dd7dc125d15._KrugScriptLoader();
		}
        
        private static object _3()
        {
        	return new Krug5cc5abc814d343ccb80d7803177f3fde._KrugScriptLoader();
		}
        
        private static object _4()
        {
        	return new Krugad4f38d09c9944619ce4af52a5a856b4._KrugScriptLoader();
		}
        
        private static object _5()
        {
        	return new Kruga928447e4fcb4afdb857d4b50b12b99d._KrugScriptLoader();
		}
        
        private static object _6()
        {
        	return new Krug5fc0d286d45e46eb92414ebc86f504c5._KrugScriptLoader();
		}
        
        /// <summary>
        /// This is the last of the eight factories. Adding a loader means writing a method like
        /// this and registering it under its namespace name in the static constructor.
        /// </summary>
        private static object _7()
        {
        	return new Krug1fa7a38713f3442294a47ca3b6731337._KrugScriptLoader();
		}
    }
}

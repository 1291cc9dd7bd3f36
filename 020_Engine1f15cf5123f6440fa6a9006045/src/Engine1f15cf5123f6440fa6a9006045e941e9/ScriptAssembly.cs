/*
 * Maps module names to factory delegates so a host can create the script loader for a module by
 * name. Each key is the namespace of a _KrugScriptLoader class, and each call of the matching
 * delegate builds a new loader, so loaders are never shared between callers. The table is filled
 * once, when the class is first used.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Linq.Expressions;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Serialization;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Primitives.PrimitiveTable;
using Krug.GraphicEngine.Primitives.Collections;
using Krug.GraphicEngine.Forms;
using Krug.GraphicEngine.Renderer;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.DynamicElements;
using Krug.GraphicEngine.Algorithms.Reactions;

namespace Engine1f15cf5123f6440fa6a9006045e941e9
{
	public static class ScriptAssembly
	{
		/// <summary>
		/// The collection initializer calls Add for each pair, so a repeated key would throw
		/// ArgumentException during type initialization and leave the class unusable. Looking up an
		/// unknown key with the indexer throws KeyNotFoundException, while TryGetValue returns
		/// false.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<string, CreateAction<object>> ModuleFactories = new System.Collections.Generic.Dictionary<string, CreateAction<object>>()
		{
			{ "Krug2ed9d9d559494bf39a7e72916805c457", () => new Krug2ed9d9d559494bf39a7e72916805c457._KrugScriptLoader() },
			{ "Kruga62133bfa6fa434091848fb3d436ad9c", () => new Kruga62133bfa6fa434091848fb3d436ad9c._KrugScriptLoader() },
			{ "Krug83842e7529ce48e1ab81dc31cfc58a4d", () => new Krug83842e7529ce48e1ab81dc31cfc58a4d._KrugScriptLoader() },
			{ "Krugfbef654c1413452ab4455d655931bfa6", () => new Krugfbef654c1413452ab4455d655931bfa6._KrugScriptLoader() },
			{ "Kruge89dfa6abefb40e09214e75f0b98fae0", () => new Kruge89dfa6abefb40e09214e75f0b98fae0._KrugScriptLoader() },
			{ "Krug3b0c5e9c74c64147ac0796714cf30be7", () => new Krug3b0c5e9c74c64147ac0796714cf30be7._KrugScriptLoader() },
			{ "Krug5002e53a7f1b41209fa5682cab434946", () => new Krug5002e53a7f1b41209fa5682cab434946._KrugScriptLoader() },
			{ "Krug9cfac2b809b747c59127298da645b599", () => new Krug9cfac2b809b747c59127298da645b599._KrugScriptLoader() },
			{ "Krug79e83781ab5e44cb8417e493a56d48cd", () => new Krug79e83781ab5e44cb8417e493a56d48cd._KrugScriptLoader() }		};
	}
}

#pragma warning restore 1591

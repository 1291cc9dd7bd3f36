/*
 * Builds script loader instances on demand from a module key string. The static constructor fills
 * ModuleFactories with nine entries before the class is first used. Each entry points at a private
 * method that returns a new _KrugScriptLoader from the namespace with the same name as the key.
 * The result is typed as object, so a caller must cast it before use. Every invocation of a
 * factory yields a separate instance, because each method uses new.
 */
using System;
using System.Collections.Generic;
using Krug.Tools.Logging;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives.PrimitiveTable;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.History;
using Table = Krug.GraphicEngine.Primitives.PrimitiveTable.Table;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.CalcGraphs;
using Krug.Tools.Native.OS;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Engine657e3cda8d014c9ba0872688002eddfd
{
	public static class ScriptAssembly
	{
		/// <summary>
		/// The dictionary is public and mutable, so code elsewhere can add or replace entries and
		/// change what later lookups return. Reading a key that was never registered through the
		/// indexer throws KeyNotFoundException; TryGetValue reports a miss without throwing.
		/// </summary>
		public static readonly Dictionary<String, CreateAction<Object>> ModuleFactories = new Dictionary<String, CreateAction<Object>>();
		/// <summary>
		/// The static constructor runs once, before ModuleFactories is first read, so all nine keys
		/// are present by then. Assigning through the indexer overwrites an existing key instead of
		/// throwing, so a repeated key would keep only the last factory.
		/// </summary>
		static ScriptAssembly()
		{
			ModuleFactories["Krug448f9d593bbf41b7a541c1146e4d913c"] = ModuleFactories_Krug448f9d593bbf41b7a541c1146e4d913c___create_handle;
			ModuleFactories["Krug9d97be71f3234ba9aff4b5ea9320cb4c"] = ModuleFactories_Krug9d97be71f3234ba9aff4b5ea9320cb4c___create_handle;
			ModuleFactories["Krugfd226168c15d490aa7f632656af1d8c1"] = ModuleFactories_Krugfd226168c15d490aa7f632656af1d8c1___create_handle;
			ModuleFactories["Krugd8746090a0a644c2923014fb9a40e023"] = ModuleFactories_Krugd8746090a0a644c2923014fb9a40e023___create_handle;
			ModuleFactories["Krug0c509172175543a485c8b3a564246c69"] = ModuleFactories_Krug0c509172175543a485c8b3a564246c69___create_handle;
			ModuleFactories["Krug6febb7284a824d3d923c884a720ebbf2"] = ModuleFactories_Krug6febb7284a824d3d923c884a720ebbf2___create_handle;
			ModuleFactories["Krug0dab1f93c01847759c085eedbe14abd6"] = ModuleFactories_Krug0dab1f93c01847759c085eedbe14abd6___create_handle;
			ModuleFactories["Krug19270baf05064343ba9a17be6ad420bc"] = ModuleFactories_Krug19270baf05064343ba9a17be6ad420bc___create_handle;
			ModuleFactories["Krug61a3a8e2b9254085b8c2ee72ec2f4ae3"] = ModuleFactories_Krug61a3a8e2b9254085b8c2ee72ec2f4ae3___create_handle;
		}

		/// <summary>
		/// Each factory method matches the CreateAction&lt;Object&gt; shape: it takes no arguments
		/// and returns the loader as object. Its key in the table is the namespace of the type it
		/// constructs.
		/// </summary>
		private static object ModuleFactories_Krug448f9d593bbf41b7a541c1146e4d913c___create_handle()
		{
			return new Krug448f9d593bbf41b7a541c1146e4d913c._KrugScriptLoader();
		}

		private static object ModuleFactories_Krug9d97be71f3234ba9aff4b5ea9320cb4c___create_handle()
		{
			return new Krug9d97be71f3234ba9aff4b5ea9320cb4c._KrugScriptLoader();
		}

		private static object ModuleFactories_Krugfd226168c15d490aa7f632656af1d8c1___create_handle()
		{
			return new Krugfd226168c15d490aa7f632656af1d8c1._KrugScriptLoader();
		}

		private static object ModuleFactories_Krugd8746090a0a644c2923014fb9a40e023___create_handle()
		{
			return new Krugd8746090a0a644c2923014fb9a40e023._KrugScriptLoader();
		}

		private static object ModuleFactories_Krug0c509172175543a485c8b3a564246c69___create_handle()
		{
			return new Krug0c509172175543a485c8b3a564246c69._KrugScriptLoader();
		}

		private static object ModuleFactories_Krug6febb7284a824d3d923c884a720ebbf2___create_handle()
		{
			return new Krug6febb7284a824d3d923c884a720ebbf2._KrugScriptLoader();
		}

		private static object ModuleFactories_Krug0dab1f93c01847759c085eedbe14abd6___create_handle()
		{
			return new Krug0dab1f93c01847759c085eedbe14abd6._KrugScriptLoader();
		}

		private static object ModuleFactories_Krug19270baf05064343ba9a17be6ad420bc___create_handle()
		{
			return new Krug19270baf05064343ba9a17be6ad420bc._KrugScriptLoader();
		}

		private static object ModuleFactories_Krug61a3a8e2b9254085b8c2ee72ec2f4ae3___create_handle()
		{
			return new Krug61a3a8e2b9254085b8c2ee72ec2f4ae3._KrugScriptLoader();
		}
	}
}

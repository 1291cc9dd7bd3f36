/*
 * Builds a static table from names to script-loader factories. The static constructor fills
 * ModuleFactories once, before the class is first used, with nine entries. Each key matches the
 * namespace that holds the _KrugScriptLoader it creates. Each delegate returns a new loader
 * instance every time it is called, so callers never share a loader object through this table.
 */
using System.Collections.Generic;
using Krug.Tools;


namespace Engineba4ab577243f4879a412f7596ab59b97
{
	public static class ScriptAssembly
	{
		/// <summary>
		/// The dictionary stays public and writable after the constructor runs. Looking up a key
		/// that was not added here through the indexer throws KeyNotFoundException.
		/// </summary>
		public static readonly Dictionary<string, CreateAction<object>> ModuleFactories;
		static ScriptAssembly()
		{
			// Entries are stored with indexer assignment, so a repeated key would replace the
			// earlier entry instead of throwing. None of the nine keys repeat.
			ModuleFactories = new Dictionary<string, CreateAction<object>>();
			ModuleFactories["Kruga33437f1552c48d5b65c820980cfbf31"] = delegate
			{
				return new Kruga33437f1552c48d5b65c820980cfbf31._KrugScriptLoader();
			};
			ModuleFactories["Kruge45e344b4cee4c7daad000bbffefb3ac"] = delegate
			{
				return new Kruge45e344b4cee4c7daad000bbffefb3ac._KrugScriptLoader();
			};
			ModuleFactories["Krug948b8cec08f74ccbaaf5a1f33eee7530"] = delegate
			{
				return new Krug948b8cec08f74ccbaaf5a1f33eee7530._KrugScriptLoader();
			};
			ModuleFactories["Krug68f544faa7734001989ddd53bb3c65ef"] = delegate
			{
				return new Krug68f544faa7734001989ddd53bb3c65ef._KrugScriptLoader();
			};
			ModuleFactories["Krug26a8ca1c6b074362bf1c6ee1a8c3d7fe"] = delegate
			{
				return new Krug26a8ca1c6b074362bf1c6ee1a8c3d7fe._KrugScriptLoader();
			};
			ModuleFactories["Krugee022b120c5e4168a43e47f52ece05e7"] = delegate
			{
				return new Krugee022b120c5e4168a43e47f52ece05e7._KrugScriptLoader();
			};
			ModuleFactories["Krugc7d2d075b44a4ad687394014f13f3214"] = delegate
			{
				return new Krugc7d2d075b44a4ad687394014f13f3214._KrugScriptLoader();
			};
			ModuleFactories["Krug32b159ed6e7144caa9f37a92953153de"] = delegate
			{
				return new Krug32b159ed6e7144caa9f37a92953153de._KrugScriptLoader();
			};
			// This dotted key refers to a loader in a nested namespace. It is a separate entry
			// from the plain Krugc7d2d075b44a4ad687394014f13f3214 key above, and each key resolves
			// to its own factory.
			ModuleFactories["Krug26a8ca1c6b074362bf1c6ee1a8c3.Krugc7d2d075b44a4ad687394014f13f3214"] = delegate
			{
				return new Krug26a8ca1c6b074362bf1c6ee1a8c3.Krugc7d2d075b44a4ad687394014f13f3214._KrugScriptLoader();
			};
		}
	}
}

/*
 * Builds a lookup table from a module name to a factory that constructs that module's script
 * loader. The static constructor fills ModuleFactories with 38 entries before any member of the
 * class is first used. Each entry points at one CreateLoaderNN method through a matching _loaderNN
 * delegate field. Callers look a name up and invoke the delegate to get a new, untyped loader
 * instance, which they must cast themselves. Each key equals the namespace whose _KrugScriptLoader
 * its factory creates, so adding a module means adding a field, a factory method and a
 * registration line that agree with each other.
 */
using System.Collections.Generic;

namespace Engine29391205be984f97a2f831f6ee21894b
{
	public static class ScriptAssembly
	{
		/// <summary>
		/// Shared, public registry of factories keyed by module name. The field reference is
		/// readonly but the contents are not, so any code can add, replace or remove entries after
		/// the static constructor has run. Keys use the default ordinal, case-sensitive string
		/// comparison, so "zalnoro" would not find the "Zalnoro" entry.
		/// </summary>
		public static readonly Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories = new Dictionary<string, Krug.Tools.CreateAction<object>>();
		/// <summary>
		/// One delegate per factory method, numbered to match CreateLoader01 through
		/// CreateLoader38. Each starts null and is set the first time its registration line runs.
		/// </summary>
		private static Krug.Tools.CreateAction<object> _loader01, _loader02, _loader03, _loader04, _loader05, _loader06, _loader07, _loader08, _loader09, _loader10, _loader11, _loader12, _loader13, _loader14, _loader15, _loader16, _loader17, _loader18, _loader19, _loader20, _loader21, _loader22, _loader23, _loader24, _loader25, _loader26, _loader27, _loader28, _loader29, _loader30, _loader31, _loader32, _loader33, _loader34, _loader35, _loader36, _loader37, _loader38;
		/// <summary>
		/// Runs once per AppDomain, before ModuleFactories is first read, so the table is already
		/// complete when a caller sees it. Indexer assignment overwrites rather than throws, so if
		/// two lines used the same key the later factory would silently win; all 38 keys here are
		/// distinct.
		/// </summary>
		static ScriptAssembly ()
		{
			// The ?? keeps any delegate already in _loader01 and otherwise creates one from the
			// method group and stores it, so the dictionary and the field hold the same delegate
			// instance. Each following line repeats this pattern with its own key, field and
			// factory.
			ModuleFactories["Krugce394da6f02140829dff4094de40a4b4"] = _loader01 ?? (_loader01 = CreateLoader01);
			ModuleFactories["Krugdcd413138d6648abbf5da73e2ced845a"] = _loader02 ?? (_loader02 = CreateLoader02);
			ModuleFactories["Krugcde7b6bcb52e479eb66169674724c7ae"] = _loader03 ?? (_loader03 = CreateLoader03);
			ModuleFactories["Krug024a1939aaf040868d746280b097a8f5"] = _loader04 ?? (_loader04 = CreateLoader04);
			ModuleFactories["Krug099042948b4b4c5a9389b1c7531dbcae"] = _loader05 ?? (_loader05 = CreateLoader05);
			ModuleFactories["Krug3011f87aeac8441fb509ff9ca356a086"] = _loader06 ?? (_loader06 = CreateLoader06);
			ModuleFactories["Krug91946ddacbbc42c0806a4ee47ef0391e"] = _loader07 ?? (_loader07 = CreateLoader07);
			ModuleFactories["Krugaf5a2af3443c487a89507a7a5e7760d0"] = _loader08 ?? (_loader08 = CreateLoader08);
			ModuleFactories["Krugba81549c3e824f41ae6b34d96da67017"] = _loader09 ?? (_loader09 = CreateLoader09);
			ModuleFactories["Krugb628bc7f9b2d40658b1217efe77d2196"] = _loader10 ?? (_loader10 = CreateLoader10);
			ModuleFactories["Krugd276ae5316094f709ba077a9cee83c24"] = _loader11 ?? (_loader11 = CreateLoader11);
			ModuleFactories["Krugaf59219d0a924d8a9886264eb43ee657"] = _loader12 ?? (_loader12 = CreateLoader12);
			ModuleFactories["Krugac7d2265aad44762937042e5c176790c"] = _loader13 ?? (_loader13 = CreateLoader13);
			ModuleFactories["Kruga19aba36f6a64606841d08081d937343"] = _loader14 ?? (_loader14 = CreateLoader14);
			ModuleFactories["Krugf20bbef73d5a47a88a417e52e5b5494e"] = _loader15 ?? (_loader15 = CreateLoader15);
			ModuleFactories["Krugba73aaefe72b444dabff73acdd7b22eb"] = _loader16 ?? (_loader16 = CreateLoader16);
			ModuleFactories["Krug1f99cff15055413fab5e035101b8320d"] = _loader17 ?? (_loader17 = CreateLoader17);
			ModuleFactories["Krugaa441db2190848a5a7e29ad7bea9bcdf"] = _loader18 ?? (_loader18 = CreateLoader18);
			ModuleFactories["Kruge717e86fda5a4eca8dcae450976e252a"] = _loader19 ?? (_loader19 = CreateLoader19);
			ModuleFactories["Krugb8483aacdda245f9ad7a227078017ef9"] = _loader20 ?? (_loader20 = CreateLoader20);
			ModuleFactories["Krug1cb186f86a44440fabe7a77a39656137"] = _loader21 ?? (_loader21 = CreateLoader21);
			ModuleFactories["Krug1d9f4c56e14644f78c5e05a1f725368d"] = _loader22 ?? (_loader22 = CreateLoader22);
			ModuleFactories["Krugafc487a04cf041ae88195fdcaa9fe4c6"] = _loader23 ?? (_loader23 = CreateLoader23);
			ModuleFactories["Krug5fa329d8e7e4442c98c866ff0e5c71a0"] = _loader24 ?? (_loader24 = CreateLoader24);
			ModuleFactories["Krug1ce39cdfbda340afa12178d439a84e8f"] = _loader25 ?? (_loader25 = CreateLoader25);
			ModuleFactories["Krug56cab9922f9542f4a4420e2182012489"] = _loader26 ?? (_loader26 = CreateLoader26);
			ModuleFactories["Krugdc61bac0d9df45d6a2d2cc1a97227bc4"] = _loader27 ?? (_loader27 = CreateLoader27);
			ModuleFactories["Krug1b9bdd2ec6d64b53bd04626fa4816f4f"] = _loader28 ?? (_loader28 = CreateLoader28);
			ModuleFactories["Krug1c50cfb077984c2c80b72af96f88b223"] = _loader29 ?? (_loader29 = CreateLoader29);
			ModuleFactories["Kruge842972068334f0ca5744ac7cba20c92"] = _loader30 ?? (_loader30 = CreateLoader30);
			// From here through "Dalvelio" the keys are plain names rather than the Krug-prefixed
			// form. Each still matches the namespace of the loader its factory builds; for
			// example, "Zalnoro" maps to CreateLoader31, which builds Zalnoro._KrugScriptLoader.
			ModuleFactories["Zalnoro"] = _loader31 ?? (_loader31 = CreateLoader31);
			ModuleFactories["Lornera"] = _loader32 ?? (_loader32 = CreateLoader32);
			ModuleFactories["Pelvetec"] = _loader33 ?? (_loader33 = CreateLoader33);
			ModuleFactories["Obvivio"] = _loader34 ?? (_loader34 = CreateLoader34);
			ModuleFactories["Dalvelio"] = _loader35 ?? (_loader35 = CreateLoader35);
			// The last three registrations return to Krug-prefixed keys; 33 of the 38 keys carry
			// that prefix and 5 do not.
			ModuleFactories["Krugfb9bd8cda7194b21aa58b6a3a26e769d"] = _loader36 ?? (_loader36 = CreateLoader36);
			ModuleFactories["Krug91acd73ef03d45c5856f1bc589647cc0"] = _loader37 ?? (_loader37 = CreateLoader37);
			ModuleFactories["Krugee0b42573b284b669728286b347a11fe"] = _loader38 ?? (_loader38 = CreateLoader38);
		}
		/// <summary>
		/// Every call returns a new loader instance typed as object, so two lookups of the same key
		/// give two independent loaders with no shared instance state. The caller must cast the
		/// result to the type it expects.
		/// </summary>
		private static object CreateLoader01()
		{
			return new Krugce394da6f02140829dff4094de40a4b4._KrugScriptLoader();
		}
		private static object CreateLoader02()
		{
			return new Krugdcd413138d6648abbf5da73e2ced845a._KrugScriptLoader();
		}
		private static object CreateLoader03()
		{
			return new Krugcde7b6bcb52e479eb66169674724c7ae._KrugScriptLoader();
		}
		private static object CreateLoader04()
		{
			return new Krug024a1939aaf040868d746280b097a8f5._KrugScriptLoader();
		}
		private static object CreateLoader05()
		{
			return new Krug099042948b4b4c5a9389b1c7531dbcae._KrugScriptLoader();
		}
		private static object CreateLoader06()
		{
			return new Krug3011f87aeac8441fb509ff9ca356a086._KrugScriptLoader();
		}
		private static object CreateLoader07()
		{
			return new Krug91946ddacbbc42c0806a4ee47ef0391e._KrugScriptLoader();
		}
		private static object CreateLoader08()
		{
			return new Krugaf5a2af3443c487a89507a7a5e7760d0._KrugScriptLoader();
		}
		private static object CreateLoader09()
		{
			return new Krugba81549c3e824f41ae6b34d96da67017._KrugScriptLoader();
		}
		private static object CreateLoader10()
		{
			return new Krugb628bc7f9b2d40658b1217efe77d2196._KrugScriptLoader();
		}
		private static object CreateLoader11()
		{
			return new Krugd276ae5316094f709ba077a9cee83c24._KrugScriptLoader();
		}
		private static object CreateLoader12()
		{
			return new Krugaf59219d0a924d8a9886264eb43ee657._KrugScriptLoader();
		}
		private static object CreateLoader13()
		{
			return new Krugac7d2265aad44762937042e5c176790c._KrugScriptLoader();
		}
		private static object CreateLoader14()
		{
			return new Kruga19aba36f6a64606841d08081d937343._KrugScriptLoader();
		}
		private static object CreateLoader15()
		{
			return new Krugf20bbef73d5a47a88a417e52e5b5494e._KrugScriptLoader();
		}
		private static object CreateLoader16()
		{
			return new Krugba73aaefe72b444dabff73acdd7b22eb._KrugScriptLoader();
		}
		private static object CreateLoader17()
		{
			return new Krug1f99cff15055413fab5e035101b8320d._KrugScriptLoader();
		}
		private static object CreateLoader18()
		{
			return new Krugaa441db2190848a5a7e29ad7bea9bcdf._KrugScriptLoader();
		}
		private static object CreateLoader19()
		{
			return new Kruge717e86fda5a4eca8dcae450976e252a._KrugScriptLoader();
		}
		private static object CreateLoader20()
		{
			return new Krugb8483aacdda245f9ad7a227078017ef9._KrugScriptLoader();
		}
		private static object CreateLoader21()
		{
			return new Krug1cb186f86a44440fabe7a77a39656137._KrugScriptLoader();
		}
		private static object CreateLoader22()
		{
			return new Krug1d9f4c56e14644f78c5e05a1f725368d._KrugScriptLoader();
		}
		private static object CreateLoader23()
		{
			return new Krugafc487a04cf041ae88195fdcaa9fe4c6._KrugScriptLoader();
		}
		private static object CreateLoader24()
		{
			return new Krug5fa329d8e7e4442c98c866ff0e5c71a0._KrugScriptLoader();
		}
		private static object CreateLoader25()
		{
			return new Krug1ce39cdfbda340afa12178d439a84e8f._KrugScriptLoader();
		}
		private static object CreateLoader26()
		{
			return new Krug56cab9922f9542f4a4420e2182012489._KrugScriptLoader();
		}
		private static object CreateLoader27()
		{
			return new Krugdc61bac0d9df45d6a2d2cc1a97227bc4._KrugScriptLoader();
		}
		private static object CreateLoader28()
		{
			return new Krug1b9bdd2ec6d64b53bd04626fa4816f4f._KrugScriptLoader();
		}
		private static object CreateLoader29()
		{
			return new Krug1c50cfb077984c2c80b72af96f88b223._KrugScriptLoader();
		}
		private static object CreateLoader30()
		{
			return new Kruge842972068334f0ca5744ac7cba20c92._KrugScriptLoader();
		}
		/// <summary>
		/// Same shape as the Krug-prefixed factories; only the namespace differs, matching the
		/// plain "Zalnoro" key registered for it.
		/// </summary>
		private static object CreateLoader31()
		{
			return new Zalnoro._KrugScriptLoader();
		}
		private static object CreateLoader32()
		{
			return new Lornera._KrugScriptLoader();
		}
		private static object CreateLoader33()
		{
			return new Pelvetec._KrugScriptLoader();
		}
		private static object CreateLoader34()
		{
			return new Obvivio._KrugScriptLoader();
		}
		private static object CreateLoader35()
		{
			return new Dalvelio._KrugScriptLoader();
		}
		private static object CreateLoader36()
		{
			return new Krugfb9bd8cda7194b21aa58b6a3a26e769d._KrugScriptLoader();
		}
		private static object CreateLoader37()
		{
			return new Krug91acd73ef03d45c5856f1bc589647cc0._KrugScriptLoader();
		}
		/// <summary>
		/// Final factory, registered under the last key in the static constructor. A module added
		/// after it needs its own _loader field, CreateLoader method and registration line, or it
		/// will be missing from ModuleFactories.
		/// </summary>
		private static object CreateLoader38()
		{
			return new Krugee0b42573b284b669728286b347a11fe._KrugScriptLoader();
		}
	}
}

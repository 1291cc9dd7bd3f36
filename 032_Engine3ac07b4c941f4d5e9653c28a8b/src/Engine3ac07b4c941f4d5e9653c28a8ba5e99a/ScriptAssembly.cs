/*
 * Maps script module names to factory delegates, each of which builds a new _KrugScriptLoader from
 * the namespace of the same name. The static constructor fills the table once, the first time the
 * class is touched. A caller looks up a name and invokes the delegate to get a fresh loader typed
 * as object, which it must cast to the interface it needs.
 */
using System.Collections.Generic;

using Krug.Tools;

namespace Engine3ac07b4c941f4d5e9653c28a8ba5e99a
{
	/// <summary>
	/// Static registry with no instance state; all its data lives in the single dictionary below.
	/// </summary>
	public static class ScriptAssembly
	{
		/// <summary>
		/// Keys are matched with the default ordinal, case-sensitive string comparer, so a name
		/// must match its entry exactly. readonly only stops the field from being reassigned; the
		/// dictionary itself can still be added to or changed by any code that can reach it.
		/// </summary>
		public static readonly Dictionary<string, CreateAction<object>> ModuleFactories;

		/// <summary>
		/// Runs before the first access to ModuleFactories, so readers never see the table before
		/// these entries exist.
		/// </summary>
		static ScriptAssembly()
		{
			// Entries are assigned through the indexer rather than Add, so a repeated key would
			// silently replace the earlier factory instead of throwing.
			ModuleFactories = new Dictionary<string, CreateAction<object>>();
			// Each lambda defers construction: nothing is created here, and every invocation
			// returns a separate new loader, so calling this entry twice gives two distinct
			// objects.
			ModuleFactories["Krug473e2a84165f4f99812ace8983019210"] = () => new Krug473e2a84165f4f99812ace8983019210._KrugScriptLoader();
			ModuleFactories["Kruga0feec6a0a5f40988cf61c6af39565f4"] = () => new Kruga0feec6a0a5f40988cf61c6af39565f4._KrugScriptLoader();
			ModuleFactories["Krugec470e792e0948f9aea1b255c8b748ec"] = () => new Krugec470e792e0948f9aea1b255c8b748ec._KrugScriptLoader();
			ModuleFactories["Krugf3dc801aa9dd4c658c15f1654156c8e1"] = () => new Krugf3dc801aa9dd4c658c15f1654156c8e1._KrugScriptLoader();
			ModuleFactories["Krug47da4c0900164fcda22dd4321f3dfe58"] = () => new Krug47da4c0900164fcda22dd4321f3dfe58._KrugScriptLoader();
			ModuleFactories["Krug9f9ab0c40bfb4e30ac9da2ad69813663"] = () => new Krug9f9ab0c40bfb4e30ac9da2ad69813663._KrugScriptLoader();
			ModuleFactories["Krug3410c1d4ae564784beacc2214330f612"] = () => new Krug3410c1d4ae564784beacc2214330f612._KrugScriptLoader();
			ModuleFactories["Krug7baa4b55a59a41a3b832733874d38bdc"] = () => new Krug7baa4b55a59a41a3b832733874d38bdc._KrugScriptLoader();
			ModuleFactories["Kruge415ca3771944fdca3e16e6d4f3a1524"] = () => new Kruge415ca3771944fdca3e16e6d4f3a1524._KrugScriptLoader();
			ModuleFactories["Krug16c4d73ceb1a42308282dc15b95f8549"] = () => new Krug16c4d73ceb1a42308282dc15b95f8549._KrugScriptLoader();
			ModuleFactories["Krug79a6b51e19cd4ac6a882f2ed5685093f"] = () => new Krug79a6b51e19cd4ac6a882f2ed5685093f._KrugScriptLoader();
			ModuleFactories["Krug35273cd7ec8240978064009762dd4aea"] = () => new Krug35273cd7ec8240978064009762dd4aea._KrugScriptLoader();
			ModuleFactories["Krug25dad845ea7141dc80e83fd45d2e8173"] = () => new Krug25dad845ea7141dc80e83fd45d2e8173._KrugScriptLoader();
			ModuleFactories["Krug44311b2430044313a0c65d9daf82e2cb"] = () => new Krug44311b2430044313a0c65d9daf82e2cb._KrugScriptLoader();
			ModuleFactories["Krug83e52e94c5314daf8fc7df6169dffa14"] = () => new Krug83e52e94c5314daf8fc7df6169dffa14._KrugScriptLoader();
			ModuleFactories["Krugc32975241aaf4068b7e110c7f51860e9"] = () => new Krugc32975241aaf4068b7e110c7f51860e9._KrugScriptLoader();
			ModuleFactories["Krug7e4bc9e79a5f4ba5b0c6b51c12c7a4b3"] = () => new Krug7e4bc9e79a5f4ba5b0c6b51c12c7a4b3._KrugScriptLoader();
			ModuleFactories["Krug37848f6376c7439bbf9d84135cd31812"] = () => new Krug37848f6376c7439bbf9d84135cd31812._KrugScriptLoader();
			ModuleFactories["Krug7674ec4a60f04eb9b79c679a9aad1ca2"] = () => new Krug7674ec4a60f04eb9b79c679a9aad1ca2._KrugScriptLoader();
			ModuleFactories["Krugca62b84aa34e43899c457c188a7feeec"] = () => new Krugca62b84aa34e43899c457c188a7feeec._KrugScriptLoader();
			ModuleFactories["Krugf611728248c54bd8b16f0d9dbb3507c4"] = () => new Krugf611728248c54bd8b16f0d9dbb3507c4._KrugScriptLoader();
			ModuleFactories["Krug54a06170cb6c4c0095ade5932c8ae4a2"] = () => new Krug54a06170cb6c4c0095ade5932c8ae4a2._KrugScriptLoader();
			ModuleFactories["Krugd026e7a9bfd84f6ebe710f7722770de7"] = () => new Krugd026e7a9bfd84f6ebe710f7722770de7._KrugScriptLoader();
			ModuleFactories["Krug42070c9026644f76bb28994bf0efeb86"] = () => new Krug42070c9026644f76bb28994bf0efeb86._KrugScriptLoader();
			ModuleFactories["Krugbfb8e730357f4c7dbeaf404c88051808"] = () => new Krugbfb8e730357f4c7dbeaf404c88051808._KrugScriptLoader();
			ModuleFactories["Krug66380b6f6fad487b903d3ffac502e48d"] = () => new Krug66380b6f6fad487b903d3ffac502e48d._KrugScriptLoader();
			ModuleFactories["Krug182cde2bb55a49a28f58c19b56882396"] = () => new Krug182cde2bb55a49a28f58c19b56882396._KrugScriptLoader();
			ModuleFactories["Krug0c70ec23af0e4cd69603036994d2d496"] = () => new Krug0c70ec23af0e4cd69603036994d2d496._KrugScriptLoader();
			ModuleFactories["Krug9917e6e8f29349e48e9e8540f3d8f8a1"] = () => new Krug9917e6e8f29349e48e9e8540f3d8f8a1._KrugScriptLoader();
			ModuleFactories["Krug01561f64c7534d4d860724a14fec6434"] = () => new Krug01561f64c7534d4d860724a14fec6434._KrugScriptLoader();
			// Entries with short names follow the same rule as the generated ones: the key is the
			// name of the namespace whose loader the lambda builds.
			ModuleFactories["Zalnoro"] = () => new Zalnoro._KrugScriptLoader();
			ModuleFactories["Lornera"] = () => new Lornera._KrugScriptLoader();
			ModuleFactories["Pelvetec"] = () => new Pelvetec._KrugScriptLoader();
			ModuleFactories["Obvivio"] = () => new Obvivio._KrugScriptLoader();
			ModuleFactories["Dalvelio"] = () => new Dalvelio._KrugScriptLoader();
			ModuleFactories["Krug6c0e4c7f12564ed581dd7beb5f07bb2f"] = () => new Krug6c0e4c7f12564ed581dd7beb5f07bb2f._KrugScriptLoader();
			ModuleFactories["Krug116dcb69f63f46e2876d1f57d3a4c719"] = () => new Krug116dcb69f63f46e2876d1f57d3a4c719._KrugScriptLoader();
			ModuleFactories["Krug4cd0016b9de942199c6300ae74c07a38"] = () => new Krug4cd0016b9de942199c6300ae74c07a38._KrugScriptLoader();
		}
	}
}

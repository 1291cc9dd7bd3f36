/*
 * Builds a lookup table from string keys to parameterless factory delegates, each of which creates
 * a new `_KrugScriptLoader` from the namespace whose name matches its key. The static constructor
 * fills the table once. After that, callers read `ModuleFactories` by key and invoke the delegate
 * they find to get a fresh loader instance typed as `object`. The delegates only capture
 * constructor calls, so filling the table creates no loaders. Each loader is built only when its
 * factory is invoked, and each invocation builds a separate instance.
 */
namespace Engine116d5b065eca4901b20ab584fef22b97 {
    /// <summary>
    /// Assembly loader class
    /// </summary>
    public static class ScriptAssembly {

        /// <summary>
        /// Shared, process-wide table filled once by the static constructor. `readonly` only stops
        /// the field from being pointed at another dictionary. The dictionary's contents can still
        /// be added to, replaced or removed by any code that can see this public field, and
        /// `Dictionary` gives no protection against concurrent writes. Keys use the default string
        /// comparer, so lookups are ordinal and case-sensitive: "Cyvera" finds an entry, "cyvera"
        /// does not. Reading a missing key with the indexer throws `KeyNotFoundException`, while
        /// `TryGetValue` returns false and leaves the delegate null.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories;

        /// <summary>
        /// The runtime runs this constructor once, before the first access to `ModuleFactories`, so
        /// a reader never sees the table before it is filled. If anything in this body threw, the
        /// runtime would wrap the exception in a `TypeInitializationException`, and every later use
        /// of this class would fail the same way. The body therefore only stores delegates and does
        /// no work that could fail on loader construction.
        /// </summary>
        static ScriptAssembly () {
            // The dictionary must exist before the assignments below, because the indexer setter
            // is called on it. It is created without a capacity, so it grows as entries are added.
            ModuleFactories = new System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>();
            // Each entry follows one pattern: the key string equals the namespace that holds the
            // loader class, and the lambda takes no arguments and returns a new loader boxed as
            // `object`. The indexer setter is used rather than `Add`. If a key were written twice,
            // the later line would silently replace the earlier factory instead of throwing
            // `ArgumentException`, so a duplicated key here would drop a module without any error.
            ModuleFactories["Krug0678ce6fdbae4ade982168dcad45b29f"] = () => new Krug0678ce6fdbae4ade982168dcad45b29f._KrugScriptLoader();
            // Every invocation of a stored delegate runs the constructor again. For example,
            // calling the factory for this key twice yields two distinct loader objects, not one
            // cached instance. A caller that needs a single shared loader must keep the first
            // result itself.
            ModuleFactories["Krug2a8b621af148401c93ed548165c9d8b4"] = () => new Krug2a8b621af148401c93ed548165c9d8b4._KrugScriptLoader();
            ModuleFactories["Krug8f058424357c481297d637543c0a2151"] = () => new Krug8f058424357c481297d637543c0a2151._KrugScriptLoader();
            ModuleFactories["Krug4bc69d6f69f4467b880adbae69e64daa"] = () => new Krug4bc69d6f69f4467b880adbae69e64daa._KrugScriptLoader();
            ModuleFactories["Krug3cc59901c9844ab796be2c3c41db1936"] = () => new Krug3cc59901c9844ab796be2c3c41db1936._KrugScriptLoader();
            ModuleFactories["Krugea8ace8405da4ac8a172f6235efee281"] = () => new Krugea8ace8405da4ac8a172f6235efee281._KrugScriptLoader();
            // Keys are not required to share a prefix or format, and this line is an example.
            // Lookups compare the whole string, so the key a caller passes must match exactly the
            // string written here, not a derived or partial form.
            ModuleFactories["Jaldetor"] = () => new Jaldetor._KrugScriptLoader();
            // The key and the namespace on each line are kept in step by hand. Nothing checks that
            // they match, so a key that differs from its namespace still compiles and registers,
            // but callers would have to know that differing key.
            ModuleFactories["Cyvera"] = () => new Cyvera._KrugScriptLoader();
            ModuleFactories["Zalvarex"] = () => new Zalvarex._KrugScriptLoader();
            // Adding a module means adding one more line of this form. Its namespace must contain
            // a `_KrugScriptLoader` class with an accessible parameterless constructor, or this
            // file will not compile. Removing a module means deleting its line, after which
            // lookups for that key fail as described for missing keys.
            ModuleFactories["Kruge013bd388d1a4d0289903f6ad41e2330"] = () => new Kruge013bd388d1a4d0289903f6ad41e2330._KrugScriptLoader();
            ModuleFactories["Krugc082f30cbea345899bd5130e7b8ab0f5"] = () => new Krugc082f30cbea345899bd5130e7b8ab0f5._KrugScriptLoader();
            ModuleFactories["Krug501860b1c875415f8d999d36997f0407"] = () => new Krug501860b1c875415f8d999d36997f0407._KrugScriptLoader();
            ModuleFactories["Krug2b868c1f4be54300a154411d0e4eecaf"] = () => new Krug2b868c1f4be54300a154411d0e4eecaf._KrugScriptLoader();
            ModuleFactories["Krug15c6db45570446fa8fd73cb5065f77ec"] = () => new Krug15c6db45570446fa8fd73cb5065f77ec._KrugScriptLoader();
            ModuleFactories["Krug74eeefd9be1d4df2a304467d2d883508"] = () => new Krug74eeefd9be1d4df2a304467d2d883508._KrugScriptLoader();
            ModuleFactories["Krug8adf37ee9d1c4242b74e2bc9da1f1ba5"] = () => new Krug8adf37ee9d1c4242b74e2bc9da1f1ba5._KrugScriptLoader();
            ModuleFactories["Krugc6c75819c5e346ecae780d672d67c51b"] = () => new Krugc6c75819c5e346ecae780d672d67c51b._KrugScriptLoader();
            ModuleFactories["Krugb8e3373dab9c4784b2405c6f460b9dd9"] = () => new Krugb8e3373dab9c4784b2405c6f460b9dd9._KrugScriptLoader();
            ModuleFactories["Krug03ef8c71891041b2ae0a3604f9f19f0d"] = () => new Krug03ef8c71891041b2ae0a3604f9f19f0d._KrugScriptLoader();
            ModuleFactories["Krug1645b52e402446598007cbaf5545e44d"] = () => new Krug1645b52e402446598007cbaf5545e44d._KrugScriptLoader();
            ModuleFactories["Krug9bcc3764b2934b57a4906d0d83db2f8e"] = () => new Krug9bcc3764b2934b57a4906d0d83db2f8e._KrugScriptLoader();
            ModuleFactories["Krug99842b47670f47d5b6c48f2b6ed682bd"] = () => new Krug99842b47670f47d5b6c48f2b6ed682bd._KrugScriptLoader();
            ModuleFactories["Krug6d28129bdd8447e5b8dae5cae248bb26"] = () => new Krug6d28129bdd8447e5b8dae5cae248bb26._KrugScriptLoader();
            ModuleFactories["Krugac49fe37052d442b9849dafec51228a2"] = () => new Krugac49fe37052d442b9849dafec51228a2._KrugScriptLoader();
            ModuleFactories["Krug5f76d408b36649cfa4290fadab9d6c69"] = () => new Krug5f76d408b36649cfa4290fadab9d6c69._KrugScriptLoader();
            ModuleFactories["Krug490883e6430c4b3c96078438ac8c6973"] = () => new Krug490883e6430c4b3c96078438ac8c6973._KrugScriptLoader();
            ModuleFactories["Krug37e04f8e216446f4976ec64a9d61e3c3"] = () => new Krug37e04f8e216446f4976ec64a9d61e3c3._KrugScriptLoader();
            ModuleFactories["Krug6d43a0ac8f5f45ec9c3975f823a5416e"] = () => new Krug6d43a0ac8f5f45ec9c3975f823a5416e._KrugScriptLoader();
            ModuleFactories["Kruge4b1372547d44ac9bf8a128a7c964cff"] = () => new Kruge4b1372547d44ac9bf8a128a7c964cff._KrugScriptLoader();
            ModuleFactories["Krug01fd402f712c4ed88eea7575e59ba599"] = () => new Krug01fd402f712c4ed88eea7575e59ba599._KrugScriptLoader();
            ModuleFactories["Krug7c84e47cdde14352bfcc359a4bffb760"] = () => new Krug7c84e47cdde14352bfcc359a4bffb760._KrugScriptLoader();
            ModuleFactories["Krug3ee4f11f703847fdacd37f8ff5e56d4c"] = () => new Krug3ee4f11f703847fdacd37f8ff5e56d4c._KrugScriptLoader();
            ModuleFactories["Krug4dddbda685204781b2612e9a187a9507"] = () => new Krug4dddbda685204781b2612e9a187a9507._KrugScriptLoader();
            ModuleFactories["Krug3afb3d554c624bbda8fbf4ef36d17e6b"] = () => new Krug3afb3d554c624bbda8fbf4ef36d17e6b._KrugScriptLoader();
            ModuleFactories["Krug454c3b2275a849f6a0b61ddfcbd45fc7"] = () => new Krug454c3b2275a849f6a0b61ddfcbd45fc7._KrugScriptLoader();
            ModuleFactories["Krug88da6d817d4c4269a3eee70c40389cb4"] = () => new Krug88da6d817d4c4269a3eee70c40389cb4._KrugScriptLoader();
            ModuleFactories["Krug04989f791c26488683723178e3ecfc94"] = () => new Krug04989f791c26488683723178e3ecfc94._KrugScriptLoader();
            ModuleFactories["Krugd9f5ed3f74e1438aa1009df7ffd1a154"] = () => new Krugd9f5ed3f74e1438aa1009df7ffd1a154._KrugScriptLoader();
            // Because the result is typed as `object`, callers must cast it to whatever type they
            // use. A loader class whose instance does not fit that cast fails only when the
            // factory result is cast, not when it is registered here.
            ModuleFactories["Krug1579ee3c754d47dfb10d7fb18de266a3"] = () => new Krug1579ee3c754d47dfb10d7fb18de266a3._KrugScriptLoader();
            ModuleFactories["Krugf24e86dcef2d47328ade83e8b3b562a0"] = () => new Krugf24e86dcef2d47328ade83e8b3b562a0._KrugScriptLoader();
            ModuleFactories["Krug38fe0b25d8604ed2867cd85ea941cc3b"] = () => new Krug38fe0b25d8604ed2867cd85ea941cc3b._KrugScriptLoader();
            ModuleFactories["Krug826a0c0ed0d04503badccf8606a11017"] = () => new Krug826a0c0ed0d04503badccf8606a11017._KrugScriptLoader();
            ModuleFactories["Krug80e608a2b26f4cd5a96827c74d31345b"] = () => new Krug80e608a2b26f4cd5a96827c74d31345b._KrugScriptLoader();
            ModuleFactories["Krug74257ba71a9e456f9f970abbf3819d63"] = () => new Krug74257ba71a9e456f9f970abbf3819d63._KrugScriptLoader();
            ModuleFactories["Krugdd7838ab5b5647f5b21e110c17cbecd1"] = () => new Krugdd7838ab5b5647f5b21e110c17cbecd1._KrugScriptLoader();
            ModuleFactories["Krug4de50b5d273c49918fad153b20fc445b"] = () => new Krug4de50b5d273c49918fad153b20fc445b._KrugScriptLoader();
            ModuleFactories["Krugb61c43115b5b416589e83a68aa5e4883"] = () => new Krugb61c43115b5b416589e83a68aa5e4883._KrugScriptLoader();
            ModuleFactories["Krug0a3514bf630540d3ac999fae0675e52d"] = () => new Krug0a3514bf630540d3ac999fae0675e52d._KrugScriptLoader();
            ModuleFactories["Krug5cbec8462bbf4beca8916df827f07134"] = () => new Krug5cbec8462bbf4beca8916df827f07134._KrugScriptLoader();
            ModuleFactories["Krug54aec937f83f4c9b8ef6486ee9b73f7b"] = () => new Krug54aec937f83f4c9b8ef6486ee9b73f7b._KrugScriptLoader();
            ModuleFactories["Krugaea3540302794e25a6caf9d28f364134"] = () => new Krugaea3540302794e25a6caf9d28f364134._KrugScriptLoader();
            ModuleFactories["Krug9a9aaa51a2384ab8b07acecbbf46251d"] = () => new Krug9a9aaa51a2384ab8b07acecbbf46251d._KrugScriptLoader();
            ModuleFactories["Krug5c04c7f0c6384125b81326c6df6ada0c"] = () => new Krug5c04c7f0c6384125b81326c6df6ada0c._KrugScriptLoader();
            ModuleFactories["Krugd7a454a5d21d4dc99f0b3e480ec727bd"] = () => new Krugd7a454a5d21d4dc99f0b3e480ec727bd._KrugScriptLoader();
            ModuleFactories["Krug817a3984eed8442dadcaeeabfb878778"] = () => new Krug817a3984eed8442dadcaeeabfb878778._KrugScriptLoader();
            ModuleFactories["Krugd6613866b00a47d4a216dfdb471d4b82"] = () => new Krugd6613866b00a47d4a216dfdb471d4b82._KrugScriptLoader();
            ModuleFactories["Krug371a323679884183a014d52e64391b18"] = () => new Krug371a323679884183a014d52e64391b18._KrugScriptLoader();
            ModuleFactories["Krug06a70b546c8747d49351f056fb8190a6"] = () => new Krug06a70b546c8747d49351f056fb8190a6._KrugScriptLoader();
            ModuleFactories["Krugd3d327dab64b44e0b58a4808f03371df"] = () => new Krugd3d327dab64b44e0b58a4808f03371df._KrugScriptLoader();
            ModuleFactories["Krug3b8592730b1441b193bc8df3298c8723"] = () => new Krug3b8592730b1441b193bc8df3298c8723._KrugScriptLoader();
            ModuleFactories["Krug619fc2918d3342d49b77078642883e22"] = () => new Krug619fc2918d3342d49b77078642883e22._KrugScriptLoader();
            ModuleFactories["Krug56d6ce0c7e2543e49d4eed01edcbe5a3"] = () => new Krug56d6ce0c7e2543e49d4eed01edcbe5a3._KrugScriptLoader();
            ModuleFactories["Krug54c57b866d7146dc810a380ab510d11c"] = () => new Krug54c57b866d7146dc810a380ab510d11c._KrugScriptLoader();
            ModuleFactories["Krug70d6b30b3e324e44bd6455d4b2bc4aa1"] = () => new Krug70d6b30b3e324e44bd6455d4b2bc4aa1._KrugScriptLoader();
            ModuleFactories["Krug244e565d8d3546fbba09bfc172ad2392"] = () => new Krug244e565d8d3546fbba09bfc172ad2392._KrugScriptLoader();
            ModuleFactories["Krug3898be35556f45acba2ee14df605adea"] = () => new Krug3898be35556f45acba2ee14df605adea._KrugScriptLoader();
            ModuleFactories["Krugb072e7adf794455da0b7d5eb4b4f0cda"] = () => new Krugb072e7adf794455da0b7d5eb4b4f0cda._KrugScriptLoader();
            ModuleFactories["Kruga2535558ce8b44dab7d8b64d4d5314a0"] = () => new Kruga2535558ce8b44dab7d8b64d4d5314a0._KrugScriptLoader();
            ModuleFactories["Krugfc398104c7884a819bc8ab88618188ce"] = () => new Krugfc398104c7884a819bc8ab88618188ce._KrugScriptLoader();
            ModuleFactories["Krugd66ef2a0ab334abcad1b16c214d168ba"] = () => new Krugd66ef2a0ab334abcad1b16c214d168ba._KrugScriptLoader();
            ModuleFactories["Krugabde42de887345bc96dba4810023d01b"] = () => new Krugabde42de887345bc96dba4810023d01b._KrugScriptLoader();
            ModuleFactories["Kruge886521aeb354599b40fe75f2db99b05"] = () => new Kruge886521aeb354599b40fe75f2db99b05._KrugScriptLoader();
            ModuleFactories["Kruga0e7aaceaa434cd9988333cf766f224c"] = () => new Kruga0e7aaceaa434cd9988333cf766f224c._KrugScriptLoader();
            ModuleFactories["Krug2c0c5f14df8d479fb640c0e0321c12ad"] = () => new Krug2c0c5f14df8d479fb640c0e0321c12ad._KrugScriptLoader();
            ModuleFactories["Krugb8ac5187b40a472eb631106ae0a874e1"] = () => new Krugb8ac5187b40a472eb631106ae0a874e1._KrugScriptLoader();
            ModuleFactories["Krug5e6f625c00734a44a59330e0e5a31f4f"] = () => new Krug5e6f625c00734a44a59330e0e5a31f4f._KrugScriptLoader();
            ModuleFactories["Krugf9d30b7e9e0a40cd81648ccfd87603df"] = () => new Krugf9d30b7e9e0a40cd81648ccfd87603df._KrugScriptLoader();
            ModuleFactories["Krug3df1d8aa028b4d149abf6bbba6b1c3f2"] = () => new Krug3df1d8aa028b4d149abf6bbba6b1c3f2._KrugScriptLoader();
            ModuleFactories["Krugda070aa8fd6a4f1b9328044d7cf748b5"] = () => new Krugda070aa8fd6a4f1b9328044d7cf748b5._KrugScriptLoader();
            // This is the last entry. Once the constructor returns, the table holds exactly the
            // keys written above, unless other code later modifies the public dictionary.
            ModuleFactories["Krug83d6e7af8ce6441f833270d0c6b90e39"] = () => new Krug83d6e7af8ce6441f833270d0c6b90e39._KrugScriptLoader();
        }
    }
}

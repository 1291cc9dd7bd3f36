/*
 * Builds a registry of script loaders by name. A public static dictionary maps each string key to
 * a delegate that constructs a new _KrugScriptLoader from the namespace of the same name. The
 * static constructor fills every entry before the dictionary is first reached, so callers can look
 * up a name and invoke its delegate without any setup call. No loader is created during
 * registration. One is created only when its factory is invoked, and each invocation produces a
 * new instance.
 */
namespace Engine9a8f041a21654b4aa8aa829cc1d6bf8c
{
    public static class ScriptAssembly
    {
        /// <summary>
        /// Keys use the default ordinal, case-sensitive string comparison, so "belmefen" does not
        /// find the "Belmefen" entry. Readonly fixes only the reference, so any caller can still
        /// add or replace entries. Values are typed as object, and a caller has to cast the result,
        /// for example to IStandartScript, which the Krugb1726efecff84bea8cbb53aaeee079b0 loader
        /// implements. Looking up an absent key through the indexer throws KeyNotFoundException,
        /// while TryGetValue does not.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories
            = new System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>();
        /// <summary>
        /// Runs once, after the field initializer and before the first access to ModuleFactories,
        /// so the table is complete when it is first read. Entries use indexer assignment rather
        /// than Add, so a repeated key would silently replace the earlier factory instead of
        /// throwing. The 38 keys listed here are all distinct.
        /// </summary>
        static ScriptAssembly()
        {
            // Each entry pairs a key with a lambda that calls the loader's constructor, and the
            // key matches the namespace of the loader it builds. Invoking the
            // Krugb1726efecff84bea8cbb53aaeee079b0 factory twice gives two separate objects. Each
            // object still needs _KrugScriptLoad called on it before it is wired to any events.
            ModuleFactories["Krugb1726efecff84bea8cbb53aaeee079b0"] = new Krug.Tools.CreateAction<object>(() => new Krugb1726efecff84bea8cbb53aaeee079b0._KrugScriptLoader());
            ModuleFactories["Telnotec"] = new Krug.Tools.CreateAction<object>(() => new Telnotec._KrugScriptLoader());
            ModuleFactories["Selvavio"] = new Krug.Tools.CreateAction<object>(() => new Selvavio._KrugScriptLoader());
            ModuleFactories["Brivefen"] = new Krug.Tools.CreateAction<object>(() => new Brivefen._KrugScriptLoader());
            ModuleFactories["Dorbetra"] = new Krug.Tools.CreateAction<object>(() => new Dorbetra._KrugScriptLoader());
            ModuleFactories["Krugc00489403a204263b43c16395f5f9140"] = new Krug.Tools.CreateAction<object>(() => new Krugc00489403a204263b43c16395f5f9140._KrugScriptLoader());
            ModuleFactories["Kruge892ddf4d1ae46708d1944ee18a0bbdb"] = new Krug.Tools.CreateAction<object>(() => new Kruge892ddf4d1ae46708d1944ee18a0bbdb._KrugScriptLoader());
            ModuleFactories["Kruga66072a5303c483893fd557ae469f19a"] = new Krug.Tools.CreateAction<object>(() => new Kruga66072a5303c483893fd557ae469f19a._KrugScriptLoader());
            ModuleFactories["Krug57354c48688f4f3aaaad826dca9dbff2"] = new Krug.Tools.CreateAction<object>(() => new Krug57354c48688f4f3aaaad826dca9dbff2._KrugScriptLoader());
            ModuleFactories["Krugadc1c781d69e4fb4949369f8abfca4c2"] = new Krug.Tools.CreateAction<object>(() => new Krugadc1c781d69e4fb4949369f8abfca4c2._KrugScriptLoader());
            ModuleFactories["Krugdebfd9fee8c04ee99c2350d2cc0750ff"] = new Krug.Tools.CreateAction<object>(() => new Krugdebfd9fee8c04ee99c2350d2cc0750ff._KrugScriptLoader());
            ModuleFactories["Krugee342d9c11ee439da7342ce592a4df9e"] = new Krug.Tools.CreateAction<object>(() => new Krugee342d9c11ee439da7342ce592a4df9e._KrugScriptLoader());
            ModuleFactories["Krug33a6a53e602f435cabad42b01518a397"] = new Krug.Tools.CreateAction<object>(() => new Krug33a6a53e602f435cabad42b01518a397._KrugScriptLoader());
            ModuleFactories["Kruga151aa3b14c04d74b5f0ac5aca4caf2c"] = new Krug.Tools.CreateAction<object>(() => new Kruga151aa3b14c04d74b5f0ac5aca4caf2c._KrugScriptLoader());
            ModuleFactories["Krug8802bd9607f6494cbc8c433704430087"] = new Krug.Tools.CreateAction<object>(() => new Krug8802bd9607f6494cbc8c433704430087._KrugScriptLoader());
            ModuleFactories["Krug16b89279577b4edf9572fd5d5c8526a0"] = new Krug.Tools.CreateAction<object>(() => new Krug16b89279577b4edf9572fd5d5c8526a0._KrugScriptLoader());
            ModuleFactories["Krug8f30750017d74ff891735eccd7d2c187"] = new Krug.Tools.CreateAction<object>(() => new Krug8f30750017d74ff891735eccd7d2c187._KrugScriptLoader());
            ModuleFactories["Krug61f39d9a81674d0bb18f67b65c121c12"] = new Krug.Tools.CreateAction<object>(() => new Krug61f39d9a81674d0bb18f67b65c121c12._KrugScriptLoader());
            ModuleFactories["Krugc21698d9761b413aa0c2cb375f2ca063"] = new Krug.Tools.CreateAction<object>(() => new Krugc21698d9761b413aa0c2cb375f2ca063._KrugScriptLoader());
            ModuleFactories["Krug06a7dbc8328c4449abafc2471b0c03bd"] = new Krug.Tools.CreateAction<object>(() => new Krug06a7dbc8328c4449abafc2471b0c03bd._KrugScriptLoader());
            ModuleFactories["Krug50133f55ea0c4eb88712244df7f24a06"] = new Krug.Tools.CreateAction<object>(() => new Krug50133f55ea0c4eb88712244df7f24a06._KrugScriptLoader());
            ModuleFactories["Kruga4d84f3495414b6cb1752e689c13693a"] = new Krug.Tools.CreateAction<object>(() => new Kruga4d84f3495414b6cb1752e689c13693a._KrugScriptLoader());
            ModuleFactories["Krug6d268d39c4474b93b8564d7fcacf5550"] = new Krug.Tools.CreateAction<object>(() => new Krug6d268d39c4474b93b8564d7fcacf5550._KrugScriptLoader());
            ModuleFactories["Krugbb433f979f634681b684faeb0154899f"] = new Krug.Tools.CreateAction<object>(() => new Krugbb433f979f634681b684faeb0154899f._KrugScriptLoader());
            ModuleFactories["Krug0ed2d5f3d28c407b837e1d40d7a0de1c"] = new Krug.Tools.CreateAction<object>(() => new Krug0ed2d5f3d28c407b837e1d40d7a0de1c._KrugScriptLoader());
            ModuleFactories["Krugdfc94614d36f480f90664ff143aac224"] = new Krug.Tools.CreateAction<object>(() => new Krugdfc94614d36f480f90664ff143aac224._KrugScriptLoader());
            ModuleFactories["Krug75b70801d5b04710b4b8f804216d72d7"] = new Krug.Tools.CreateAction<object>(() => new Krug75b70801d5b04710b4b8f804216d72d7._KrugScriptLoader());
            ModuleFactories["Krug0aee6bc89a1149ada18467c2540b43e2"] = new Krug.Tools.CreateAction<object>(() => new Krug0aee6bc89a1149ada18467c2540b43e2._KrugScriptLoader());
            ModuleFactories["Fennozo"] = new Krug.Tools.CreateAction<object>(() => new Fennozo._KrugScriptLoader());
            ModuleFactories["Talderex"] = new Krug.Tools.CreateAction<object>(() => new Talderex._KrugScriptLoader());
            ModuleFactories["Zalnoro"] = new Krug.Tools.CreateAction<object>(() => new Zalnoro._KrugScriptLoader());
            ModuleFactories["Lornera"] = new Krug.Tools.CreateAction<object>(() => new Lornera._KrugScriptLoader());
            ModuleFactories["Pelvetec"] = new Krug.Tools.CreateAction<object>(() => new Pelvetec._KrugScriptLoader());
            ModuleFactories["Obvivio"] = new Krug.Tools.CreateAction<object>(() => new Obvivio._KrugScriptLoader());
            ModuleFactories["Dalvelio"] = new Krug.Tools.CreateAction<object>(() => new Dalvelio._KrugScriptLoader());
            ModuleFactories["Belmefen"] = new Krug.Tools.CreateAction<object>(() => new Belmefen._KrugScriptLoader());
            ModuleFactories["Krug8903fd9f294845e0848af4c51c468e2b"] = new Krug.Tools.CreateAction<object>(() => new Krug8903fd9f294845e0848af4c51c468e2b._KrugScriptLoader());
            // To register another loader, add one more line of this form inside the static
            // constructor. An entry added elsewhere at run time would be missing for any lookup
            // made before it was added.
            ModuleFactories["Krugbcca3223ed184502b92137ff2332ed5d"] = new Krug.Tools.CreateAction<object>(() => new Krugbcca3223ed184502b92137ff2332ed5d._KrugScriptLoader());
        }
    }
}

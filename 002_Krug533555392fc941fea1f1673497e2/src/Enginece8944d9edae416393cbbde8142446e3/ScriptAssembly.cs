/*
 * Builds, once and before the first access to ModuleFactories, a lookup from a module key to a
 * parameterless factory. Each factory returns a new _KrugScriptLoader from the namespace that
 * matches its key, typed as object. A caller picks a key and invokes the factory to get a fresh
 * loader on each call. There are 23 entries, and the table is complete as soon as the static
 * constructor returns.
 */
namespace Enginece8944d9edae416393cbbde8142446e3
{
 using System.Collections.Generic;

 using Krug.Tools;

 public static class ScriptAssembly
 {
  /// <summary>
  /// Keys use the default string comparer, so lookup is exact and case-sensitive, and an unknown
  /// key read through the indexer throws KeyNotFoundException. The readonly modifier only fixes
  /// this reference, so entries can still be added or replaced.
  /// </summary>
  public static readonly Dictionary<string, CreateAction<object>> ModuleFactories;

  /// <summary>
  /// The runtime runs this constructor once, before any use of the class, so readers never see a
  /// partly filled table.
  /// </summary>
  static ScriptAssembly()
  {
   // Entries are set through the indexer, so a repeated key would replace the earlier factory
   // instead of throwing as Add would.
   ModuleFactories = new Dictionary<string, CreateAction<object>>();
   ModuleFactories["Krug221d822fa67045c493f58ec4ffcff955"] = () => new Krug221d822fa67045c493f58ec4ffcff955._KrugScriptLoader();
   ModuleFactories["Krugcce6c3777c1149a09a6777e27b7b9484"] = () => new Krugcce6c3777c1149a09a6777e27b7b9484._KrugScriptLoader();
   ModuleFactories["Krugee62ee03dccb48489c7695a4f19aac96"] = () => new Krugee62ee03dccb48489c7695a4f19aac96._KrugScriptLoader();
   ModuleFactories["Krug533555392fc941fea1f1673497e26234"] = () => new Krug533555392fc941fea1f1673497e26234._KrugScriptLoader();
   ModuleFactories["Krug270a6da1c13640878e3443916e0d677a"] = () => new Krug270a6da1c13640878e3443916e0d677a._KrugScriptLoader();
   ModuleFactories["Krug54351b5d2cb040a8ab6463412c121cb8"] = () => new Krug54351b5d2cb040a8ab6463412c121cb8._KrugScriptLoader();
   ModuleFactories["Krug9ff21951ea704c82a5a7a7c38a3cec36"] = () => new Krug9ff21951ea704c82a5a7a7c38a3cec36._KrugScriptLoader();
   ModuleFactories["Krug95ba5331c2a548a4b799ac93392c105c"] = () => new Krug95ba5331c2a548a4b799ac93392c105c._KrugScriptLoader();
   ModuleFactories["Krugec59fa15f1f9447ab3a2dbe24ecde369"] = () => new Krugec59fa15f1f9447ab3a2dbe24ecde369._KrugScriptLoader();
   ModuleFactories["Krugb50ad113696b44cc8464c76590b44a1c"] = () => new Krugb50ad113696b44cc8464c76590b44a1c._KrugScriptLoader();
   ModuleFactories["Krugf55bfbaa26af4d408acdbc8cdea32820"] = () => new Krugf55bfbaa26af4d408acdbc8cdea32820._KrugScriptLoader();
   ModuleFactories["Krug111e1109905e4cfd92f380a81e5e7cec"] = () => new Krug111e1109905e4cfd92f380a81e5e7cec._KrugScriptLoader();
   ModuleFactories["Krug774da73195a447029f7b5735d5c2a32b"] = () => new Krug774da73195a447029f7b5735d5c2a32b._KrugScriptLoader();
   ModuleFactories["Krugcac1e2be21394cf9a3308d25b9c71d11"] = () => new Krugcac1e2be21394cf9a3308d25b9c71d11._KrugScriptLoader();
   ModuleFactories["Krugb1db95ff581041bd86fb505aa63883a3"] = () => new Krugb1db95ff581041bd86fb505aa63883a3._KrugScriptLoader();
   ModuleFactories["Krug2c0c5f14df8d479fb640c0e0321c12ad"] = () => new Krug2c0c5f14df8d479fb640c0e0321c12ad._KrugScriptLoader();
   // Keys do not all follow the Krug-plus-hex pattern; this one and Zalvarex are plain names, and
   // lookup treats them the same.
   ModuleFactories["Cyvera"] = () => new Cyvera._KrugScriptLoader();
   ModuleFactories["Krugb8ac5187b40a472eb631106ae0a874e1"] = () => new Krugb8ac5187b40a472eb631106ae0a874e1._KrugScriptLoader();
   ModuleFactories["Krug5e6f625c00734a44a59330e0e5a31f4f"] = () => new Krug5e6f625c00734a44a59330e0e5a31f4f._KrugScriptLoader();
   ModuleFactories["Zalvarex"] = () => new Zalvarex._KrugScriptLoader();
   ModuleFactories["Krugf9d30b7e9e0a40cd81648ccfd87603df"] = () => new Krugf9d30b7e9e0a40cd81648ccfd87603df._KrugScriptLoader();
   ModuleFactories["Krug3df1d8aa028b4d149abf6bbba6b1c3f2"] = () => new Krug3df1d8aa028b4d149abf6bbba6b1c3f2._KrugScriptLoader();
   ModuleFactories["Krugd50022fd4fbb4c3ea02c1842411ff84a"] = () => new Krugd50022fd4fbb4c3ea02c1842411ff84a._KrugScriptLoader();
  }
 }
}

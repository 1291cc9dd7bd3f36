/*
 * Maps each script module key, which matches the namespace of that module's loader, to a
 * parameterless factory that builds a new _KrugScriptLoader and returns it as object. The static
 * constructor fills the table once, before the class is first used, with nine entries. A caller
 * looks up a key and invokes the delegate to get a fresh instance, which still needs
 * _KrugScriptLoad before it does anything.
 */
namespace Engine23b240b4f9dd4e028e3e57ec461879cb
{
  /// <summary>
  /// Класс-описатель полной сборки скрипта. Содержит фабрики классов модулей скриптов.
  /// </summary>
  public static class ScriptAssembly
  {
    /// <summary>
    /// Public and writable, so entries can be added or replaced after the constructor runs. Reading
    /// an absent key through the indexer throws KeyNotFoundException, while TryGetValue returns
    /// false.
    /// </summary>
    public static readonly System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>
      ModuleFactories = new System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>();

    static ScriptAssembly()
    {
      // Indexer assignment rather than Add means a repeated key would replace the earlier factory
      // instead of throwing; the nine keys here are distinct.
      ModuleFactories["Krug83ad6840ede44445b63f5a6b5220ca63"] = Krug83ad6840ede44445b63f5a6b5220ca63;
      ModuleFactories["Krug333b8868832c479cb2c1946b7a2de6b8"] = Krug333b8868832c479cb2c1946b7a2de6b8;
      ModuleFactories["Krugd87387c20ca345afb63ae9da9b45a52c"] = Krugd87387c20ca345afb63ae9da9b45a52c;
      ModuleFactories["Krug80021977fd2648498369c979625b3855"] = Krug80021977fd2648498369c979625b3855;
      ModuleFactories["Krugf0070ae35796479e8f51c3793e304f68"] = Krugf0070ae35796479e8f51c3793e304f68;
      ModuleFactories["Krug007d83cfc18c4a7eaea249ff35f6a013"] = Krug007d83cfc18c4a7eaea249ff35f6a013;
      ModuleFactories["Krugb9d222ae4d264f8eb1a9912911e8a62d"] = Krugb9d222ae4d264f8eb1a9912911e8a62d;
      ModuleFactories["Krug93c744c567094475a4f03fc55bd7762a"] = Krug93c744c567094475a4f03fc55bd7762a;
      ModuleFactories["Krug555ef9c2035c49b087cb3568b202b59a"] = Krug555ef9c2035c49b087cb3568b202b59a;
    }

    /// <summary>
    /// Each call creates a new loader and nothing is cached, so two lookups of the same key give
    /// two independent instances.
    /// </summary>
    private static object Krug83ad6840ede44445b63f5a6b5220ca63()
        { return new global::Krug83ad6840ede44445b63f5a6b5220ca63._KrugScriptLoader(); }
    private static object Krug333b8868832c479cb2c1946b7a2de6b8()
        { return new global::Krug333b8868832c479cb2c1946b7a2de6b8._KrugScriptLoader(); }
    private static object Krugd87387c20ca345afb63ae9da9b45a52c()
        { return new global::Krugd87387c20ca345afb63ae9da9b45a52c._KrugScriptLoader(); }
    private static object Krug80021977fd2648498369c979625b3855()
        { return new global::Krug80021977fd2648498369c979625b3855._KrugScriptLoader(); }
    private static object Krugf0070ae35796479e8f51c3793e304f68()
        { return new global::Krugf0070ae35796479e8f51c3793e304f68._KrugScriptLoader(); }
    private static object Krug007d83cfc18c4a7eaea249ff35f6a013()
        { return new global::Krug007d83cfc18c4a7eaea249ff35f6a013._KrugScriptLoader(); }
    private static object Krugb9d222ae4d264f8eb1a9912911e8a62d()
        { return new global::Krugb9d222ae4d264f8eb1a9912911e8a62d._KrugScriptLoader(); }
    private static object Krug93c744c567094475a4f03fc55bd7762a()
        { return new global::Krug93c744c567094475a4f03fc55bd7762a._KrugScriptLoader(); }
    private static object Krug555ef9c2035c49b087cb3568b202b59a()
        { return new global::Krug555ef9c2035c49b087cb3568b202b59a._KrugScriptLoader(); }
   }
}

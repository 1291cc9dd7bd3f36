/*
 * Keeps a table that maps string keys to factory delegates. Each delegate builds a new
 * _KrugScriptLoader from the namespace whose name matches its key. The static constructor fills
 * the table once, before the class is first used. Callers then look a loader up by key and call
 * the delegate to get a fresh, independent instance typed as object.
 */
namespace Engine8b0dd55df00647b18520c6bbca664f3b
{  
    public static class ScriptAssembly
    {
        /// <summary>
        /// Readonly only fixes the reference to the dictionary. Because the field is public and the
        /// dictionary is mutable, any code can still add, replace or remove entries after the
        /// constructor runs.
        /// </summary>
        public readonly static System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories;

        static ScriptAssembly()
        {
            // Entries are set through the indexer, so a repeated key would silently replace the
            // earlier factory rather than throw as Add would.
            ModuleFactories = new System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>();
            // Each key is "Krug" followed by the hex digits of the target namespace; for example,
            // this key builds Krug170b110ad1fb4cd7904c7858bd68fbfb._KrugScriptLoader.
            ModuleFactories["Krug170b110ad1fb4cd7904c7858bd68fbfb"] = CreateModuleFactory_0x170b110ad1fb4cd7904c7858bd68fbfb;
            ModuleFactories["Krug54838670c65f464aaafbe6a4bc3954e5"] = CreateModuleFactory_0x54838670c65f464aaafbe6a4bc3954e5;
            ModuleFactories["Krug88bf04c7b72e4d5eaab22c7db86a7165"] = CreateModuleFactory_0x88bf04c7b72e4d5eaab22c7db86a7165;
            ModuleFactories["Krugd51bc3d78a25401c89c1b5ee3b535751"] = CreateModuleFactory_0xd51bc3d78a25401c89c1b5ee3b535751;
            ModuleFactories["Krugc728931803ef45d3b69b2ca59967d88e"] = CreateModuleFactory_0xc728931803ef45d3b69b2ca59967d88e;
            ModuleFactories["Krug0cf01ef4568c4ab3b0fbde8a0453440c"] = CreateModuleFactory_0x0cf01ef4568c4ab3b0fbde8a0453440c;
            ModuleFactories["Krug666c9f7ef77d49bfb6f1e980c9e0c352"] = CreateModuleFactory_0x666c9f7ef77d49bfb6f1e980c9e0c352;
            ModuleFactories["Krugaa74522e8997400fb7da6105ceb3efe4"] = CreateModuleFactory_0xaa74522e8997400fb7da6105ceb3efe4;
        }
        /// <summary>
        /// Returns a new loader on every call; no instance is cached or shared between callers.
        /// </summary>
        private static object CreateModuleFactory_0x170b110ad1fb4cd7904c7858bd68fbfb()
        {
            return new Krug170b110ad1fb4cd7904c7858bd68fbfb._KrugScriptLoader();
        }
        private static object CreateModuleFactory_0x54838670c65f464aaafbe6a4bc3954e5()
        {
            return new Krug54838670c65f464aaafbe6a4bc3954e5._KrugScriptLoader();
        }
        private static object CreateModuleFactory_0x88bf04c7b72e4d5eaab22c7db86a7165()
        {
            return new Krug88bf04c7b72e4d5eaab22c7db86a7165._KrugScriptLoader();
        }
        private static object CreateModuleFactory_0xd51bc3d78a25401c89c1b5ee3b535751()
        {
            return new Krugd51bc3d78a25401c89c1b5ee3b535751._KrugScriptLoader();
        }
        private static object CreateModuleFactory_0xc728931803ef45d3b69b2ca59967d88e()
        {
            return new Krugc728931803ef45d3b69b2ca59967d88e._KrugScriptLoader();
        }
        private static object CreateModuleFactory_0x0cf01ef4568c4ab3b0fbde8a0453440c()
        {
            return new Krug0cf01ef4568c4ab3b0fbde8a0453440c._KrugScriptLoader();
        }
        private static object CreateModuleFactory_0x666c9f7ef77d49bfb6f1e980c9e0c352()
        {
            return new Krug666c9f7ef77d49bfb6f1e980c9e0c352._KrugScriptLoader();
        }
        private static object CreateModuleFactory_0xaa74522e8997400fb7da6105ceb3efe4()
        {
            return new Krugaa74522e8997400fb7da6105ceb3efe4._KrugScriptLoader();
        }

    }
}

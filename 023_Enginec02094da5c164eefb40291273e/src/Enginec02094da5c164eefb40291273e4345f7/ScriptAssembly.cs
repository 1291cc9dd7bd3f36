/*
 * Builds a static table that maps module key strings to factory delegates. Each delegate
 * constructs a new _KrugScriptLoader from the namespace whose name matches its key. The static
 * constructor fills the table once, before the class is first used. Callers look up a key and
 * invoke the delegate, getting a new loader instance on every call.
 */
namespace Enginec02094da5c164eefb40291273e4345f7
{
    using System.Collections.Generic;
    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.CompilerServices;
    using global::System.Diagnostics;
    using global::System.Threading;
    using global::Krug.SCADA.Core.Projects;
    using global::Krug.Tools.Scripting;

    public static  class ScriptAssembly
    {
        /// <summary>
        /// The field itself cannot be reassigned, but the dictionary it holds is mutable and is not
        /// synchronized for concurrent writes.
        /// </summary>
        public static readonly Dictionary<string, global::Krug.Tools.CreateAction<object>> ModuleFactories;

        static ScriptAssembly()
        {
            // Entries are added through the indexer, so a repeated key would replace the earlier
            // factory rather than throw as Add would.
            ModuleFactories = new Dictionary<string, global::Krug.Tools.CreateAction<object>>();

            ModuleFactories["Krugcf6d3cadd2fb450b83d09b35067797f8"] = () => new global::Krugcf6d3cadd2fb450b83d09b35067797f8._KrugScriptLoader();

            ModuleFactories["Krugeb1a422e04324ec9b41320cf90ee9d13"] = () => new global::Krugeb1a422e04324ec9b41320cf90ee9d13._KrugScriptLoader();

            ModuleFactories["Krug3518d4f7140f46ef99039e880cc3ffc2"] = () => new global::Krug3518d4f7140f46ef99039e880cc3ffc2._KrugScriptLoader();

            ModuleFactories["Krug0a2f7158b0204e6889255b5e154e64c3"] = () => new global::Krug0a2f7158b0204e6889255b5e154e64c3._KrugScriptLoader();

            ModuleFactories["Krug471cb689ebbc490dbac8a6a7b9fb56e8"] = () => new global::Krug471cb689ebbc490dbac8a6a7b9fb56e8._KrugScriptLoader();

            ModuleFactories["Krug0892effc2e88480f94bd1ff57b5d1e73"] = () => new global::Krug0892effc2e88480f94bd1ff57b5d1e73._KrugScriptLoader();

            ModuleFactories["Krug44a9346307104a1b80a679102fb8ff66"] = () => new global::Krug44a9346307104a1b80a679102fb8ff66._KrugScriptLoader();
        }
    }
}

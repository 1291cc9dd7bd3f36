using System.Collections.Generic;
using Krug.Tools;

namespace _KrugSpace0x
{
    /// <summary>
    /// Registry of the script modules of this part that Engine8df608992f7d46daa83ebef21a651cc2 does not name,
    /// keyed by the namespace name of each module's loader class; the loader in no namespace is keyed by its class name.
    /// </summary>
    public static class ScriptAssembly
    {
        public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>
        {
            {"_KrugScriptLoader", () => new global::_KrugScriptLoader()},
            {"_KrugSpace0x.Project_1.SondaT.AlarmFalse", () => new Project_1.SondaT.AlarmFalse._KrugScriptLoader()},
            {"_KrugSpace0x.Project_1.SondaT.L", () => new Project_1.SondaT.L._KrugScriptLoader()},
            {"_KrugSpace0x.Project_1.SondaT.L_LL", () => new Project_1.SondaT.L_LL._KrugScriptLoader()},
            {"_KrugSpace0x.Project_1.SondaT.Mic_Hi", () => new Project_1.SondaT.Mic_Hi._KrugScriptLoader()},
            {"_KrugSpace0x.Project_1.SondaT.Mic_Hi_Hi", () => new Project_1.SondaT.Mic_Hi_Hi._KrugScriptLoader()},
            {"_KrugSpace0x.Project_1.SondaT.Mic_Lo", () => new Project_1.SondaT.Mic_Lo._KrugScriptLoader()}
        };
    }
}

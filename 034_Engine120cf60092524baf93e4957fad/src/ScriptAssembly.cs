/*
 * Builds a lookup table from module names to factory delegates, and defines one script loader that
 * those factories can create. A static constructor fills `ModuleFactories`. Each key is the name
 * of a namespace, and invoking the key's delegate returns a new `_KrugScriptLoader` from that
 * namespace as a plain object. The loader shown here must first receive a `ScriptModule` through
 * `_KrugScriptLoad`. That call binds three arguments by Guid and subscribes to a reaction's start
 * event. From then until `_Stop` detaches it, every reaction start can move the bound draw time
 * forward by half the bound time window while the light pen flag is set.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Primitives;
using Krug.ObjectModel.HistoricalService;

namespace Engine120cf60092524baf93e4957fadb1f78c
{
    /// <summary>
    /// Static registry of script loader factories. The attributes turn off StyleCop ordering,
    /// spacing and naming warnings for this class, so the long generated member names and the
    /// field-before-constructor layout raise no diagnostics.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Designer generated code")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.SpacingRules", "SA1025:CodeMustNotContainMultipleWhitespaceInARow", Justification = "Designer generated code")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.SpacingRules", "SA1012:OpeningBracesMustBeSpacedCorrectly", Justification = "Designer generated code")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.SpacingRules", "SA1013:ClosingBracesMustBeSpacedCorrectly", Justification = "Designer generated code")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Designer generated code")]
    public static class ScriptAssembly
    {
        /// <summary>
        /// Each of these 38 fields keeps the delegate for one factory method, and that same
        /// delegate is the one stored in `ModuleFactories`. Only the static constructor assigns
        /// them, and at that point they are still null, so every `??` below takes its assignment
        /// branch.
        /// </summary>
        private static CreateAction<object> script4011a19eaf7d431c9b62e727598ce224CreateMethod;
        private static CreateAction<object> scriptf2c24105cdc341c3b9ae4d834db236bbCreateMethod;
        private static CreateAction<object> scripte2fa133827b24b8f8dc4fcda8a6b3e46CreateMethod;
        private static CreateAction<object> scriptb6e0dfc42a57415089cfa224289a3fc1CreateMethod;
        private static CreateAction<object> scripta8a0aa68c0e04ea38b985f25e63ab15cCreateMethod;
        private static CreateAction<object> script18aa8e52ff49429bb84ef17cbbc02065CreateMethod;
        private static CreateAction<object> scriptc54f9111c206461bb67d5e109f1aae53CreateMethod;
        private static CreateAction<object> script007b2c8e1ac54967bf10bf02d53fa00eCreateMethod;
        private static CreateAction<object> scripte09844ffcfda4351a34d762cfbd4b4fbCreateMethod;
        private static CreateAction<object> scriptc77f0c2aa0d748688dd781fe322631daCreateMethod;
        private static CreateAction<object> script26023254140c4e7b98bf073897ab5776CreateMethod;
        private static CreateAction<object> script9b419a1cc58f45f29fe5caa967e02a80CreateMethod;
        private static CreateAction<object> scriptb35d714de04849c69965800377fc285cCreateMethod;
        private static CreateAction<object> script91a6ebb63d3344f4bc370947af068540CreateMethod;
        private static CreateAction<object> script0b754ae262ec42c2918d3cf932880f77CreateMethod;
        private static CreateAction<object> scriptadb28ace832647d2bce1478c9596a033CreateMethod;
        private static CreateAction<object> script4cf28f0578ba410587d262144100c534CreateMethod;
        private static CreateAction<object> script07c99ddc7c4f4747aeb9e6cd1beb352eCreateMethod;
        private static CreateAction<object> script502afcc1b08b4b35a932c665e64e5e44CreateMethod;
        private static CreateAction<object> script7f13ad1da4d04f55b769274b40fcf303CreateMethod;
        private static CreateAction<object> scriptc30e1f1c1ce4445b8dec594e70308ebfCreateMethod;
        private static CreateAction<object> script2d783fee95f043a59ef325e066e634ccCreateMethod;
        private static CreateAction<object> script63ad16e7b1bd4b2f86138919e365bc7dCreateMethod;
        private static CreateAction<object> script1a714c02b9084fd2b3db2d7b74761440CreateMethod;
        private static CreateAction<object> script5e88f8dd519f48e0905463e89d15ad36CreateMethod;
        private static CreateAction<object> script23ef2e7f46e84d21825536ba34218618CreateMethod;
        private static CreateAction<object> script7d5680d21e4640bd9538c36316a59a56CreateMethod;
        private static CreateAction<object> script9ac1e44e7c5b4c548f02c7f6fb5454d1CreateMethod;
        private static CreateAction<object> script352232bbfe2045a18b84c4360c4aba18CreateMethod;
        private static CreateAction<object> script326d34a50f584ae386499fab16895562CreateMethod;
        private static CreateAction<object> script1fd8c2332b944e6baabba31ffb2172f4CreateMethod;
        private static CreateAction<object> script7255cfd1938a40759134d072ec8b2855CreateMethod;
        private static CreateAction<object> scriptdba17aa2170e4af78fbda8c11ddb7183CreateMethod;
        private static CreateAction<object> scripta9ea130474cc4ca083b78dcce565f61dCreateMethod;
        private static CreateAction<object> script4e83e92076ab4cbca56eb27f9c4fd348CreateMethod;
        private static CreateAction<object> script125495ea09f54e4199c3d201ead4e5aaCreateMethod;
        private static CreateAction<object> scriptd26589aa42de4ebe8b7e3efc23b9f9c3CreateMethod;
        private static CreateAction<object> script40ec4f42366d4150bc179eabc023e041CreateMethod;
        /// <summary>
        /// Maps a module name to the factory that builds its loader; the 38 entries are all added
        /// by the static constructor. The field is readonly, but the dictionary itself can still be
        /// changed by callers. Keys use the default string comparer, so lookups are case-sensitive
        /// and ordinal. The indexer throws `KeyNotFoundException` for an unknown name, while
        /// `TryGetValue` returns false.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, CreateAction<object>> ModuleFactories;

        /// <summary>
        /// Runs once, before the first use of `ModuleFactories`. `Dictionary.Add` throws
        /// `ArgumentException` on a duplicate key, so two equal names here would make the type
        /// initializer fail and leave the whole class unusable. Any new entry therefore needs a
        /// unique key.
        /// </summary>
        static ScriptAssembly()
        {
            // The dictionary must exist before any of the `Add` calls below.
            ModuleFactories = new System.Collections.Generic.Dictionary<string, CreateAction<object>>();
  
            // Example trace: looking up "Krug7078f0b408044b77a3918dd0ea0e87f9" returns the
            // delegate for `Create4011a19eaf7d431c9b62e727598ce224Script`. Invoking that delegate
            // constructs a new `Krug7078f0b408044b77a3918dd0ea0e87f9._KrugScriptLoader`, so each
            // call yields a separate instance. In every entry the key matches the namespace of the
            // loader that its factory creates.
            ModuleFactories.Add("Krug7078f0b408044b77a3918dd0ea0e87f9", script4011a19eaf7d431c9b62e727598ce224CreateMethod ?? (script4011a19eaf7d431c9b62e727598ce224CreateMethod = Create4011a19eaf7d431c9b62e727598ce224Script));
            ModuleFactories.Add("Krug52fba20b09dc4c9ab2866d048e5ffc97", scriptf2c24105cdc341c3b9ae4d834db236bbCreateMethod ?? (scriptf2c24105cdc341c3b9ae4d834db236bbCreateMethod = Createf2c24105cdc341c3b9ae4d834db236bbScript));
            ModuleFactories.Add("Krug4cb81083a0fb43ea9e2dae0b81201201", scripte2fa133827b24b8f8dc4fcda8a6b3e46CreateMethod ?? (scripte2fa133827b24b8f8dc4fcda8a6b3e46CreateMethod = Createe2fa133827b24b8f8dc4fcda8a6b3e46Script));
            ModuleFactories.Add("Krug3e6459dd28ce426c9e968dfbb3b0ddd7", scriptb6e0dfc42a57415089cfa224289a3fc1CreateMethod ?? (scriptb6e0dfc42a57415089cfa224289a3fc1CreateMethod = Createb6e0dfc42a57415089cfa224289a3fc1Script));
            ModuleFactories.Add("Krug18bb0b1b976d4943ac1a9de22891788f", scripta8a0aa68c0e04ea38b985f25e63ab15cCreateMethod ?? (scripta8a0aa68c0e04ea38b985f25e63ab15cCreateMethod = Createa8a0aa68c0e04ea38b985f25e63ab15cScript));
            ModuleFactories.Add("Krug114b4833e0e54e43b6c08d50e2782744", script18aa8e52ff49429bb84ef17cbbc02065CreateMethod ?? (script18aa8e52ff49429bb84ef17cbbc02065CreateMethod = Create18aa8e52ff49429bb84ef17cbbc02065Script));
            ModuleFactories.Add("Krugb600c8d359a24227adb161a9b9763a0a", scriptc54f9111c206461bb67d5e109f1aae53CreateMethod ?? (scriptc54f9111c206461bb67d5e109f1aae53CreateMethod = Createc54f9111c206461bb67d5e109f1aae53Script));
            ModuleFactories.Add("Krug055a1d4caeb84b1b9eb7bd690a1ef73c", script007b2c8e1ac54967bf10bf02d53fa00eCreateMethod ?? (script007b2c8e1ac54967bf10bf02d53fa00eCreateMethod = Create007b2c8e1ac54967bf10bf02d53fa00eScript));
            ModuleFactories.Add("Krug8b6bf17a10b449e1a83c269bf5b7cf97", scripte09844ffcfda4351a34d762cfbd4b4fbCreateMethod ?? (scripte09844ffcfda4351a34d762cfbd4b4fbCreateMethod = Createe09844ffcfda4351a34d762cfbd4b4fbScript));
            ModuleFactories.Add("Krug34c96440ff114ed598128b70e5da363a", scriptc77f0c2aa0d748688dd781fe322631daCreateMethod ?? (scriptc77f0c2aa0d748688dd781fe322631daCreateMethod = Createc77f0c2aa0d748688dd781fe322631daScript));
            ModuleFactories.Add("Krug1ae7a58296564aba99baeff7d625f066", script26023254140c4e7b98bf073897ab5776CreateMethod ?? (script26023254140c4e7b98bf073897ab5776CreateMethod = Create26023254140c4e7b98bf073897ab5776Script));
            ModuleFactories.Add("Krug7dcea650d2d54257b4dc008417ddac06", script9b419a1cc58f45f29fe5caa967e02a80CreateMethod ?? (script9b419a1cc58f45f29fe5caa967e02a80CreateMethod = Create9b419a1cc58f45f29fe5caa967e02a80Script));
            ModuleFactories.Add("Krug4fe0054ba2c643c2bc237c52ca3f49de", scriptb35d714de04849c69965800377fc285cCreateMethod ?? (scriptb35d714de04849c69965800377fc285cCreateMethod = Createb35d714de04849c69965800377fc285cScript));
            ModuleFactories.Add("Kruge07e6fa6a34c430190b2cc758d3d92de", script91a6ebb63d3344f4bc370947af068540CreateMethod ?? (script91a6ebb63d3344f4bc370947af068540CreateMethod = Create91a6ebb63d3344f4bc370947af068540Script));
            ModuleFactories.Add("Krug53dcde0d6f0143a78ef0314c39f5a5b8", script0b754ae262ec42c2918d3cf932880f77CreateMethod ?? (script0b754ae262ec42c2918d3cf932880f77CreateMethod = Create0b754ae262ec42c2918d3cf932880f77Script));
            ModuleFactories.Add("Krug6801a55ea1ef42a0834e5387675400fa", scriptadb28ace832647d2bce1478c9596a033CreateMethod ?? (scriptadb28ace832647d2bce1478c9596a033CreateMethod = Createadb28ace832647d2bce1478c9596a033Script));
            ModuleFactories.Add("Krug6ff9c8c3c9824c3aae4776276466b00e", script4cf28f0578ba410587d262144100c534CreateMethod ?? (script4cf28f0578ba410587d262144100c534CreateMethod = Create4cf28f0578ba410587d262144100c534Script));
            ModuleFactories.Add("Krug12e570f9ecbc4f818a2dd27247cd3c34", script07c99ddc7c4f4747aeb9e6cd1beb352eCreateMethod ?? (script07c99ddc7c4f4747aeb9e6cd1beb352eCreateMethod = Create07c99ddc7c4f4747aeb9e6cd1beb352eScript));
            ModuleFactories.Add("Krug19596780d3744c82ab4307b2dee79287", script502afcc1b08b4b35a932c665e64e5e44CreateMethod ?? (script502afcc1b08b4b35a932c665e64e5e44CreateMethod = Create502afcc1b08b4b35a932c665e64e5e44Script));
            ModuleFactories.Add("Krugf7a01207593844fcbe3827312c7f117d", script7f13ad1da4d04f55b769274b40fcf303CreateMethod ?? (script7f13ad1da4d04f55b769274b40fcf303CreateMethod = Create7f13ad1da4d04f55b769274b40fcf303Script));
            ModuleFactories.Add("Krug1f575fc8b2bf43ddad75612c6afb4756", scriptc30e1f1c1ce4445b8dec594e70308ebfCreateMethod ?? (scriptc30e1f1c1ce4445b8dec594e70308ebfCreateMethod = Createc30e1f1c1ce4445b8dec594e70308ebfScript));
            ModuleFactories.Add("Krug2da8b9b9cb494d61b8e753dc3b2eb1e2", script2d783fee95f043a59ef325e066e634ccCreateMethod ?? (script2d783fee95f043a59ef325e066e634ccCreateMethod = Create2d783fee95f043a59ef325e066e634ccScript));
            ModuleFactories.Add("Krugeb1996b7236d4e94b20b667cc09fba23", script63ad16e7b1bd4b2f86138919e365bc7dCreateMethod ?? (script63ad16e7b1bd4b2f86138919e365bc7dCreateMethod = Create63ad16e7b1bd4b2f86138919e365bc7dScript));
            ModuleFactories.Add("Krugeefb4395895146dd88a7f215d34cea4a", script1a714c02b9084fd2b3db2d7b74761440CreateMethod ?? (script1a714c02b9084fd2b3db2d7b74761440CreateMethod = Create1a714c02b9084fd2b3db2d7b74761440Script));
            ModuleFactories.Add("Krug675ddf8859b84eb3b863bdd380a9f9d0", script5e88f8dd519f48e0905463e89d15ad36CreateMethod ?? (script5e88f8dd519f48e0905463e89d15ad36CreateMethod = Create5e88f8dd519f48e0905463e89d15ad36Script));
            ModuleFactories.Add("Krug270e7517acd84b3884eca79e30f3be0b", script23ef2e7f46e84d21825536ba34218618CreateMethod ?? (script23ef2e7f46e84d21825536ba34218618CreateMethod = Create23ef2e7f46e84d21825536ba34218618Script));
            ModuleFactories.Add("Krugc8a2ddeb2fee4847be02d1bbd1addf1d", script7d5680d21e4640bd9538c36316a59a56CreateMethod ?? (script7d5680d21e4640bd9538c36316a59a56CreateMethod = Create7d5680d21e4640bd9538c36316a59a56Script));
            ModuleFactories.Add("Krugfcebee1a6651486a810b56d2537f78ea", script9ac1e44e7c5b4c548f02c7f6fb5454d1CreateMethod ?? (script9ac1e44e7c5b4c548f02c7f6fb5454d1CreateMethod = Create9ac1e44e7c5b4c548f02c7f6fb5454d1Script));
            ModuleFactories.Add("Kruge1aaefa0b9574c239921504c05f51741", script352232bbfe2045a18b84c4360c4aba18CreateMethod ?? (script352232bbfe2045a18b84c4360c4aba18CreateMethod = Create352232bbfe2045a18b84c4360c4aba18Script));
            ModuleFactories.Add("Krugda2260a294db42c38ebb006f3cfb40b5", script326d34a50f584ae386499fab16895562CreateMethod ?? (script326d34a50f584ae386499fab16895562CreateMethod = Create326d34a50f584ae386499fab16895562Script));
            // These keys are plain words rather than prefixed hex names, but the same rule holds:
            // the key is the namespace of the created loader, e.g. "Zalnoro" leads to
            // `Zalnoro._KrugScriptLoader`.
            ModuleFactories.Add("Zalnoro", script1fd8c2332b944e6baabba31ffb2172f4CreateMethod ?? (script1fd8c2332b944e6baabba31ffb2172f4CreateMethod = Create1fd8c2332b944e6baabba31ffb2172f4Script));
            ModuleFactories.Add("Lornera", script7255cfd1938a40759134d072ec8b2855CreateMethod ?? (script7255cfd1938a40759134d072ec8b2855CreateMethod = Create7255cfd1938a40759134d072ec8b2855Script));
            ModuleFactories.Add("Pelvetec", scriptdba17aa2170e4af78fbda8c11ddb7183CreateMethod ?? (scriptdba17aa2170e4af78fbda8c11ddb7183CreateMethod = Createdba17aa2170e4af78fbda8c11ddb7183Script));
            ModuleFactories.Add("Obvivio", scripta9ea130474cc4ca083b78dcce565f61dCreateMethod ?? (scripta9ea130474cc4ca083b78dcce565f61dCreateMethod = Createa9ea130474cc4ca083b78dcce565f61dScript));
            ModuleFactories.Add("Dalvelio", script4e83e92076ab4cbca56eb27f9c4fd348CreateMethod ?? (script4e83e92076ab4cbca56eb27f9c4fd348CreateMethod = Create4e83e92076ab4cbca56eb27f9c4fd348Script));
            ModuleFactories.Add("Krug8cdb2e053fa14313919159e1dd7d53e3", script125495ea09f54e4199c3d201ead4e5aaCreateMethod ?? (script125495ea09f54e4199c3d201ead4e5aaCreateMethod = Create125495ea09f54e4199c3d201ead4e5aaScript));
            ModuleFactories.Add("Krug30342f5710484dd9a2806991ea70eb1e", scriptd26589aa42de4ebe8b7e3efc23b9f9c3CreateMethod ?? (scriptd26589aa42de4ebe8b7e3efc23b9f9c3CreateMethod = Created26589aa42de4ebe8b7e3efc23b9f9c3Script));
            ModuleFactories.Add("Krugd52341c115a048a3a3d4f334d37a795b", script40ec4f42366d4150bc179eabc023e041CreateMethod ?? (script40ec4f42366d4150bc179eabc023e041CreateMethod = Create40ec4f42366d4150bc179eabc023e041Script));
        }

        /// <summary>
        /// Every factory takes no arguments and returns its loader typed as object, so a caller has
        /// to cast the result. The loader shown below implements `IStandartScript`.
        /// </summary>
        private static object Create4011a19eaf7d431c9b62e727598ce224Script()
        {
            // This creates the loader class defined at the end of this file.
            return new Krug7078f0b408044b77a3918dd0ea0e87f9._KrugScriptLoader();
        }

        private static object Createf2c24105cdc341c3b9ae4d834db236bbScript()
        {
            return new Krug52fba20b09dc4c9ab2866d048e5ffc97._KrugScriptLoader();
        }

        private static object Createe2fa133827b24b8f8dc4fcda8a6b3e46Script()
        {
            return new Krug4cb81083a0fb43ea9e2dae0b81201201._KrugScriptLoader();
        }
        
        private static object Createb6e0dfc42a57415089cfa224289a3fc1Script()
        {
            return new Krug3e6459dd28ce426c9e968dfbb3b0ddd7._KrugScriptLoader();
        }
        
        private static object Createa8a0aa68c0e04ea38b985f25e63ab15cScript()
        {
            return new Krug18bb0b1b976d4943ac1a9de22891788f._KrugScriptLoader();
        }
        
        private static object Create18aa8e52ff49429bb84ef17cbbc02065Script()
        {
            return new Krug114b4833e0e54e43b6c08d50e2782744._KrugScriptLoader();
        }
        
        private static object Createc54f9111c206461bb67d5e109f1aae53Script()
        {
            return new Krugb600c8d359a24227adb161a9b9763a0a._KrugScriptLoader();
        }
        
        private static object Create007b2c8e1ac54967bf10bf02d53fa00eScript()
        {
            return new Krug055a1d4caeb84b1b9eb7bd690a1ef73c._KrugScriptLoader();
        }
        
        private static object Createe09844ffcfda4351a34d762cfbd4b4fbScript()
        {
            return new Krug8b6bf17a10b449e1a83c269bf5b7cf97._KrugScriptLoader();
        }
        
        private static object Createc77f0c2aa0d748688dd781fe322631daScript()
        {
            return new Krug34c96440ff114ed598128b70e5da363a._KrugScriptLoader();
        }
        
        private static object Create26023254140c4e7b98bf073897ab5776Script()
        {
            return new Krug1ae7a58296564aba99baeff7d625f066._KrugScriptLoader();
        }

        /// <summary>
        /// This method sits out of sequence compared with the `Add` calls, but that has no effect.
        /// Registration order comes only from the constructor, and the "Dalvelio" entry points
        /// here.
        /// </summary>
        private static object Create4e83e92076ab4cbca56eb27f9c4fd348Script()
        {
            return new Dalvelio._KrugScriptLoader();
        }
        
        private static object Create9b419a1cc58f45f29fe5caa967e02a80Script()
        {
            return new Krug7dcea650d2d54257b4dc008417ddac06._KrugScriptLoader();
        }
        
        private static object Createb35d714de04849c69965800377fc285cScript()
        {
            return new Krug4fe0054ba2c643c2bc237c52ca3f49de._KrugScriptLoader();
        }
        
        private static object Create91a6ebb63d3344f4bc370947af068540Script()
        {
            return new Kruge07e6fa6a34c430190b2cc758d3d92de._KrugScriptLoader();
        }
        
        private static object Create0b754ae262ec42c2918d3cf932880f77Script()
        {
            return new Krug53dcde0d6f0143a78ef0314c39f5a5b8._KrugScriptLoader();
        }
        
        private static object Createadb28ace832647d2bce1478c9596a033Script()
        {
            return new Krug6801a55ea1ef42a0834e5387675400fa._KrugScriptLoader();
        }
        
        private static object Create4cf28f0578ba410587d262144100c534Script()
        {
            return new Krug6ff9c8c3c9824c3aae4776276466b00e._KrugScriptLoader();
        }
        
        private static object Create07c99ddc7c4f4747aeb9e6cd1beb352eScript()
        {
            return new Krug12e570f9ecbc4f818a2dd27247cd3c34._KrugScriptLoader();
        }
        
        private static object Create502afcc1b08b4b35a932c665e64e5e44Script()
        {
            return new Krug19596780d3744c82ab4307b2dee79287._KrugScriptLoader();
        }
        
        private static object Create7f13ad1da4d04f55b769274b40fcf303Script()
        {
            return new Krugf7a01207593844fcbe3827312c7f117d._KrugScriptLoader();
        }
        
        private static object Createc30e1f1c1ce4445b8dec594e70308ebfScript()
        {
            return new Krug1f575fc8b2bf43ddad75612c6afb4756._KrugScriptLoader();
        }
        
        private static object Create2d783fee95f043a59ef325e066e634ccScript()
        {
            return new Krug2da8b9b9cb494d61b8e753dc3b2eb1e2._KrugScriptLoader();
        }
        
        private static object Create63ad16e7b1bd4b2f86138919e365bc7dScript()
        {
            return new Krugeb1996b7236d4e94b20b667cc09fba23._KrugScriptLoader();
        }
        
        private static object Create1a714c02b9084fd2b3db2d7b74761440Script()
        {
            return new Krugeefb4395895146dd88a7f215d34cea4a._KrugScriptLoader();
        }
        
        private static object Create5e88f8dd519f48e0905463e89d15ad36Script()
        {
            return new Krug675ddf8859b84eb3b863bdd380a9f9d0._KrugScriptLoader();
        }
        
        private static object Create23ef2e7f46e84d21825536ba34218618Script()
        {
            return new Krug270e7517acd84b3884eca79e30f3be0b._KrugScriptLoader();
        }
        
        private static object Create7d5680d21e4640bd9538c36316a59a56Script()
        {
            return new Krugc8a2ddeb2fee4847be02d1bbd1addf1d._KrugScriptLoader();
        }
        
        private static object Create9ac1e44e7c5b4c548f02c7f6fb5454d1Script()
        {
            return new Krugfcebee1a6651486a810b56d2537f78ea._KrugScriptLoader();
        }
        
        private static object Create352232bbfe2045a18b84c4360c4aba18Script()
        {
            return new Kruge1aaefa0b9574c239921504c05f51741._KrugScriptLoader();
        }
        
        private static object Create326d34a50f584ae386499fab16895562Script()
        {
            return new Krugda2260a294db42c38ebb006f3cfb40b5._KrugScriptLoader();
        }
        
        private static object Create1fd8c2332b944e6baabba31ffb2172f4Script()
        {
            return new Zalnoro._KrugScriptLoader();
        }
        
        private static object Create7255cfd1938a40759134d072ec8b2855Script()
        {
            return new Lornera._KrugScriptLoader();
        }
        
        private static object Createdba17aa2170e4af78fbda8c11ddb7183Script()
        {
            return new Pelvetec._KrugScriptLoader();
        }
        
        private static object Createa9ea130474cc4ca083b78dcce565f61dScript()
        {
            return new Obvivio._KrugScriptLoader();
        }
        
        private static object Create125495ea09f54e4199c3d201ead4e5aaScript()
        {
            return new Krug8cdb2e053fa14313919159e1dd7d53e3._KrugScriptLoader();
        }
        
        private static object Created26589aa42de4ebe8b7e3efc23b9f9c3Script()
        {
            return new Krug30342f5710484dd9a2806991ea70eb1e._KrugScriptLoader();
        }
        
        private static object Create40ec4f42366d4150bc179eabc023e041Script()
        {
            return new Krugd52341c115a048a3a3d4f334d37a795b._KrugScriptLoader();
        }
    }
}

namespace Krug7078f0b408044b77a3918dd0ea0e87f9
{
    /// <summary>
    /// Loader for one script module. Because it derives from `MarshalByRefObject`, callers in
    /// another application domain reach it through a proxy instead of receiving a copy. Its
    /// lifecycle is `_KrugScriptLoad` once, then `_Stop` once. All bindings and the event
    /// subscription are created in the first call and released in the second.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private Krug.GraphicEngine.Primitives.Rectangle Client;
        private ScriptModule Module;
        /// <summary>
        /// The same proxy instance is used both to subscribe and to unsubscribe, so `-=` in `_Stop`
        /// removes exactly the delegate that `+=` added. It is kept in a field for that reason.
        /// </summary>
        private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
        #line hidden

        #region Script properties section
        /// <summary>
        /// Stays null until `_KrugScriptLoad` binds it. Until then the property below falls back to
        /// a default and ignores writes.
        /// </summary>
        private BoundValue _IsLightPenMode;
        public bool IsLightPenMode
        {
            get
            {
                // When unbound, the getter returns the `AsBoolean` of a new Boolean-typed
                // `AttributeValue`, not a stored value.
                if (_IsLightPenMode == null)
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                return _IsLightPenMode.GetValue().AsBoolean;
            }
            set
            {
                // Writes made before binding, or after a failed lookup that left the field null,
                // are silently dropped.
                if (_IsLightPenMode == null)
                    return;
                _IsLightPenMode.SetValue(new AttributeValue(value));
            }
        }

        private BoundValue _CurrentDrawTime;
        public System.DateTime CurrentDrawTime
        {
            get
            {
                // The unbound fallback is the `AsDateTime` of a new DateTime-typed
                // `AttributeValue`. The reaction handler adds ticks to whatever this returns.
                if (_CurrentDrawTime == null)
                    return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime;
                return _CurrentDrawTime.GetValue().AsDateTime;
            }
            set
            {
                if (_CurrentDrawTime == null)
                    return;
                _CurrentDrawTime.SetValue(new AttributeValue(value));
            }
        }

        private BoundValue _TimeWindowWidth;
        /// <summary>
        /// The property is exposed as object even though its fallback is TimeSpan-typed. The
        /// handler casts the result to `TimeSpan`, and if the bound value holds anything else that
        /// cast throws `InvalidCastException`, which the handler's catch then logs.
        /// </summary>
        public object TimeWindowWidth
        {
            get
            {
                if (_TimeWindowWidth == null)
                    return new AttributeValue(AttributeValue.TypeCode.TimeSpan).AsObject;
                return _TimeWindowWidth.GetValue().AsObject;
            }
            set
            {
                if (_TimeWindowWidth == null)
                    return;
                _TimeWindowWidth.SetValue(new AttributeValue(value));
            }
        }
                #endregion
        
                #region Generated code
                #line hidden
                /// <summary>
                /// The order of steps matters here. The module and the bound values are set before
                /// the handler is subscribed, so the first `ReactionStart` already sees them. User
                /// start code runs last, after all wiring is done. This method must run before
                /// `_Stop`, because `_Stop` relies on the fields set here.
                /// </summary>
                public void _KrugScriptLoad(ScriptModule module)
                {
          
                    Module = module;
                    // This cast throws `InvalidCastException` if the module's client is not a
                    // graphic engine `Rectangle`.
                    Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
                    // Each argument is looked up by a fixed Guid. The cast requires the module's
                    // argument engine to be an `ArgumentEngineWithBoundValues`; otherwise load
                    // fails at this step, before any event is subscribed.
                    _IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
                    _CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
                    _TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
                    // Wraps the handler in an `EventProxy`; the proxy's `OnEvent` is what gets
                    // attached to the reaction's event.
                    _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(OnReactionc6a4aa071a7e47528dea60e67f5be257);
                    // Named event sources are fetched from the client by string. Each cast fails
                    // if the name resolves to an object of another type.
                    _primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
                    Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
                    // From this point, each `ReactionStart` raised by the reaction reaches
                    // `OnReactionc6a4aa071a7e47528dea60e67f5be257` through the proxy.
                    Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;

                    _StartUserCode();
                }

                /// <summary>
                /// Tears the loader down in roughly the reverse order of load. If called before
                /// load, or a second time, `Reactionc6a4aa071a7e47528dea60e67f5be257` is null and
                /// the `-=` throws `NullReferenceException`.
                /// </summary>
                public void _Stop()
                {
                    // User stop code runs while the handler is still attached, so a reaction that
                    // starts during this call can still run the handler.
                    _StopUserCode();
                    Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
                    // Clearing these fields drops the loader's references to the proxy and the
                    // event sources once the handler is detached.
                    _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
                    _primitive = null;
                    Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
                    #line hidden
                }
                #line hidden
                #endregion                
        #line default
        #line hidden
        #line default
        #line hidden
        #region User code
        /// <summary>
        /// Runs on each reaction start. When the light pen flag is set, it pushes the bound draw
        /// time forward by half the window width, using integer tick division. Example: a width of
        /// 10 minutes is 6,000,000,000 ticks, half is 3,000,000,000 ticks, so a draw time of
        /// 12:00:00 becomes 12:05:00. An odd count rounds toward zero (3 ticks gives 1). A negative
        /// width moves the time back. Each call reads and writes through the bound values, so
        /// repeated starts keep advancing the time.
        /// </summary>
        private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, EventArgs e)
        {
            try
            {
                if(IsLightPenMode)
                {
                    // `AddTicks` throws `ArgumentOutOfRangeException` if the result falls outside
                    // the `DateTime` range. As with a failed cast, that exception is caught below,
                    // and in that case the draw time is left unchanged.
                    CurrentDrawTime = CurrentDrawTime.AddTicks(((TimeSpan)TimeWindowWidth).Ticks / 2);
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged as warnings and not rethrown, so whoever raises the
                // reaction event never sees a failure from this handler.
                Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }

        /// <summary>
        /// This is the last step of `_KrugScriptLoad`. Anything thrown inside its try block is
        /// logged at warning level, so load still completes with the event subscription in place.
        /// </summary>
        private void _StartUserCode()
        {
            try{

            }
            catch (Exception exception)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }

        /// <summary>
        /// This is the first step of `_Stop`. Because exceptions here are only logged, the
        /// unsubscribe and field cleanup that follow in `_Stop` always run.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception exception)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }        
    #line hidden
    #endregion
    }
}

/*
 * Maps string keys to parameterless factory delegates, and each delegate builds one
 * _KrugScriptLoader from a matching Krug-prefixed namespace. The static constructor fills the
 * public ModuleFactories dictionary once, before the class is first used. For each of its 35
 * private delegate fields, it creates a delegate bound to the matching Create method if the field
 * is still null. It then stores that delegate under a key equal to the namespace name of the
 * loader the method builds. A caller looks up a key, invokes the delegate and gets a new loader
 * typed as object, which it casts to the interface it drives, such as IStandartScript.
 */
namespace Engine9052c52d1f96416191e3f5e5bc06b486
{
    using System.Collections.Generic;
    using Krug.Tools;
    using Krug.Tools.Scripting;
    
    
    /// <summary>
    /// Static, so one registry is shared by every caller and no instance is needed. The only state
    /// it holds is the dictionary and the cached delegate fields, and no Create method reads or
    /// writes either of them.
    /// </summary>
    public static class ScriptAssembly
    {
        
        /// <summary>
        /// Keyed by the namespace name of a loader, with the delegate that builds that loader as
        /// the value. The field is readonly but the dictionary is not, so any code can add, replace
        /// or remove entries after the static constructor has run. Looking up an unknown key with
        /// the indexer throws KeyNotFoundException, while TryGetValue returns false and leaves the
        /// delegate null.
        /// </summary>
        public static readonly Dictionary<string, CreateAction<object>> ModuleFactories;
        
        /// <summary>
        /// Holds the delegate for CreateRectangle, so the field and the dictionary entry refer to
        /// the same delegate instance. Every field below follows the same pattern, each paired with
        /// one Create method.
        /// </summary>
        private static CreateAction<object> rectangleFactory;
        
        /// <summary>
        /// Delegate for CreateText, whose loader is the only one here that casts its module client
        /// to RtfText.
        /// </summary>
        private static CreateAction<object> textFactory;
        
        private static CreateAction<object> pipeFactory;
        
        private static CreateAction<object> groundFillingFactory;
        
        private static CreateAction<object> arrowFactory;
        
        private static CreateAction<object> fillingFactory;
        
        private static CreateAction<object> elipseFactory;
        
        private static CreateAction<object> polygonFactory;
        
        /// <summary>
        /// From here the fields are numbered 09 to 35 instead of named. Each one caches the
        /// delegate for the Create method with the same number.
        /// </summary>
        private static CreateAction<object> module09Factory;
        
        private static CreateAction<object> module10Factory;
        
        private static CreateAction<object> module11Factory;
        
        private static CreateAction<object> module12Factory;
        
        private static CreateAction<object> module13Factory;
        
        private static CreateAction<object> module14Factory;
        
        private static CreateAction<object> module15Factory;
        
        private static CreateAction<object> module16Factory;
        
        private static CreateAction<object> module17Factory;
        
        private static CreateAction<object> module18Factory;
        
        private static CreateAction<object> module19Factory;
        
        private static CreateAction<object> module20Factory;
        
        private static CreateAction<object> module21Factory;
        
        private static CreateAction<object> module22Factory;
        
        private static CreateAction<object> module23Factory;
        
        private static CreateAction<object> module24Factory;
        
        private static CreateAction<object> module25Factory;
        
        private static CreateAction<object> module26Factory;
        
        private static CreateAction<object> module27Factory;
        
        private static CreateAction<object> module28Factory;
        
        private static CreateAction<object> module29Factory;
        
        private static CreateAction<object> module30Factory;
        
        private static CreateAction<object> module31Factory;
        
        private static CreateAction<object> module32Factory;
        
        private static CreateAction<object> module33Factory;
        
        private static CreateAction<object> module34Factory;
        
        private static CreateAction<object> module35Factory;
        
        /// <summary>
        /// Runs once, before the first access to any static member, so ModuleFactories is fully
        /// populated by the time a caller reads it. If anything here threw, the type would fail to
        /// initialize and every later access to ScriptAssembly would throw
        /// TypeInitializationException. The order of registration does not affect lookups because
        /// the dictionary is keyed by string.
        /// </summary>
        static ScriptAssembly()
        {
            // Must come first because every following step writes into the dictionary; any
            // assignment placed above this line would throw NullReferenceException.
            ScriptAssembly.ModuleFactories = new Dictionary<string, CreateAction<object>>();
            // Inside the static constructor the field still holds its default null, so this branch
            // creates the delegate. The check would only change behaviour if the field already
            // held a delegate, which would then be reused instead of replaced.
            if ((ScriptAssembly.rectangleFactory == null))
            {
                ScriptAssembly.rectangleFactory = new CreateAction<object>(ScriptAssembly.CreateRectangle);
            }
            // Uses the indexer instead of Add, so a repeated key silently overwrites the earlier
            // delegate rather than throwing ArgumentException. The key is the namespace of the
            // loader that CreateRectangle returns.
            ScriptAssembly.ModuleFactories["Krugf2095f89c6494d44a02f8c8a2b545b92"] = ScriptAssembly.rectangleFactory;
            if ((ScriptAssembly.textFactory == null))
            {
                ScriptAssembly.textFactory = new CreateAction<object>(ScriptAssembly.CreateText);
            }
            // The loader behind this key casts its client to RtfText. A module with any other
            // client type therefore fails with InvalidCastException when the loader is loaded, not
            // when it is registered here.
            ScriptAssembly.ModuleFactories["Kruge67aaba92bb94898a78ad8b96b25b90b"] = ScriptAssembly.textFactory;
            if ((ScriptAssembly.pipeFactory == null))
            {
                ScriptAssembly.pipeFactory = new CreateAction<object>(ScriptAssembly.CreatePipe);
            }
            // The loader behind this key expects a StrightLine client, as do the ones registered
            // for the ground filling, arrow, filling, elipse and polygon fields.
            ScriptAssembly.ModuleFactories["Krug952ee222a3b044bbad541fce6e469b3b"] = ScriptAssembly.pipeFactory;
            if ((ScriptAssembly.groundFillingFactory == null))
            {
                ScriptAssembly.groundFillingFactory = new CreateAction<object>(ScriptAssembly.CreateGroundFilling);
            }
            ScriptAssembly.ModuleFactories["Krug8a22ec02d44d488a9eadb8eed20a4a82"] = ScriptAssembly.groundFillingFactory;
            if ((ScriptAssembly.arrowFactory == null))
            {
                ScriptAssembly.arrowFactory = new CreateAction<object>(ScriptAssembly.CreateArrow);
            }
            ScriptAssembly.ModuleFactories["Krug331c142eb37f4e73a36637ed83c9897f"] = ScriptAssembly.arrowFactory;
            if ((ScriptAssembly.fillingFactory == null))
            {
                ScriptAssembly.fillingFactory = new CreateAction<object>(ScriptAssembly.CreateFilling);
            }
            ScriptAssembly.ModuleFactories["Krugb4aa26334b324bf7a9e542ced100352b"] = ScriptAssembly.fillingFactory;
            if ((ScriptAssembly.elipseFactory == null))
            {
                ScriptAssembly.elipseFactory = new CreateAction<object>(ScriptAssembly.CreateElipse);
            }
            ScriptAssembly.ModuleFactories["Krug7ef21b0b3e9548d9819832ea727ca56f"] = ScriptAssembly.elipseFactory;
            if ((ScriptAssembly.polygonFactory == null))
            {
                ScriptAssembly.polygonFactory = new CreateAction<object>(ScriptAssembly.CreatePolygon);
            }
            ScriptAssembly.ModuleFactories["Krug5117e081922e4b28aeed78079b1a7c25"] = ScriptAssembly.polygonFactory;
            // From module09 onward the same two steps repeat for the numbered factories: create
            // the delegate if its field is null, then register it under its loader's namespace
            // name.
            if ((ScriptAssembly.module09Factory == null))
            {
                ScriptAssembly.module09Factory = new CreateAction<object>(ScriptAssembly.CreateModule09);
            }
            ScriptAssembly.ModuleFactories["Krug20fb90f2b60042bcab7b819a53415019"] = ScriptAssembly.module09Factory;
            if ((ScriptAssembly.module10Factory == null))
            {
                ScriptAssembly.module10Factory = new CreateAction<object>(ScriptAssembly.CreateModule10);
            }
            ScriptAssembly.ModuleFactories["Krug7fdbdfbedba444d3a07003156025fe82"] = ScriptAssembly.module10Factory;
            if ((ScriptAssembly.module11Factory == null))
            {
                ScriptAssembly.module11Factory = new CreateAction<object>(ScriptAssembly.CreateModule11);
            }
            ScriptAssembly.ModuleFactories["Krug3dff8a8a8b074ca98490dc37e3345f27"] = ScriptAssembly.module11Factory;
            if ((ScriptAssembly.module12Factory == null))
            {
                ScriptAssembly.module12Factory = new CreateAction<object>(ScriptAssembly.CreateModule12);
            }
            ScriptAssembly.ModuleFactories["Krug93f0a54fae2846769cdac6f7428b72d1"] = ScriptAssembly.module12Factory;
            if ((ScriptAssembly.module13Factory == null))
            {
                ScriptAssembly.module13Factory = new CreateAction<object>(ScriptAssembly.CreateModule13);
            }
            ScriptAssembly.ModuleFactories["Krug8163ae8aac5b4a9e8be8bf81ab63d792"] = ScriptAssembly.module13Factory;
            if ((ScriptAssembly.module14Factory == null))
            {
                ScriptAssembly.module14Factory = new CreateAction<object>(ScriptAssembly.CreateModule14);
            }
            ScriptAssembly.ModuleFactories["Krug4647b3bdd9274b089b9352cb2d991e61"] = ScriptAssembly.module14Factory;
            if ((ScriptAssembly.module15Factory == null))
            {
                ScriptAssembly.module15Factory = new CreateAction<object>(ScriptAssembly.CreateModule15);
            }
            ScriptAssembly.ModuleFactories["Krug9b77fb5801ce4e3caee510fb8bee5273"] = ScriptAssembly.module15Factory;
            if ((ScriptAssembly.module16Factory == null))
            {
                ScriptAssembly.module16Factory = new CreateAction<object>(ScriptAssembly.CreateModule16);
            }
            ScriptAssembly.ModuleFactories["Krug5f174945425b47558c552a0c4d437b5d"] = ScriptAssembly.module16Factory;
            if ((ScriptAssembly.module17Factory == null))
            {
                ScriptAssembly.module17Factory = new CreateAction<object>(ScriptAssembly.CreateModule17);
            }
            ScriptAssembly.ModuleFactories["Krug46e66a65c9094047be08251c8af718ba"] = ScriptAssembly.module17Factory;
            if ((ScriptAssembly.module18Factory == null))
            {
                ScriptAssembly.module18Factory = new CreateAction<object>(ScriptAssembly.CreateModule18);
            }
            ScriptAssembly.ModuleFactories["Krug56cdc5fabcee4b628dc9f4de093969dd"] = ScriptAssembly.module18Factory;
            if ((ScriptAssembly.module19Factory == null))
            {
                ScriptAssembly.module19Factory = new CreateAction<object>(ScriptAssembly.CreateModule19);
            }
            ScriptAssembly.ModuleFactories["Krug03a9dfc6aaf6409ea56a7ddcb5c2b88b"] = ScriptAssembly.module19Factory;
            if ((ScriptAssembly.module20Factory == null))
            {
                ScriptAssembly.module20Factory = new CreateAction<object>(ScriptAssembly.CreateModule20);
            }
            // Keys are case-sensitive strings under the default comparer, so a lookup must match
            // the lowercase hex exactly as written.
            ScriptAssembly.ModuleFactories["Kruga9e96a35e7eb49d884544f1b64993f02"] = ScriptAssembly.module20Factory;
            if ((ScriptAssembly.module21Factory == null))
            {
                ScriptAssembly.module21Factory = new CreateAction<object>(ScriptAssembly.CreateModule21);
            }
            ScriptAssembly.ModuleFactories["Kruga8b5c4cbdeb54fbdb50f7b40c4d0efd1"] = ScriptAssembly.module21Factory;
            if ((ScriptAssembly.module22Factory == null))
            {
                ScriptAssembly.module22Factory = new CreateAction<object>(ScriptAssembly.CreateModule22);
            }
            ScriptAssembly.ModuleFactories["Krug8e0c147a63df444690539d908b06232a"] = ScriptAssembly.module22Factory;
            if ((ScriptAssembly.module23Factory == null))
            {
                ScriptAssembly.module23Factory = new CreateAction<object>(ScriptAssembly.CreateModule23);
            }
            ScriptAssembly.ModuleFactories["Krug48ff66cb95634b469da2831a00c9b376"] = ScriptAssembly.module23Factory;
            if ((ScriptAssembly.module24Factory == null))
            {
                ScriptAssembly.module24Factory = new CreateAction<object>(ScriptAssembly.CreateModule24);
            }
            ScriptAssembly.ModuleFactories["Kruge701c587d9bb447f8e291d89cb07a8a4"] = ScriptAssembly.module24Factory;
            if ((ScriptAssembly.module25Factory == null))
            {
                ScriptAssembly.module25Factory = new CreateAction<object>(ScriptAssembly.CreateModule25);
            }
            ScriptAssembly.ModuleFactories["Krug1c9128cbe0ee4eb2a98a97a7dc8942b1"] = ScriptAssembly.module25Factory;
            if ((ScriptAssembly.module26Factory == null))
            {
                ScriptAssembly.module26Factory = new CreateAction<object>(ScriptAssembly.CreateModule26);
            }
            ScriptAssembly.ModuleFactories["Krug9b61102a74894a7595c192bef6826eca"] = ScriptAssembly.module26Factory;
            if ((ScriptAssembly.module27Factory == null))
            {
                ScriptAssembly.module27Factory = new CreateAction<object>(ScriptAssembly.CreateModule27);
            }
            ScriptAssembly.ModuleFactories["Krug1b4548ee2c87446d9b89799ebbd01165"] = ScriptAssembly.module27Factory;
            if ((ScriptAssembly.module28Factory == null))
            {
                ScriptAssembly.module28Factory = new CreateAction<object>(ScriptAssembly.CreateModule28);
            }
            ScriptAssembly.ModuleFactories["Krugf62900cd7c41423b8f8182ca07e7ce30"] = ScriptAssembly.module28Factory;
            if ((ScriptAssembly.module29Factory == null))
            {
                ScriptAssembly.module29Factory = new CreateAction<object>(ScriptAssembly.CreateModule29);
            }
            ScriptAssembly.ModuleFactories["Krugc1cfd0234d95411c8b383c67184e21f6"] = ScriptAssembly.module29Factory;
            if ((ScriptAssembly.module30Factory == null))
            {
                ScriptAssembly.module30Factory = new CreateAction<object>(ScriptAssembly.CreateModule30);
            }
            ScriptAssembly.ModuleFactories["Krug79f190ae4894433f871236db8382ee13"] = ScriptAssembly.module30Factory;
            if ((ScriptAssembly.module31Factory == null))
            {
                ScriptAssembly.module31Factory = new CreateAction<object>(ScriptAssembly.CreateModule31);
            }
            ScriptAssembly.ModuleFactories["Krug101c4b782ed7405d8f89ef6bf011d79b"] = ScriptAssembly.module31Factory;
            if ((ScriptAssembly.module32Factory == null))
            {
                ScriptAssembly.module32Factory = new CreateAction<object>(ScriptAssembly.CreateModule32);
            }
            ScriptAssembly.ModuleFactories["Krug39e3f15737564a33b2e6bb32c24ec160"] = ScriptAssembly.module32Factory;
            if ((ScriptAssembly.module33Factory == null))
            {
                ScriptAssembly.module33Factory = new CreateAction<object>(ScriptAssembly.CreateModule33);
            }
            ScriptAssembly.ModuleFactories["Krug4c94faec2d27468692b35f229f52f632"] = ScriptAssembly.module33Factory;
            if ((ScriptAssembly.module34Factory == null))
            {
                ScriptAssembly.module34Factory = new CreateAction<object>(ScriptAssembly.CreateModule34);
            }
            ScriptAssembly.ModuleFactories["Krug0f2fdb15e7044eba85fbb0c5785bf604"] = ScriptAssembly.module34Factory;
            if ((ScriptAssembly.module35Factory == null))
            {
                ScriptAssembly.module35Factory = new CreateAction<object>(ScriptAssembly.CreateModule35);
            }
            // Last of the 35 registrations. Because no key repeats, the dictionary now holds
            // exactly one entry per delegate field.
            ScriptAssembly.ModuleFactories["Krug00d00b64d858457291608f60c9edd702"] = ScriptAssembly.module35Factory;
        }
        
        /// <summary>
        /// Allocates a new loader on every call, so two invocations of the same delegate never
        /// share a loader or its stored module. The result is typed as object, and this loader
        /// casts its module client to Rectangle when loaded.
        /// </summary>
        private static object CreateRectangle()
        {
            return new Krugf2095f89c6494d44a02f8c8a2b545b92._KrugScriptLoader();
        }
        
        /// <summary>
        /// Builds the loader that binds to an RtfText client. Its _KrugScriptLoad casts both
        /// module.Client and the "_primitive" event source to that type.
        /// </summary>
        private static object CreateText()
        {
            return new Kruge67aaba92bb94898a78ad8b96b25b90b._KrugScriptLoader();
        }
        
        /// <summary>
        /// Builds a loader that casts its client to StrightLine. CreateGroundFilling, CreateArrow,
        /// CreateFilling, CreateElipse and CreatePolygon return loaders with the same cast.
        /// </summary>
        private static object CreatePipe()
        {
            return new Krug952ee222a3b044bbad541fce6e469b3b._KrugScriptLoader();
        }
        
        private static object CreateGroundFilling()
        {
            return new Krug8a22ec02d44d488a9eadb8eed20a4a82._KrugScriptLoader();
        }
        
        private static object CreateArrow()
        {
            return new Krug331c142eb37f4e73a36637ed83c9897f._KrugScriptLoader();
        }
        
        private static object CreateFilling()
        {
            return new Krugb4aa26334b324bf7a9e542ced100352b._KrugScriptLoader();
        }
        
        private static object CreateElipse()
        {
            return new Krug7ef21b0b3e9548d9819832ea727ca56f._KrugScriptLoader();
        }
        
        private static object CreatePolygon()
        {
            return new Krug5117e081922e4b28aeed78079b1a7c25._KrugScriptLoader();
        }
        
        /// <summary>
        /// The numbered Create methods have the same shape as the named ones: no arguments, one
        /// allocation and no shared state. This means each can be invoked any number of times and
        /// from any caller.
        /// </summary>
        private static object CreateModule09()
        {
            return new Krug20fb90f2b60042bcab7b819a53415019._KrugScriptLoader();
        }
        
        private static object CreateModule10()
        {
            return new Krug7fdbdfbedba444d3a07003156025fe82._KrugScriptLoader();
        }
        
        private static object CreateModule11()
        {
            return new Krug3dff8a8a8b074ca98490dc37e3345f27._KrugScriptLoader();
        }
        
        private static object CreateModule12()
        {
            return new Krug93f0a54fae2846769cdac6f7428b72d1._KrugScriptLoader();
        }
        
        private static object CreateModule13()
        {
            return new Krug8163ae8aac5b4a9e8be8bf81ab63d792._KrugScriptLoader();
        }
        
        private static object CreateModule14()
        {
            return new Krug4647b3bdd9274b089b9352cb2d991e61._KrugScriptLoader();
        }
        
        private static object CreateModule15()
        {
            return new Krug9b77fb5801ce4e3caee510fb8bee5273._KrugScriptLoader();
        }
        
        private static object CreateModule16()
        {
            return new Krug5f174945425b47558c552a0c4d437b5d._KrugScriptLoader();
        }
        
        private static object CreateModule17()
        {
            return new Krug46e66a65c9094047be08251c8af718ba._KrugScriptLoader();
        }
        
        private static object CreateModule18()
        {
            return new Krug56cdc5fabcee4b628dc9f4de093969dd._KrugScriptLoader();
        }
        
        private static object CreateModule19()
        {
            return new Krug03a9dfc6aaf6409ea56a7ddcb5c2b88b._KrugScriptLoader();
        }
        
        private static object CreateModule20()
        {
            return new Kruga9e96a35e7eb49d884544f1b64993f02._KrugScriptLoader();
        }
        
        private static object CreateModule21()
        {
            return new Kruga8b5c4cbdeb54fbdb50f7b40c4d0efd1._KrugScriptLoader();
        }
        
        private static object CreateModule22()
        {
            return new Krug8e0c147a63df444690539d908b06232a._KrugScriptLoader();
        }
        
        private static object CreateModule23()
        {
            return new Krug48ff66cb95634b469da2831a00c9b376._KrugScriptLoader();
        }
        
        private static object CreateModule24()
        {
            return new Kruge701c587d9bb447f8e291d89cb07a8a4._KrugScriptLoader();
        }
        
        private static object CreateModule25()
        {
            return new Krug1c9128cbe0ee4eb2a98a97a7dc8942b1._KrugScriptLoader();
        }
        
        private static object CreateModule26()
        {
            return new Krug9b61102a74894a7595c192bef6826eca._KrugScriptLoader();
        }
        
        private static object CreateModule27()
        {
            return new Krug1b4548ee2c87446d9b89799ebbd01165._KrugScriptLoader();
        }
        
        private static object CreateModule28()
        {
            return new Krugf62900cd7c41423b8f8182ca07e7ce30._KrugScriptLoader();
        }
        
        private static object CreateModule29()
        {
            return new Krugc1cfd0234d95411c8b383c67184e21f6._KrugScriptLoader();
        }
        
        private static object CreateModule30()
        {
            return new Krug79f190ae4894433f871236db8382ee13._KrugScriptLoader();
        }
        
        private static object CreateModule31()
        {
            return new Krug101c4b782ed7405d8f89ef6bf011d79b._KrugScriptLoader();
        }
        
        private static object CreateModule32()
        {
            return new Krug39e3f15737564a33b2e6bb32c24ec160._KrugScriptLoader();
        }
        
        private static object CreateModule33()
        {
            return new Krug4c94faec2d27468692b35f229f52f632._KrugScriptLoader();
        }
        
        private static object CreateModule34()
        {
            return new Krug0f2fdb15e7044eba85fbb0c5785bf604._KrugScriptLoader();
        }
        
        /// <summary>
        /// Target of module35Factory, the last delegate registered by the static constructor.
        /// </summary>
        private static object CreateModule35()
        {
            return new Krug00d00b64d858457291608f60c9edd702._KrugScriptLoader();
        }
    }
}

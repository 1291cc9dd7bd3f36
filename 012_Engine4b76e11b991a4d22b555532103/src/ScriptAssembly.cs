/*
 * Registers factories that create script loaders and defines loader classes that attach behaviour
 * to graphic primitives. Each factory is stored under a string key and creates a new loader
 * instance each time it is invoked. A loader is first given a ScriptModule through
 * _KrugScriptLoad, which caches the module's client primitive, resolves named event sources and
 * bound arguments, subscribes handlers through EventProxy objects, and finally runs
 * _StartUserCode. _Stop runs _StopUserCode, unsubscribes the same proxies and drops the
 * references. _Stop needs a prior _KrugScriptLoad, because it dereferences the fields that loading
 * fills.
 */
using System;
using System.Collections.Generic;

namespace Engine4b76e11b991a4d22b55553210383cca7
{
    /// <summary>
    /// Holds only the key-to-factory table. Its static constructor runs once, before the first
    /// access to ModuleFactories, so every lookup sees the complete table.
    /// </summary>
    public static class ScriptAssembly
    {
        /// <summary>
        /// Maps a module key to a parameterless factory. Looking up a key and invoking the factory
        /// gives a fresh loader, typed as object, that the caller must cast. An unknown key makes
        /// the indexer throw KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public static readonly Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories = new Dictionary<string, Krug.Tools.CreateAction<object>>();

        /// <summary>
        /// Fills the table with Dictionary.Add, which throws ArgumentException on a duplicate key.
        /// Such an exception would surface as a TypeInitializationException, and the type would
        /// then be unusable for the rest of the AppDomain.
        /// </summary>
        static ScriptAssembly()
        {
            // Each lambda calls new on every invocation, so loaders are never shared between
            // callers.
            ModuleFactories.Add("Krugc509c69e240f4a9a86a40919f11c0d69", () => { return new Krugc509c69e240f4a9a86a40919f11c0d69._KrugScriptLoader(); });
            ModuleFactories.Add("Kruge7aef3290d0c435398c5dbdc7d38ff9f", () => { return new Kruge7aef3290d0c435398c5dbdc7d38ff9f._KrugScriptLoader(); });
            ModuleFactories.Add("Krugc1166b705b9a4085895d7f8418596f71", () => { return new Krugc1166b705b9a4085895d7f8418596f71._KrugScriptLoader(); });
            ModuleFactories.Add("Krugc7fba25dd2184d79a6c063fbefc99562", () => { return new Krugc7fba25dd2184d79a6c063fbefc99562._KrugScriptLoader(); });
            ModuleFactories.Add("Krug5aeb2e0ba012440cb33ff9af28e6f4d3", () => { return new Krug5aeb2e0ba012440cb33ff9af28e6f4d3._KrugScriptLoader(); });
            ModuleFactories.Add("Krug54398b6e561b4554964a3baefa66c9da", () => { return new Krug54398b6e561b4554964a3baefa66c9da._KrugScriptLoader(); });
            ModuleFactories.Add("Krug904a6d02667f4d83a4c7c7e944a290d9", () => { return new Krug904a6d02667f4d83a4c7c7e944a290d9._KrugScriptLoader(); });
        }
    }
}
namespace Krugc509c69e240f4a9a86a40919f11c0d69
{
    /// <summary>
    /// Loader for a Rectangle client that subscribes to no events and only keeps the "_primitive"
    /// event source. Deriving from MarshalByRefObject lets the instance be used by reference across
    /// AppDomain boundaries.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// Set by _KrugScriptLoad and still held after _Stop, so the loader keeps a reference to
        /// the primitive until the loader itself is released.
        /// </summary>
        private Krug.GraphicEngine.Primitives.Rectangle Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
        /// <summary>
        /// Steps run in order: keep the module, cast its client, resolve event sources, then run
        /// user start code. A client that is not a Rectangle throws InvalidCastException before any
        /// later step runs.
        /// </summary>
        public void _KrugScriptLoad(global::Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = ((global::Krug.GraphicEngine.Primitives.Rectangle)(module.Client));
            // The lookup is by exact name. A direct cast of a null result gives null rather than
            // throwing, but a result of the wrong type throws.
            _primitive = ((global::Krug.GraphicEngine.Primitives.Rectangle)(Module.Client.GetEventSourceInstance("_primitive")));
            // Runs last, after every field is assigned, so start code can rely on all of them.
            _StartUserCode();
        }
        /// <summary>
        /// Runs user stop code before clearing references, so that code can still reach _primitive.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            this._primitive = null;
        }
        /// <summary>
        /// Any exception thrown inside the try block is logged as a warning rather than propagated,
        /// so a failure here does not abort _KrugScriptLoad.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        /// Mirrors _StartUserCode, so an exception here is logged and _Stop still clears its
        /// references.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}
namespace Kruge7aef3290d0c435398c5dbdc7d38ff9f
{
    /// <summary>
    /// Loader for a Rectangle client. It recolours the rectangle from the boolean argument Тренд
    /// whenever Transformation_LineColor fires, and opens a presentation in a window when either of
    /// two reactions starts.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.GraphicEngine.Primitives.Rectangle Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// Each proxy is kept in a field so that _Stop can build a matching delegate on the same
        /// proxy instance. Without that, the -= calls would not detach the handlers.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationLineColor_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiond3f49bb519684dfa85fb298254625601_Proxy;
        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction267d74ef4fce4d7891a1462c75667b5c;
        private Krug.GraphicEngine.Transformation Transformation_LineColor;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiond3f49bb519684dfa85fb298254625601;
        /// <summary>
        /// The bound argument behind Тренд. It stays null until _KrugScriptLoad, and it is null if
        /// GetBoundValue returned null.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Тренд;
        /// <summary>
        /// Reads and writes go through the bound value, so the argument engine, not this object,
        /// holds the current state.
        /// </summary>
        public bool Тренд
        {
            get
            {
                // When nothing is bound, the getter returns the AsBoolean of a freshly made
                // Boolean-typed AttributeValue, so it does not throw before loading.
                return (_Тренд == null) ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean : _Тренд.GetValue().AsBoolean;
            }
            set
            {
                // When nothing is bound, the write is silently ignored and no exception is raised.
                if (_Тренд != null)
                    _Тренд.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public void _KrugScriptLoad(global::Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = ((global::Krug.GraphicEngine.Primitives.Rectangle)(module.Client));
            // Casts ArgumentEngine to ArgumentEngineWithBoundValues, which throws
            // InvalidCastException if the engine is of another type. The value is then looked up
            // by a fixed Guid.
            _Тренд = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("557ed434-d084-4cbe-97ba-803ad2ffc6cc"));
            // Proxies are created before the event sources are resolved, so every subscription
            // below has a non-null target.
            _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnReaction267d74ef4fce4d7891a1462c75667b5c));
            _OnOnTransformationLineColor_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnOnTransformationLineColor));
            _OnReactiond3f49bb519684dfa85fb298254625601_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnReactiond3f49bb519684dfa85fb298254625601));
            // Each name must match an event source on the client. A missing source leaves its
            // field null, and the matching += below then throws NullReferenceException.
            _primitive = ((global::Krug.GraphicEngine.Primitives.Rectangle)(Module.Client.GetEventSourceInstance("_primitive")));
            Reaction267d74ef4fce4d7891a1462c75667b5c = ((global::Krug.GraphicEngine.Algorithms.Reactions.Reaction)(Module.Client.GetEventSourceInstance("Reaction267d74ef4fce4d7891a1462c75667b5c")));
            Transformation_LineColor = ((global::Krug.GraphicEngine.Transformation)(Module.Client.GetEventSourceInstance("Transformation_LineColor")));
            Reactiond3f49bb519684dfa85fb298254625601 = ((global::Krug.GraphicEngine.Algorithms.Reactions.Reaction)(Module.Client.GetEventSourceInstance("Reactiond3f49bb519684dfa85fb298254625601")));
            // Subscribing the proxy's OnEvent rather than the private handler routes every event
            // through the EventProxy wrapper.
            Reaction267d74ef4fce4d7891a1462c75667b5c.ReactionStart += new EventHandler(_OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy.OnEvent);
            Transformation_LineColor.OnTransformation += new EventHandler(_OnOnTransformationLineColor_Proxy.OnEvent);
            Reactiond3f49bb519684dfa85fb298254625601.ReactionStart += new EventHandler(_OnReactiond3f49bb519684dfa85fb298254625601_Proxy.OnEvent);
            // Start code runs only after all three subscriptions are in place.
            _StartUserCode();
        }
        /// <summary>
        /// The order is user stop code, then unsubscribe, then clear the fields.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            // These -= calls must come before the proxies are nulled, because each one reads
            // proxy.OnEvent and would throw on a null proxy.
            Reaction267d74ef4fce4d7891a1462c75667b5c.ReactionStart -= new EventHandler(_OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy.OnEvent);
            Transformation_LineColor.OnTransformation -= new EventHandler(_OnOnTransformationLineColor_Proxy.OnEvent);
            Reactiond3f49bb519684dfa85fb298254625601.ReactionStart -= new EventHandler(_OnReactiond3f49bb519684dfa85fb298254625601_Proxy.OnEvent);
            _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy = null;
            _OnOnTransformationLineColor_Proxy = null;
            _OnReactiond3f49bb519684dfa85fb298254625601_Proxy = null;
            // Client and Module are not cleared and keep their references after stopping.
            this._primitive = null;
            this.Reaction267d74ef4fce4d7891a1462c75667b5c = null;
            this.Transformation_LineColor = null;
            this.Reactiond3f49bb519684dfa85fb298254625601 = null;
        }
        /// <summary>
        /// Runs on ReactionStart of the first reaction. It rebuilds a PresentationLocator from an
        /// embedded Base64 string on every event, then asks AlgorithmCrossing to open it with
        /// OpenInWindow.
        /// </summary>
        private void OnReaction267d74ef4fce4d7891a1462c75667b5c(object sender, EventArgs e)
        {
            try
            {
                Krug.ObjectModel.Binding.PresentationLocator locator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMTgyLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAAn0J/QtdC90LfQsC7Qn9Cw0YDQsNC80LXRgtGAW9Ci0YDQtdC90LRdBgQAAAAK0KLRgNC10L3QtAkFAAAABQUAAAAuS3J1Zy5PYmplY3RNb2RlbC5CaW5kaW5nLk9iamVjdFRyZWVOb2RlTG9jYXRvcgYAAAAIUGF0aFR5cGUISGludFBhdGgNUHJvamVjdEl0ZW1JZAZUcmVlSWQKVHJlZU5vZGVJZAxSZWxhdGl2ZVBhdGgAAQMDAwEIC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkAgAAAAEAAAAGBgAAABvQn9C10L3Qt9CwLtCf0LDRgNCw0LzQtdGC0YAE+f///wtTeXN0ZW0uR3VpZAsAAAACX2ECX2ICX2MCX2QCX2UCX2YCX2cCX2gCX2kCX2oCX2sAAAAAAAAAAAAAAAgHBwICAgICAgICAAAAAAAAAAAAAAAAAAAAAAH4////+f///wAAAAAAAAAAAAAAAAAAAAAB9/////n///8AAAAAAAAAAAAAAAAAAAAABgoAAAAACwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
                // The window is requested at point (200, 200) with size 800 by 600. The triggering
                // EventArgs is passed through, and empty Guids are given for the three Guid
                // parameters.
                Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.OpenInWindow, Guid.Empty, Guid.Empty, Guid.Empty, locator, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        /// Runs on each OnTransformation of Transformation_LineColor. Both branches set both
        /// LineColor and FillBrush, so the result never depends on the previous colours.
        /// </summary>
        private void OnOnTransformationLineColor(object sender, EventArgs e)
        {
            try
            {
                // Reads Тренд through the bound value on every event. An unbound argument takes
                // the default Boolean fallback from the getter.
                if (Тренд)
                {
                    this.Client.LineColor = System.Drawing.Color.Orange;
                    // FromArgb(255, 255, 224, 192) gives alpha 255 (opaque), red 255, green 224,
                    // blue 192, painted as a solid brush.
                    this.Client.FillBrush = Krug.Tools.Colors.BrushX.CreateSolid(System.Drawing.Color.FromArgb(255, 255, 224, 192));
                }
                else
                {
                    this.Client.LineColor = System.Drawing.Color.Black;
                    this.Client.FillBrush = Krug.Tools.Colors.BrushX.CreateSolid(System.Drawing.Color.White);
                }
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        /// Works like the first reaction handler but uses a different embedded locator. It also
        /// passes true for the fourth boolean and a non-empty string where the first handler passes
        /// false and an empty string.
        /// </summary>
        private void OnReactiond3f49bb519684dfa85fb298254625601(object sender, EventArgs e)
        {
            try
            {
                Krug.ObjectModel.Binding.PresentationLocator locator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjI4LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACrAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQVvQndCw0YHRgtGA0L7QudC60LAg0LPRgNCw0L3QuNGGX9GC0LDQsdC7XQYEAAAAKNCd0LDRgdGC0YDQvtC50LrQsCDQs9GA0LDQvdC40YZf0YLQsNCx0LsJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAACBAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAAALAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
                // Uses the same position, 200 by 200, and size, 800 by 600, as the other reaction
                // handler.
                Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.OpenInWindow, Guid.Empty, Guid.Empty, Guid.Empty, locator, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, true, "Настройка границ", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        /// Any exception thrown in the try block is logged as a warning, so loading still
        /// completes.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        /// An exception here is logged, and _Stop still goes on to unsubscribe.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}
namespace Krugc1166b705b9a4085895d7f8418596f71
{
    /// <summary>
    /// Loader for an RtfText client. On each OnTransformation of Transformation_Text, it rebuilds
    /// the text from the Name and MeasureUnit arguments.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.GraphicEngine.Primitives.RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
        private Krug.GraphicEngine.Transformation Transformation_Text;
        /// <summary>
        /// _Name and _MeasureUnit are resolved separately by Guid, and either may remain null. The
        /// matching property then falls back to a default String-typed value.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Name;
        private Krug.Tools.Binding.BoundValue _MeasureUnit;
        /// <summary>
        /// Writes pass through to the bound value and are ignored when it is null.
        /// </summary>
        public string Name
        {
            get
            {
                return (_Name == null) ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString;
            }
            set
            {
                if (_Name != null)
                    _Name.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public string MeasureUnit
        {
            get
            {
                return (_MeasureUnit == null) ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString : _MeasureUnit.GetValue().AsString;
            }
            set
            {
                if (_MeasureUnit != null)
                    _MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        /// <summary>
        /// The client must be an RtfText, or the cast throws before any argument or event is wired.
        /// </summary>
        public void _KrugScriptLoad(global::Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = ((global::Krug.GraphicEngine.Primitives.RtfText)(module.Client));
            // Both lookups cast ArgumentEngine to the same type, so a mismatched engine fails on
            // the first of them.
            _Name = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("9c5b2c5d-4b41-4082-8d16-d5e12a63f7da"));
            _MeasureUnit = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("0d615699-acc4-4924-8216-b75f01a86d34"));
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnOnTransformationText));
            _primitive = ((global::Krug.GraphicEngine.Primitives.RtfText)(Module.Client.GetEventSourceInstance("_primitive")));
            Transformation_Text = ((global::Krug.GraphicEngine.Transformation)(Module.Client.GetEventSourceInstance("Transformation_Text")));
            // This is the only subscription in this loader. _Stop removes it through the same
            // stored proxy.
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            _StartUserCode();
        }
        /// <summary>
        /// Unsubscribes before nulling the proxy, because the -= call dereferences it.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            this._primitive = null;
            this.Transformation_Text = null;
        }
        /// <summary>
        /// Properties are read anew on each event, so the text follows changes to the bound values.
        /// </summary>
        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
                // Formats as "name, unit". For example, Name "Pressure" and MeasureUnit "bar" give
                // "Pressure, bar". A null argument is formatted as an empty string.
                this.Client.Text = String.Format("{0}, {1}", Name, MeasureUnit);
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}
namespace Krugc7fba25dd2184d79a6c063fbefc99562
{
    /// <summary>
    /// Loader for a Rectangle client with the same shape as the first loader. It resolves only
    /// "_primitive" and wires no handlers.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.GraphicEngine.Primitives.Rectangle Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
        /// <summary>
        /// A Client that is not a Rectangle throws at the cast, and _StartUserCode is then never
        /// reached.
        /// </summary>
        public void _KrugScriptLoad(global::Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = ((global::Krug.GraphicEngine.Primitives.Rectangle)(module.Client));
            _primitive = ((global::Krug.GraphicEngine.Primitives.Rectangle)(Module.Client.GetEventSourceInstance("_primitive")));
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            this._primitive = null;
        }
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}

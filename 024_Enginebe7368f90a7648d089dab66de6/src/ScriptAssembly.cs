/*
 * Registers factories for script loader objects and defines the loaders that attach behaviour to
 * graphic primitives. A host looks up a factory by key, creates a loader, and calls
 * _KrugScriptLoad with a ScriptModule. Each loader then takes its Client primitive from the
 * module, resolves named event sources and bound arguments, subscribes handlers through EventProxy
 * objects, and runs its start hook. _Stop reverses this: it runs the stop hook, removes the
 * subscriptions and clears the references. Handlers and hooks log any exception as a warning
 * instead of letting it reach the engine.
 */
using System;
using System.Collections.Generic;
using Krug.Tools;
using Krug.Tools.Scripting;

namespace Enginebe7368f90a7648d089dab66de6aca98a
{
    /// <summary>
    /// Static registry the host uses to turn a module key into a fresh loader instance.
    /// </summary>
    public static class ScriptAssembly
    {
        /// <summary>
        /// Each key is a namespace name, and its lambda builds that namespace's _KrugScriptLoader,
        /// so every call returns a new, unloaded instance. The field is readonly but the dictionary
        /// itself can still be changed. A duplicate key in this initializer makes Add throw, which
        /// surfaces as a TypeInitializationException the first time ScriptAssembly is touched.
        /// </summary>
        public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>
        {
			{ "Kruge60a3accc16c4747a7336fe1e18e8504", () => new Kruge60a3accc16c4747a7336fe1e18e8504._KrugScriptLoader() },
			{ "Krug85226d660783484c8cd8da857620e78a", () => new Krug85226d660783484c8cd8da857620e78a._KrugScriptLoader() },
			{ "Krugb321ed6b03634af3947975a3a90c13af", () => new Krugb321ed6b03634af3947975a3a90c13af._KrugScriptLoader() },
			{ "Krug29bae398ca504628bdbba344baefd1c6", () => new Krug29bae398ca504628bdbba344baefd1c6._KrugScriptLoader() },
			{ "Krug8cf9cdebf4344af18c17e091f5cab430", () => new Krug8cf9cdebf4344af18c17e091f5cab430._KrugScriptLoader() },
			{ "Krug27bb13a21a90459da2bd79fd62863fd9", () => new Krug27bb13a21a90459da2bd79fd62863fd9._KrugScriptLoader() },
			{ "Krug85b46832e4b94d948bda0fab2b2e9944", () => new Krug85b46832e4b94d948bda0fab2b2e9944._KrugScriptLoader() },
        };
    }
}

namespace Kruge60a3accc16c4747a7336fe1e18e8504
{
    /// <summary>
    /// Loader for a Rectangle primitive that has no event handlers; it only keeps references
    /// between load and stop. Deriving from MarshalByRefObject lets the host call it by reference
    /// across an application domain boundary.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private          Krug.GraphicEngine.Primitives.Rectangle _primitive;
        private          Krug.GraphicEngine.Primitives.Rectangle Client;
        private          Krug.Tools.Scripting.ScriptModule Module;

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            // A hard cast, so a client of any other type throws InvalidCastException straight to
            // the caller, because load has no try block.
            Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
            // Looks up the named event source on the client; the cast fails the same way if that
            // source is not a Rectangle.
            _primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
            // Runs last, so the start hook can rely on every field already being set.
            _StartUserCode();
        }

        public void _Stop()
        {
            // The stop hook runs before any reference is cleared, so it can still use them.
            _StopUserCode();
            _primitive = null;
        }
        /// <summary>
        /// Any exception raised here is logged at Warning level with event id 0 and swallowed, so a
        /// failure does not abort loading.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
        /// <summary>
        /// Same logging as the start hook; a failure here does not stop _Stop from clearing
        /// references.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
    }
}

namespace Krug85226d660783484c8cd8da857620e78a
{
    /// <summary>
    /// Loader for a Rectangle that reacts to two reactions and one transformation, and reads a
    /// bound boolean argument.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private          Krug.GraphicEngine.Primitives.Rectangle Client;
        private          Krug.Tools.Scripting.ScriptModule Module;
        private          Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy;
        private          Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationLineColor_Proxy;
        private          Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiond3f49bb519684dfa85fb298254625601_Proxy;
        private          Krug.GraphicEngine.Primitives.Rectangle _primitive;
        private          Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction267d74ef4fce4d7891a1462c75667b5c;
        private          Krug.GraphicEngine.Transformation Transformation_LineColor;
        private          Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiond3f49bb519684dfa85fb298254625601;
        /// <summary>
        /// Bound argument resolved at load; null when the argument engine returned nothing for the
        /// GUID.
        /// </summary>
        private          Krug.Tools.Binding.BoundValue _Тренд;
        /// <summary>
        /// When the argument is unbound, get returns the AsBoolean of a fresh bool-typed
        /// AttributeValue, and set does nothing; otherwise both go through the bound value.
        /// </summary>
        public bool Тренд
        {
            get
            {
                if (this._Тренд == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.@bool).AsBoolean; else return _Тренд.GetValue().AsBoolean;
            }
            set
            {
                if (this._Тренд != null) _Тренд.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
            // The argument engine must be an ArgumentEngineWithBoundValues, or the cast throws and
            // load stops before any subscription is made.
            _Тренд =(Krug.Tools.Binding.BoundValue)((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).
			GetBoundValue(new Guid("557ed434-d084-4cbe-97ba-803ad2ffc6cc"));
            // Proxies are stored in fields so that _Stop can remove the very delegate that was
            // added here.
            _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction267d74ef4fce4d7891a1462c75667b5c);
            _OnOnTransformationLineColor_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationLineColor);
            _OnReactiond3f49bb519684dfa85fb298254625601_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactiond3f49bb519684dfa85fb298254625601);
            _primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
            Reaction267d74ef4fce4d7891a1462c75667b5c = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction267d74ef4fce4d7891a1462c75667b5c");
            Transformation_LineColor = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_LineColor");
            Reactiond3f49bb519684dfa85fb298254625601 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiond3f49bb519684dfa85fb298254625601");
            // Subscriptions follow all lookups; a missing event source yields null here and the +=
            // throws a NullReferenceException.
            Reaction267d74ef4fce4d7891a1462c75667b5c.ReactionStart += _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy.OnEvent;
            Transformation_LineColor.OnTransformation += _OnOnTransformationLineColor_Proxy.OnEvent;
            Reactiond3f49bb519684dfa85fb298254625601.ReactionStart += _OnReactiond3f49bb519684dfa85fb298254625601_Proxy.OnEvent;
            // User start code runs only after all three handlers are attached.
            _StartUserCode();
        }

        public void _Stop()
        {
            // Order matters: user stop code first, then unsubscribe while the proxies still exist,
            // then clear fields.
            _StopUserCode();
            // Removal matches because OnEvent of the same proxy instance forms an equal delegate.
            // _Stop expects a prior load and one call per load, since the fields are nulled below.
            Reaction267d74ef4fce4d7891a1462c75667b5c.ReactionStart -= _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy.OnEvent;
            Transformation_LineColor.OnTransformation -= _OnOnTransformationLineColor_Proxy.OnEvent;
            Reactiond3f49bb519684dfa85fb298254625601.ReactionStart -= _OnReactiond3f49bb519684dfa85fb298254625601_Proxy.OnEvent;
            _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy = null;
            _OnOnTransformationLineColor_Proxy = null;
            _OnReactiond3f49bb519684dfa85fb298254625601_Proxy = null;
            _primitive = null;
            Reaction267d74ef4fce4d7891a1462c75667b5c = null;
            Transformation_LineColor = null;
            Reactiond3f49bb519684dfa85fb298254625601 = null;
        }
        /// <summary>
        /// Fired by the first reaction's ReactionStart. Each time, it builds a presentation locator
        /// from embedded serialized text and passes it, with the client, position (200, 200), size
        /// (800, 600) and the event args, to AlgorithmCrossing.FunctionExpression.
        /// </summary>
        private void OnReaction267d74ef4fce4d7891a1462c75667b5c(object sender, System.EventArgs e)
        {
            try
            {
				// The locator is rebuilt on every event rather than cached.
				Krug.ObjectModel.Binding.PresentationLocator locator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator(@"AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMTgyLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAAn0J/QtdC90LfQsC7Qn9Cw0YDQsNC80LXRgtGAW9Ci0YDQtdC90LRdBgQAAAAK0KLRgNC10L3QtAkFAAAABQUAAAAuS3J1Zy5PYmplY3RNb2RlbC5CaW5kaW5nLk9iamVjdFRyZWVOb2RlTG9jYXRvcgYAAAAIUGF0aFR5cGUISGludFBhdGgNUHJvamVjdEl0ZW1JZAZUcmVlSWQKVHJlZU5vZGVJZAxSZWxhdGl2ZVBhdGgAAQMDAwEIC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkAgAAAAEAAAAGBgAAABvQn9C10L3Qt9CwLtCf0LDRgNCw0LzQtdGC0YAE+f///wtTeXN0ZW0uR3VpZAsAAAACX2ECX2ICX2MCX2QCX2UCX2YCX2cCX2gCX2kCX2oCX2sAAAAAAAAAAAAAAAgHBwICAgICAgICAAAAAAAAAAAAAAAAAAAAAAH4////+f///wAAAAAAAAAAAAAAAAAAAAAB9/////n///8AAAAAAAAAAAAAAAAAAAAABgoAAAAACwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
				// The fourth flag is false and the caption is an empty string; the handler for the
				// other reaction differs only in its locator text, that flag and its caption.
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.гМассивFontParameter, new Guid("00000000-0000-0000-0000-000000000000"), new Guid("00000000-0000-0000-0000-000000000000"), new Guid("00000000-0000-0000-0000-000000000000"), locator, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
        /// <summary>
        /// Runs on each transformation and reads Тренд at that moment, so a change in the bound
        /// value shows at the next transformation.
        /// </summary>
        private void OnOnTransformationLineColor(object sender, System.EventArgs e)
        {
            try
            {
					// True selects an orange outline and a light fill; false selects a black
					// outline and a white fill.
					if(Тренд)
					{
						  Client.LineColor = System.Drawing.Color.Orange;
					      // FromArgb(255, 255, 224, 192) is fully opaque, with red 255, green 224
					      // and blue 192.
					      Client.FillBrush = Krug.Tools.Colors.BrushX.CreateSolid(System.Drawing.Color.FromArgb(255, 255, 224, 192));
					}
					else
					{
						   Client.LineColor = System.Drawing.Color.Black;
					     // A new solid brush is created on every transformation in both branches.
					     Client.FillBrush = Krug.Tools.Colors.BrushX.CreateSolid(System.Drawing.Color.White);
					}
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
        /// <summary>
        /// Fired by the second reaction's ReactionStart; same call shape as the first handler, but
        /// with the fourth flag true and a non-empty caption.
        /// </summary>
        private void OnReactiond3f49bb519684dfa85fb298254625601(object sender, System.EventArgs e)
        {
            try
            {
				Krug.ObjectModel.Binding.PresentationLocator locator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator(@"AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjI4LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACrAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQVvQndCw0YHRgtGA0L7QudC60LAg0LPRgNCw0L3QuNGGX9GC0LDQsdC7XQYEAAAAKNCd0LDRgdGC0YDQvtC50LrQsCDQs9GA0LDQvdC40YZf0YLQsNCx0LsJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAACBAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAAALAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.гМассивFontParameter, new Guid("00000000-0000-0000-0000-000000000000"), new Guid("00000000-0000-0000-0000-000000000000"), new Guid("00000000-0000-0000-0000-000000000000"), locator, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, true, "Настройка границ", @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
        /// <summary>
        /// Catches and logs any exception at Warning level so load can finish.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
        /// <summary>
        /// Catches and logs any exception at Warning level so _Stop can go on to unsubscribe.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
    }
}

namespace Krugb321ed6b03634af3947975a3a90c13af
{
    /// <summary>
    /// Loader for an RtfText primitive whose text is rebuilt from two bound string arguments on
    /// each transformation.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private          Krug.GraphicEngine.Primitives.RtfText Client;
        private          Krug.Tools.Scripting.ScriptModule Module;
        private          Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private          Krug.GraphicEngine.Primitives.RtfText _primitive;
        private          Krug.GraphicEngine.Transformation Transformation_Text;
        /// <summary>
        /// Bound arguments resolved at load by GUID; either may be null if the engine has no value
        /// for it.
        /// </summary>
        private          Krug.Tools.Binding.BoundValue _Name;
        private          Krug.Tools.Binding.BoundValue _MeasureUnit;
        /// <summary>
        /// Unbound, get returns AsString of a fresh text-typed AttributeValue and set is ignored;
        /// bound, both go through the BoundValue.
        /// </summary>
        public string Name
        {
            get
            {
                if (this._Name == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.@text).AsString; else return _Name.GetValue().AsString;
            }
            set
            {
                if (this._Name != null) _Name.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public string MeasureUnit
        {
            get
            {
                if (this._MeasureUnit == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.@text).AsString; else return _MeasureUnit.GetValue().AsString;
            }
            set
            {
                if (this._MeasureUnit != null) _MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
            // Both arguments are fetched before any subscription, so a wrong engine type throws
            // before handlers exist.
            _Name =(Krug.Tools.Binding.BoundValue)((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).
			GetBoundValue(new Guid("9c5b2c5d-4b41-4082-8d16-d5e12a63f7da"));
            _MeasureUnit =(Krug.Tools.Binding.BoundValue)((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).
			GetBoundValue(new Guid("0d615699-acc4-4924-8216-b75f01a86d34"));
            _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            // The only subscription; _Stop removes it through the same proxy instance.
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Must run before the proxy field is nulled on the next line, or the removal would
            // dereference null.
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }
        /// <summary>
        /// Composes the displayed text from both arguments and logs, rather than rethrows, any
        /// failure.
        /// </summary>
        private void OnOnTransformationText(object sender, System.EventArgs e)
        {
            try
            {
				// Example: Name "Level" and MeasureUnit "m" give "Level, m"; a null argument is
				// formatted as empty text, giving ", m".
				Client.Text = string.Format("{0}, {1}", Name, MeasureUnit);
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
    }
}

namespace Krug29bae398ca504628bdbba344baefd1c6
{
    /// <summary>
    /// Loader for a Rectangle with no handlers, built the same way as the first rectangle loader.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private          Krug.GraphicEngine.Primitives.Rectangle _primitive;
        private          Krug.GraphicEngine.Primitives.Rectangle Client;
        private          Krug.Tools.Scripting.ScriptModule Module;

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
            // The client and the named source must both be Rectangles, or the cast throws out of
            // load.
            _primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
            _StartUserCode();
        }

        public void _Stop()
        {
            // The stop hook runs before the primitive reference is cleared.
            _StopUserCode();
            _primitive = null;
        }
        /// <summary>
        /// Catches and logs any exception at Warning level so load completes.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
        /// <summary>
        /// Catches and logs any exception at Warning level so the reference is still cleared.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception Exp)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, Exp);
            }
        }
    }
}

/*
 * Registers factories that build script loaders, and defines several of those loaders, each tied
 * to a graphic primitive supplied through a ScriptModule. A loader taken from ModuleFactories is
 * wired by _KrugScriptLoad and later unwired by _Stop, which dereferences fields that
 * _KrugScriptLoad filled, so load must come first. Loaders with handlers create one EventProxy per
 * handler and subscribe the proxy's OnEvent to events on objects fetched by name from the client.
 * The handlers recolour a rectangle, set RTF text from two bound strings, or pass the event on to
 * AlgorithmCrossing.FunctionExpression. Each handler logs its exceptions as warnings instead of
 * letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Reflection;
using System.Drawing;

namespace Engineeb08a0a9d1184693a74eff7cfb027eab
{
    public static class ScriptAssembly
    {
        /// <summary>
        /// Each key is paired with a lambda rather than an instance, so each factory call yields a
        /// new loader and no state is shared between uses. The field is readonly, but the
        /// Dictionary stays mutable, and looking up an absent key through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<String, Krug.Tools.CreateAction<Object>> ModuleFactories = new Dictionary<string, Krug.Tools.CreateAction<object>>()
        {
                {"Krugd487fa135292476abcc9f53ab19d2850",() => new Krugd487fa135292476abcc9f53ab19d2850._KrugScriptLoader()},
                {"Krug09284c1bb0ec4aa891feb68f46cb3b51",() => new Krug09284c1bb0ec4aa891feb68f46cb3b51._KrugScriptLoader()},
                {"Krug41993b1722d4486caefb604950a7e04a",() => new Krug41993b1722d4486caefb604950a7e04a._KrugScriptLoader()},
                {"Krugef5b1dd32d75466297a55de6413a294b",() => new Krugef5b1dd32d75466297a55de6413a294b._KrugScriptLoader()},
                {"Krugfcbe0022d2cd4ab58a2a3824f9faa2fd",() => new Krugfcbe0022d2cd4ab58a2a3824f9faa2fd._KrugScriptLoader()},
                {"Krugdeee03da0f6e4cc39d9854e859ef05f1",() => new Krugdeee03da0f6e4cc39d9854e859ef05f1._KrugScriptLoader()},
                {"Krug9176fe86fba74e14b3e74aa2e0dd52b1",() => new Krug9176fe86fba74e14b3e74aa2e0dd52b1._KrugScriptLoader()},
        };
    }
}

namespace Krugd487fa135292476abcc9f53ab19d2850
{
    using Krug.Tools.Scripting;
    using Krug.SCADA.Core.Desktops;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Trends;
    using MainNamespace;

    #region Script
	/// <summary>
	/// Loader for a Rectangle client that fetches the primitive and runs the user-code hooks, but
	/// subscribes to no events. Because it derives from MarshalByRefObject, a caller in another
	/// application domain holds a proxy to it rather than a copy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// The explicit cast throws InvalidCastException if the module's client is not a
			// Rectangle. A null client passes through as null.
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			// The event source named "_primitive" is looked up on the client and held until _Stop
			// clears it.
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			// User code starts only after the fields above are set, so it can rely on them.
			this._StartUserCode();
		}
		public void _Stop()
		{
			// User code stops before references are released, so it can still reach the primitive
			// while shutting down.
			this._StopUserCode();
			_primitive = null;
		}
		private void _StartUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				// Exceptions from the hook are traced as warnings with event id 0 and not
				// rethrown, so load and stop still complete.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
	}
	
	#endregion

}

namespace Krug09284c1bb0ec4aa891feb68f46cb3b51
{
    using Krug.Tools.Scripting;
    using Krug.SCADA.Core.Desktops;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Trends;
    using MainNamespace;

    #region Script
	/// <summary>
	/// Loader that recolours its Rectangle client when Transformation_LineColor fires, based on the
	/// bound Boolean Тренд. It also forwards the ReactionStart events of two reactions to
	/// AlgorithmCrossing.FunctionExpression.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		/// <summary>
		/// Subscribing and unsubscribing both need this same proxy instance, because event removal
		/// matches a delegate by its target and method.
		/// </summary>
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationLineColor_Proxy;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiond3f49bb519684dfa85fb298254625601_Proxy;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction267d74ef4fce4d7891a1462c75667b5c;
		private Krug.GraphicEngine.Transformation Transformation_LineColor;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiond3f49bb519684dfa85fb298254625601;
		/// <summary>
		/// Stays null if GetBoundValue returned null, a case the Тренд property tolerates.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Тренд;
		/// <summary>
		/// Calls GetValue on every read and stores nothing in this class, so each handler run sees
		/// the binding's current value.
		/// </summary>
		public bool Тренд
		{
			get
			{
				// Without a binding, the getter returns AsBoolean of a fresh Boolean-typed
				// AttributeValue instead of throwing.
				if (this._Тренд == null)
				{
					Krug.Tools.AttributeValue v = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);
					return v.AsBoolean;
				}
				return this._Тренд.GetValue().AsBoolean;
			}
			set
			{
				// Without a binding, a write is dropped silently.
				if (this._Тренд != null)
				{
					this._Тренд.SetValue(new Krug.Tools.AttributeValue(value));
				}
			}
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			// The cast requires the module's argument engine to be an
			// ArgumentEngineWithBoundValues, otherwise InvalidCastException ends the load here.
			_Тренд = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("557ed434-d084-4cbe-97ba-803ad2ffc6cc"));
			// Proxies are built before the subscriptions below, because each subscription reads
			// its proxy's OnEvent.
			this._OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(
                this.OnReaction267d74ef4fce4d7891a1462c75667b5c));
			this._OnOnTransformationLineColor_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(
                this.OnOnTransformationLineColor));
			this._OnReactiond3f49bb519684dfa85fb298254625601_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(
                this.OnReactiond3f49bb519684dfa85fb298254625601));
			// Each event source is fetched by name and cast to its expected type. A wrong type
			// throws before any subscription exists.
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reaction267d74ef4fce4d7891a1462c75667b5c = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction267d74ef4fce4d7891a1462c75667b5c");
			Transformation_LineColor = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_LineColor");
			Reactiond3f49bb519684dfa85fb298254625601 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiond3f49bb519684dfa85fb298254625601");
			// All subscriptions come after all lookups, so a failed lookup leaves no handler
			// attached.
			Reaction267d74ef4fce4d7891a1462c75667b5c.ReactionStart += new System.EventHandler(this._OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy.OnEvent);
			Transformation_LineColor.OnTransformation += new System.EventHandler(this._OnOnTransformationLineColor_Proxy.OnEvent);
			Reactiond3f49bb519684dfa85fb298254625601.ReactionStart += new System.EventHandler(this._OnReactiond3f49bb519684dfa85fb298254625601_Proxy.OnEvent);
			this._StartUserCode();
		}
		public void _Stop()
		{
			this._StopUserCode();
			// Removal works with a newly built delegate because delegate equality compares target
			// and method, and the proxy fields still hold the subscribed instances here.
			Reaction267d74ef4fce4d7891a1462c75667b5c.ReactionStart -= new System.EventHandler(this._OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy.OnEvent);
			Transformation_LineColor.OnTransformation -= new System.EventHandler(this._OnOnTransformationLineColor_Proxy.OnEvent);
			Reactiond3f49bb519684dfa85fb298254625601.ReactionStart -= new System.EventHandler(this._OnReactiond3f49bb519684dfa85fb298254625601_Proxy.OnEvent);
			// Fields are cleared only after unsubscribing, since the removals above read them.
			_OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy = null;
			_OnOnTransformationLineColor_Proxy = null;
			_OnReactiond3f49bb519684dfa85fb298254625601_Proxy = null;
			_primitive = null;
			Reaction267d74ef4fce4d7891a1462c75667b5c = null;
			Transformation_LineColor = null;
			Reactiond3f49bb519684dfa85fb298254625601 = null;
		}
		/// <summary>
		/// Runs on ReactionStart of the first reaction. It passes the client, a locator, the event
		/// arguments, a location of (200, 200) and a size of 800 by 600 to FunctionExpression with
		/// the Script behavior.
		/// </summary>
		private void OnReaction267d74ef4fce4d7891a1462c75667b5c(object sender, System.EventArgs e)
		{
			try
			{
				// The locator is rebuilt from an embedded Base64 string on every event rather than
				// cached in a field.
				Krug.ObjectModel.Binding.PresentationLocator PresentationLocator1Locator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator(@"AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMTgyLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAAn0J/QtdC90LfQsC7Qn9Cw0YDQsNC80LXRgtGAW9Ci0YDQtdC90LRdBgQAAAAK0KLRgNC10L3QtAkFAAAABQUAAAAuS3J1Zy5PYmplY3RNb2RlbC5CaW5kaW5nLk9iamVjdFRyZWVOb2RlTG9jYXRvcgYAAAAIUGF0aFR5cGUISGludFBhdGgNUHJvamVjdEl0ZW1JZAZUcmVlSWQKVHJlZU5vZGVJZAxSZWxhdGl2ZVBhdGgAAQMDAwEIC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkAgAAAAEAAAAGBgAAABvQn9C10L3Qt9CwLtCf0LDRgNCw0LzQtdGC0YAE+f///wtTeXN0ZW0uR3VpZAsAAAACX2ECX2ICX2MCX2QCX2UCX2YCX2cCX2gCX2kCX2oCX2sAAAAAAAAAAAAAAAgHBwICAgICAgICAAAAAAAAAAAAAAAAAAAAAAH4////+f///wAAAAAAAAAAAAAAAAAAAAAB9/////n///8AAAAAAAAAAAAAAAAAAAAABgoAAAAACwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client,
				Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Script, 
				new System.Guid("00000000-0000-0000-0000-000000000000"), 
				new System.Guid("00000000-0000-0000-0000-000000000000"), 
				new System.Guid("00000000-0000-0000-0000-000000000000"), 
				PresentationLocator1Locator,
				new System.Drawing.Point(200, 200), 
				new System.Drawing.Size(800, 600), 
				e, 
				@"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=", 
				false, 
				false, 
				true, 
				false, 
				"", 
				@"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
			}
			catch (System.Exception exc)
			{
				// Any failure, including a locator string that cannot be converted, is logged and
				// not rethrown to the code raising ReactionStart.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		/// <summary>
		/// Runs on every OnTransformation and reads Тренд afresh each time.
		/// </summary>
		private void OnOnTransformationLineColor(object sender, System.EventArgs e)
		{
			try
			{
                // With Тренд true, the outline turns orange and the fill becomes opaque (alpha
                // 255) RGB 255, 224, 192. With Тренд false, the outline is black and the fill is
                // white.
                if (Тренд)
				{
					Client.LineColor = System.Drawing.Color.Orange;
					Client.FillBrush = Krug.Tools.Colors.BrushX.CreateSolid(System.Drawing.Color.FromArgb(255, 255, 224, 192));
				}
				else
				{
					Client.LineColor = System.Drawing.Color.Black;
					Client.FillBrush = Krug.Tools.Colors.BrushX.CreateSolid(System.Drawing.Color.White);
				}
			}
			catch (System.Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		/// <summary>
		/// Makes the same call as the first reaction handler, but with its own locator string, the
		/// fourth flag set to true and a non-empty string in place of "".
		/// </summary>
		private void OnReactiond3f49bb519684dfa85fb298254625601(object sender, System.EventArgs e)
		{
			try
			{
				Krug.ObjectModel.Binding.PresentationLocator PresentationLocator1Locator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator(@"AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjI4LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACrAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQVvQndCw0YHRgtGA0L7QudC60LAg0LPRgNCw0L3QuNGGX9GC0LDQsdC7XQYEAAAAKNCd0LDRgdGC0YDQvtC50LrQsCDQs9GA0LDQvdC40YZf0YLQsNCx0LsJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAACBAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAAALAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, 
				Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Script, 
				new System.Guid("00000000-0000-0000-0000-000000000000"), 
				new System.Guid("00000000-0000-0000-0000-000000000000"), 
				new System.Guid("00000000-0000-0000-0000-000000000000"), 
				PresentationLocator1Locator,
				new System.Drawing.Point(200, 200), 
				new System.Drawing.Size(800, 600), 
				e, 
				"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=", 
				false, 
				false, 
				true, 
				true, 
				"Настройка границ", 
				"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
			}
			catch (System.Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		/// <summary>
		/// Called at the end of _KrugScriptLoad, after every subscription is in place.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		/// <summary>
		/// Called first in _Stop, while all subscriptions are still attached.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
	}
	#endregion

}

namespace Krug41993b1722d4486caefb604950a7e04a
{
    using Krug.Tools.Scripting;
    using Krug.SCADA.Core.Desktops;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Trends;
    using MainNamespace;

    #region Script
	/// <summary>
	/// Loader that rewrites its RtfText client's text from the bound strings Name and MeasureUnit
	/// whenever Transformation_Text fires.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.Tools.Binding.BoundValue _Name;
		private Krug.Tools.Binding.BoundValue _MeasureUnit;
		/// <summary>
		/// Follows the same fallback pattern as Тренд, typed as String. An unbound read yields
		/// AsString of a fresh String-typed AttributeValue, and an unbound write is dropped.
		/// </summary>
		public string Name
		{
			get
			{
				if (this._Name == null)
				{
					Krug.Tools.AttributeValue v = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String);
					return v.AsString;
				}
				return this._Name.GetValue().AsString;
			}
			set
			{
				if (this._Name != null)
				{
					this._Name.SetValue(new Krug.Tools.AttributeValue(value));
				}
			}
		}
		/// <summary>
		/// Bound independently of Name, so either one can be unbound while the other still reads
		/// live data.
		/// </summary>
		public string MeasureUnit
		{
			get
			{
				if (this._MeasureUnit == null)
				{
					Krug.Tools.AttributeValue v = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String);
					return v.AsString;
				}
				return this._MeasureUnit.GetValue().AsString;
			}
			set
			{
				if (this._MeasureUnit != null)
				{
					this._MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
				}
			}
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Both arguments are resolved by GUID before the event is wired, so the first
			// OnTransformation already sees them.
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("9c5b2c5d-4b41-4082-8d16-d5e12a63f7da"));
			_MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("0d615699-acc4-4924-8216-b75f01a86d34"));
			this._OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(
                this.OnOnTransformationText));
            // The cast to RtfText throws InvalidCastException if the event source has another
            // type.
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			// Subscribes only after Transformation_Text is assigned, and _Stop removes the handler
			// through the same proxy.
			Transformation_Text.OnTransformation += new System.EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			this._StartUserCode();
		}
		public void _Stop()
		{
			this._StopUserCode();
			// Unsubscribes before clearing the proxy field, because the removal delegate is built
			// from that field.
			Transformation_Text.OnTransformation -= new System.EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
		}
		private void OnOnTransformationText(object sender, System.EventArgs e)
		{
			try
			{
				// For example, Name "Pressure" and MeasureUnit "kPa" give "Pressure, kPa".
				// String.Format renders a null argument as empty, so a null Name gives ", kPa".
				Client.Text = String.Format("{0}, {1}", Name, MeasureUnit);
			}
			catch (System.Exception exc)
			{
				// A failure while reading the bound values or setting Text is logged, and the
				// client keeps its previous text.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		private void _StartUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
	}
	#endregion

}

namespace Krugef5b1dd32d75466297a55de6413a294b
{
    using Krug.Tools.Scripting;
    using Krug.SCADA.Core.Desktops;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Trends;
    using MainNamespace;

    #region Script
	/// <summary>
	/// Has the same shape as the first Rectangle loader: it only fetches the primitive and runs the
	/// user-code hooks, with no events or bound arguments.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			// Holds the primitive only between load and _Stop.
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			this._StartUserCode();
		}
		public void _Stop()
		{
			this._StopUserCode();
			// Runs after _StopUserCode, so the hook can still reach the primitive.
			_primitive = null;
		}
		private void _StartUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				// Exceptions here are logged as warnings and do not stop _Stop from clearing the
				// primitive.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
	}
	#endregion

}

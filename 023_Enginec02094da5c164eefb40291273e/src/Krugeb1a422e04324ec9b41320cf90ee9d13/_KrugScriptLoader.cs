/*
 * Drives a Rectangle primitive from one boolean bound value and two reactions. Loading resolves
 * the bound value by GUID, wraps three handlers in EventProxy objects, looks up the named event
 * sources, subscribes each proxy and then runs the start hook. _Stop reverses this using the same
 * proxy instances. Each OnTransformation of "Transformation_LineColor" sets the outline and fill
 * colours from Тренд. Each ReactionStart of either reaction deserializes a presentation locator
 * and passes it, with fixed placement values, to AlgorithmCrossing.FunctionExpression. All three
 * handlers log exceptions as warnings instead of letting them reach the event source.
 */
namespace Krugeb1a422e04324ec9b41320cf90ee9d13
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;
	using Krug.Tools.Conversion;
	using Krug.Tools.Scripting;
	using Krug.GraphicEngine;
	using Krug.Tools;
	using Krug.GraphicEngine.Primitives;
	using Krug.Tools.Scripting.EventsBasedScripting;
	using Reaction= Krug.GraphicEngine.Algorithms.Reactions.Reaction;
	using Krug.Tools.Colors;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Rectangle 
			Client;
		ScriptModule 
			Module;
		
		/// <summary>
		/// Each proxy wraps one handler and is kept because unsubscribing needs the same instance.
		/// Two delegates to OnEvent on one target compare equal, so -= in _Stop removes what +=
		/// added.
		/// </summary>
		private EventProxy _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy;
		private EventProxy _OnOnTransformationLineColor_Proxy;
		private EventProxy _OnReactiond3f49bb519684dfa85fb298254625601_Proxy;
		
		Rectangle 
			_primitive;
		Reaction 
			Reaction267d74ef4fce4d7891a1462c75667b5c;
		Transformation 
			Transformation_LineColor;
		Reaction 
			Reactiond3f49bb519684dfa85fb298254625601;

		Krug.Tools.Binding.BoundValue
			_Тренд;
		
		/// <summary>
		/// When _Тренд is null, reads return the value of a new Boolean AttributeValue and writes
		/// are dropped.
		/// </summary>
		public bool 
			Тренд
		{
			get { return _Тренд == null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _Тренд.GetValue().AsBoolean; } 
			set { if (_Тренд != null) _Тренд.SetValue(new AttributeValue(value)); }
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Rectangle)module.Client;
			// The cast throws InvalidCastException unless the module's argument engine is an
			// ArgumentEngineWithBoundValues. That exception leaves _KrugScriptLoad before any
			// handler is subscribed.
			_Тренд = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("557ed434-d084-4cbe-97ba-803ad2ffc6cc"));
			
			// The proxies are created here, before the subscriptions below dereference them.
			_OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy = new EventProxy(OnReaction267d74ef4fce4d7891a1462c75667b5c);
			_OnOnTransformationLineColor_Proxy = new EventProxy(OnOnTransformationLineColor);
			_OnReactiond3f49bb519684dfa85fb298254625601_Proxy = new EventProxy(OnReactiond3f49bb519684dfa85fb298254625601);
			
			// Each lookup is cast to its expected primitive type. A wrong type throws here, again
			// before any subscription, so a failed load leaves no handler attached.
			_primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reaction267d74ef4fce4d7891a1462c75667b5c = (Reaction)Module.Client.GetEventSourceInstance("Reaction267d74ef4fce4d7891a1462c75667b5c");
			Transformation_LineColor = (Transformation)Module.Client.GetEventSourceInstance("Transformation_LineColor");
			Reactiond3f49bb519684dfa85fb298254625601 = (Reaction)Module.Client.GetEventSourceInstance("Reactiond3f49bb519684dfa85fb298254625601");
			Reaction267d74ef4fce4d7891a1462c75667b5c.ReactionStart += _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy.OnEvent;
			Transformation_LineColor.OnTransformation += _OnOnTransformationLineColor_Proxy.OnEvent;
			Reactiond3f49bb519684dfa85fb298254625601.ReactionStart += _OnReactiond3f49bb519684dfa85fb298254625601_Proxy.OnEvent;
			// User start code runs last, once all three subscriptions are in place.
			_StartUserCode();
		}

		public void _Stop()
		{
			// _Stop expects a completed load. It dereferences the event sources and proxies, so
			// calling it after a failed load, or calling it twice, throws NullReferenceException.
			// For the same reason, unsubscribing must come before the fields are nulled.
			_StopUserCode();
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



		private void OnReaction267d74ef4fce4d7891a1462c75667b5c(object sender, EventArgs e)
		{
			try
			{
				// The locator is deserialized from the embedded string on every ReactionStart. A
				// malformed string throws into the catch below, and FunctionExpression is then not
				// called.
				Krug.ObjectModel.Binding.PresentationLocator _InstanceLocator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator(@"AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMTgyLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAAn0J/QtdC90LfQsC7Qn9Cw0YDQsNC80LXRgtGAW9Ci0YDQtdC90LRdBgQAAAAK0KLRgNC10L3QtAkFAAAABQUAAAAuS3J1Zy5PYmplY3RNb2RlbC5CaW5kaW5nLk9iamVjdFRyZWVOb2RlTG9jYXRvcgYAAAAIUGF0aFR5cGUISGludFBhdGgNUHJvamVjdEl0ZW1JZAZUcmVlSWQKVHJlZU5vZGVJZAxSZWxhdGl2ZVBhdGgAAQMDAwEIC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkAgAAAAEAAAAGBgAAABvQn9C10L3Qt9CwLtCf0LDRgNCw0LzQtdGC0YAE+f///wtTeXN0ZW0uR3VpZAsAAAACX2ECX2ICX2MCX2QCX2UCX2YCX2cCX2gCX2kCX2oCX2sAAAAAAAAAAAAAAAgHBwICAgICAgICAAAAAAAAAAAAAAAAAAAAAAH4////+f///wAAAAAAAAAAAAAAAAAAAAAB9/////n///8AAAAAAAAAAAAAAAAAAAAABgoAAAAACwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
				
				// Called with the client, Pushing behaviour, three Guid.Empty identifiers, the
				// locator, a point of (200, 200), a size of (800, 600), the event args, and then
				// the serialized and flag arguments as given.
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(
					Client,
					Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Pushing,
					new Guid("00000000-0000-0000-0000-000000000000"),
					new Guid("00000000-0000-0000-0000-000000000000"),
					new Guid("00000000-0000-0000-0000-000000000000"),
					_InstanceLocator,
					new System.Drawing.Point(200, 200),
					new System.Drawing.Size(800, 600),
					e,
					@"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==",
					false,
					false,
					true,
					false,
					@"",
					@"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=="
				);
			}
            catch (Exception exception)
            {
                // Logging at warning level with event id 0 stops a failing call from propagating
                // into the reaction that raised ReactionStart.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
		}

		private void OnOnTransformationLineColor(object sender, EventArgs e)
		{
			try
			{
				// Example: Тренд true gives an orange outline and a solid fill of ARGB (255, 255,
				// 224, 192). False gives a black outline and white fill. With no bound value, the
				// branch follows whatever a new Boolean AttributeValue reports.
				if (Тренд)
				{
					Client.LineColor = System.Drawing.Color.Orange;
					// A new solid brush is created on every OnTransformation rather than reused.
					Client.FillBrush = BrushX.CreateSolid(System.Drawing.Color.FromArgb(255, 255, 224, 192));
				}
				else
				{
					Client.LineColor = System.Drawing.Color.Black;
					Client.FillBrush = BrushX.CreateSolid(System.Drawing.Color.White);
				}
			}
            catch (Exception exception)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
		}

		private void OnReactiond3f49bb519684dfa85fb298254625601(object sender, EventArgs e)
		{
			try
			{
				Krug.ObjectModel.Binding.PresentationLocator _InstanceLocator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator(@"AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjI4LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACrAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQVvQndCw0YHRgtGA0L7QudC60LAg0LPRgNCw0L3QuNGGX9GC0LDQsdC7XQYEAAAAKNCd0LDRgdGC0YDQvtC50LrQsCDQs9GA0LDQvdC40YZf0YLQsNCx0LsJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAACBAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAAALAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
				
				// Same call shape as in the first reaction handler, except for its own locator,
				// true as the fourth flag, and the title text "Настройка границ" where the other
				// passes an empty string.
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(
					Client,
					Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Pushing,
					new Guid("00000000-0000-0000-0000-000000000000"),
					new Guid("00000000-0000-0000-0000-000000000000"),
					new Guid("00000000-0000-0000-0000-000000000000"),
					_InstanceLocator,
					new System.Drawing.Point(200, 200),
					new System.Drawing.Size(800, 600),
					e,
					@"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==",
					false,
					false,
					true,
					true,
					"Настройка границ",
					@"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=="
				);
			}
            catch (Exception exception)
            {
                // As in the other handlers, the failure is logged and swallowed rather than
                // rethrown.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
		}
		
		private void _StartUserCode()
		{
			try{
			}
			catch(Exception exception)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception exception)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
	}
}

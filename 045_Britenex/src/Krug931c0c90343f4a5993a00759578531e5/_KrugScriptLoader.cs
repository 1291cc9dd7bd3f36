/*
 * Drives a Group client from two reactions. _KrugScriptLoad resolves a bound value by GUID, looks
 * up the two Reaction event sources by name and hooks each ReactionStart event through its own
 * EventProxy. _Stop reverses this using the same proxies. One reaction writes 1 to the bound
 * value. The other hands the client, fixed GUIDs, an embedded presentation locator, a point, a
 * size, the event args and fixed flags and strings to AlgorithmCrossing. Handler exceptions are
 * logged as warnings and swallowed.
 */
namespace Krug931c0c90343f4a5993a00759578531e5 {
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		Krug.GraphicEngine.Group Client;
		Krug.Tools.Scripting.ScriptModule Module;
		Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiona82ee7d2cfb843029ac9f2b3c9dbae13_Proxy;
		Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactione578bf2fb1094948bda475110818086a_Proxy;
		Krug.GraphicEngine.Group _primitive;
		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona82ee7d2cfb843029ac9f2b3c9dbae13;
		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactione578bf2fb1094948bda475110818086a;
		/// <summary>
		/// When this is null, ТЗ reads the AsDouble of a fresh Double-typed AttributeValue and
		/// ignores writes.
		/// </summary>
		Krug.Tools.Binding.BoundValue _ТЗ;
		public double ТЗ {
			get {
				if (_ТЗ == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
				return _ТЗ.GetValue().AsDouble;
			}
			set {
				if (_ТЗ != null) _ТЗ.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Krug.GraphicEngine.Group)module.Client;
			// Throws InvalidCastException if the argument engine is not an
			// ArgumentEngineWithBoundValues; load has no try/catch, so the failure reaches the
			// caller.
			_ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("5f5190b1-e2aa-4dde-95a2-e4e7b9bf7975"));
			_OnReactiona82ee7d2cfb843029ac9f2b3c9dbae13_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactiona82ee7d2cfb843029ac9f2b3c9dbae13);
			_OnReactione578bf2fb1094948bda475110818086a_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactione578bf2fb1094948bda475110818086a);
			
			_primitive = (Krug.GraphicEngine.Group)Module.Client.GetEventSourceInstance("_primitive");
			Reactiona82ee7d2cfb843029ac9f2b3c9dbae13 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiona82ee7d2cfb843029ac9f2b3c9dbae13");
			Reactione578bf2fb1094948bda475110818086a = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactione578bf2fb1094948bda475110818086a");
			
			// Each ReactionStart is hooked through a stored proxy so that _Stop can remove the
			// matching delegate; the proxies are nulled only after that removal.
			Reactiona82ee7d2cfb843029ac9f2b3c9dbae13.ReactionStart += _OnReactiona82ee7d2cfb843029ac9f2b3c9dbae13_Proxy.OnEvent;
			Reactione578bf2fb1094948bda475110818086a.ReactionStart += _OnReactione578bf2fb1094948bda475110818086a_Proxy.OnEvent;
		    _StartUserCode();
		}
		
		/// <summary>
		/// Needs a completed load: it dereferences both Reaction fields and both proxies.
		/// </summary>
		public void _Stop(){		    
		    _StopUserCode();

			Reactiona82ee7d2cfb843029ac9f2b3c9dbae13.ReactionStart -= _OnReactiona82ee7d2cfb843029ac9f2b3c9dbae13_Proxy.OnEvent;
			Reactione578bf2fb1094948bda475110818086a.ReactionStart -= _OnReactione578bf2fb1094948bda475110818086a_Proxy.OnEvent;
			
			_OnReactiona82ee7d2cfb843029ac9f2b3c9dbae13_Proxy = null;
			_OnReactione578bf2fb1094948bda475110818086a_Proxy = null;
			
			_primitive = null;
			
			Reactiona82ee7d2cfb843029ac9f2b3c9dbae13 = null;
			Reactione578bf2fb1094948bda475110818086a = null;
		}
		#region User's event handlers
			/// <summary>
			/// Writes 1.0 through the ТЗ property, so the write is lost if no bound value was
			/// found; the AttributeValue only turns the literal 1 into a double.
			/// </summary>
			void OnReactiona82ee7d2cfb843029ac9f2b3c9dbae13(object sender, System.EventArgs e) {
				try{
				ТЗ = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double){AsDouble =1}.AsDouble;
			}catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}}
			/// <summary>
			/// Passes Client, AlgorithmCrossingBehavior.FromScripting and the event args e straight
			/// on to AlgorithmCrossing.FunctionExpression.
			/// </summary>
			void OnReactione578bf2fb1094948bda475110818086a(object sender, System.EventArgs e) {
				try{
				// The locator is rebuilt from its embedded string on every ReactionStart. The
				// Point (200, 200) and Size (800, 600) are fixed values.
				Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client , Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.FromScripting , new System.Guid("54815444-0c67-4028-906b-a6d77389e378") , new System.Guid("c29d7c6f-dcda-4588-be9a-180b952bb0fa") , new System.Guid("2daf7bd3-5916-4fd7-946c-743f3e05d1d9") , Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LMVvQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LMQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA4uLkVsbmV0X01DNV9LMQsAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=="), new System.Drawing.Point(200, 200) , new System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false , false , true , false , "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
			}catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}}
		#endregion		
	    void _StartUserCode(){
	    	try{
	    	
	    	}
	    	catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}
	    }
	    void _StopUserCode(){
	    	try{
	    	
	    	}
	    	catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}
	    }
		
	}	
}

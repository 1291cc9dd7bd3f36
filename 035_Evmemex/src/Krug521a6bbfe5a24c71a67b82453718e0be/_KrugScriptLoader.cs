/*
 * Drives an RtfText's text from a bound integer argument. Loading fetches the bound value by GUID,
 * wraps OnOnTransformationText in an EventProxy and subscribes that proxy to the
 * Transformation_Text event source. Each OnTransformation event then rewrites the text. Stopping
 * runs the stop hook, unsubscribes the same proxy and clears the references.
 */
namespace Krug521a6bbfe5a24c71a67b82453718e0be {
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		/// <summary>
		/// With no bound value, reads return the Int32 reading of a fresh Int32-typed
		/// AttributeValue, and writes are ignored.
		/// </summary>
		public int Value { 
				get { return null == _Value ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32 : _Value.GetValue().AsInt32; }
				set { if( null != _Value) _Value.SetValue( new Krug.Tools.AttributeValue(value)); }
			}
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		Krug.GraphicEngine.Primitives.RtfText _primitive;
		Krug.GraphicEngine.Transformation Transformation_Text;
		Krug.Tools.Binding.BoundValue _Value;
		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module) {
			this.Module = module;
			this.Client = (Krug.GraphicEngine.Primitives.RtfText)(Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// This cast requires an ArgumentEngineWithBoundValues; any other engine throws here,
			// before the handler is subscribed.
			this._Value = 			((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2beb7d87-3eae-4653-b08b-15b596d268da"))
;			this._OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationText));
			this._primitive = 			(Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive")
;			this.Transformation_Text = 			(Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text")
;this.Transformation_Text.OnTransformation+= new System.EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();
// The new delegate equals the one added because it targets the same proxy instance and method;
// clearing the proxy first would make this line throw.
this.Transformation_Text.OnTransformation-= new System.EventHandler(this._OnOnTransformationText_Proxy.OnEvent);this._OnOnTransformationText_Proxy = null;
			this._primitive = null;
			this.Transformation_Text = null;
		}
void OnOnTransformationText( System.Object sender, System.EventArgs e) {
try {
Krug.GraphicEngine.Algorithms.InOutValuePairCollection conversonPairs = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
// Runs the current text, the bound value, an empty pair collection and the primitive through the
// discrete string transform. A null result makes ToString throw, and the catch below logs it and
// leaves the text unchanged.
string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(this.Client.Text, this._Value, conversonPairs, this.Client, new System.Guid("8ef3918c-0257-447a-8bff-5746bffde3be"));
this.Client.Text = result.ToString();
} catch( System.Exception _ex) {
Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, _ex);
}
}
		void _StartUserCode() {
			try {
				
			} catch( System.Exception e) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		void _StopUserCode() {
			try {
				
			} catch( System.Exception e) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

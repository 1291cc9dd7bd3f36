/*
 * Shows a scaled magnitude as RtfText text. Loading fetches four bound double arguments (ki, ku,
 * P, Q) by GUID, wraps OnOnTransformationText in an EventProxy and subscribes that proxy to the
 * Transformation_Text event source. On each OnTransformation event the handler reads all four
 * values afresh and writes the formatted result into the text. Stopping runs the stop hook,
 * unsubscribes the same proxy and clears the references.
 */
namespace Krug71e144ee964f4956a531ce65f1a03023 {
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		/// <summary>
		/// Each of these four properties reads through its bound value on every access. With no
		/// binding, a read gives the Double reading of a fresh Double-typed AttributeValue, and a
		/// write is ignored.
		/// </summary>
		public double ki { 
				get { return null == _ki ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble : _ki.GetValue().AsDouble; }
				set { if( null != _ki) _ki.SetValue( new Krug.Tools.AttributeValue(value)); }
			}
		public double ku { 
				get { return null == _ku ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble : _ku.GetValue().AsDouble; }
				set { if( null != _ku) _ku.SetValue( new Krug.Tools.AttributeValue(value)); }
			}
		public double P { 
				get { return null == _P ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble : _P.GetValue().AsDouble; }
				set { if( null != _P) _P.SetValue( new Krug.Tools.AttributeValue(value)); }
			}
		public double Q { 
				get { return null == _Q ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble : _Q.GetValue().AsDouble; }
				set { if( null != _Q) _Q.SetValue( new Krug.Tools.AttributeValue(value)); }
			}
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		Krug.GraphicEngine.Primitives.RtfText _primitive;
		Krug.GraphicEngine.Transformation Transformation_Text;
		Krug.Tools.Binding.BoundValue _ki;
		Krug.Tools.Binding.BoundValue _ku;
		Krug.Tools.Binding.BoundValue _P;
		Krug.Tools.Binding.BoundValue _Q;
		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module) {
			this.Module = module;
			this.Client = (Krug.GraphicEngine.Primitives.RtfText)(Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// All four lookups go through the same cast; an engine without bound values throws
			// here before any event is subscribed.
			this._ki = 			((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("76728187-6935-4583-81b0-e30cb886fb4d"))
;			this._ku = 			((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("44a14bfa-307e-4ee8-b7a1-4b8a961b7105"))
;			this._P = 			((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("3cef8208-8cc3-4a45-8532-f3b14c785fbb"))
;			this._Q = 			((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2d5382d6-7529-4fdd-9ebb-a2921fc20f5b"))
;			this._OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationText));
			this._primitive = 			(Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive")
;			this.Transformation_Text = 			(Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text")
;this.Transformation_Text.OnTransformation+= new System.EventHandler(this._OnOnTransformationText_Proxy.OnEvent);
			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();
// Unsubscribing works because the new delegate targets the same proxy instance and method as the
// one added, so the proxy is nulled only afterwards.
this.Transformation_Text.OnTransformation-= new System.EventHandler(this._OnOnTransformationText_Proxy.OnEvent);this._OnOnTransformationText_Proxy = null;
			this._primitive = null;
			this.Transformation_Text = null;
		}
void OnOnTransformationText( System.Object sender, System.EventArgs e) {
try {
// P_ is the length of the vector (P, Q). For example, P=3000 and Q=4000 give the square root of
// 25,000,000, which is 5000.
double P_ = (System.Math.Sqrt(System.Math.Pow(P, 2) + System.Math.Pow(Q, 2)));
// The value is scaled by both factors and divided by 1000, then rounded to two decimals using the
// current culture's separator. Example: 5000 * 2 * 1.5 / 1000 = 15, shown as "15.00".
this.Client.Text = (P_ * ki * ku / 1000).ToString("0.00");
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

/*
 * Drives a Sector's end angle from a bound integer argument. Loading fetches the bound value by
 * GUID, wraps OnOnTransformationEndAngle in an EventProxy and subscribes that proxy to the
 * Transformation_EndAngle event source. Each OnTransformation event then recomputes EndAngle.
 * Stopping runs the stop hook, unsubscribes the same proxy and clears the references.
 */
namespace Krug1fcf7772034e4ed6a518a4adbe470f04 {
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		/// <summary>
		/// With no bound value, reads return the Int32 reading of a fresh Int32-typed
		/// AttributeValue, and writes are dropped silently.
		/// </summary>
		public int Value { 
				get { return null == _Value ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32 : _Value.GetValue().AsInt32; }
				set { if( null != _Value) _Value.SetValue( new Krug.Tools.AttributeValue(value)); }
			}
		private Krug.GraphicEngine.Primitives.Sector Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationEndAngle_Proxy;
		Krug.GraphicEngine.Primitives.Sector _primitive;
		Krug.GraphicEngine.Transformation Transformation_EndAngle;
		Krug.Tools.Binding.BoundValue _Value;
		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module) {
			this.Module = module;
			this.Client = (Krug.GraphicEngine.Primitives.Sector)(Krug.GraphicEngine.Primitives.Sector)module.Client;
			// The argument engine must be an ArgumentEngineWithBoundValues; otherwise this cast
			// throws and the event is never subscribed.
			this._Value = 			((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("9c3f4e99-3d3a-4118-a627-3c7987c4e5fd"))
;			this._OnOnTransformationEndAngle_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationEndAngle));
			this._primitive = 			(Krug.GraphicEngine.Primitives.Sector)Module.Client.GetEventSourceInstance("_primitive")
;			this.Transformation_EndAngle = 			(Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_EndAngle")
;this.Transformation_EndAngle.OnTransformation+= new System.EventHandler(this._OnOnTransformationEndAngle_Proxy.OnEvent);
			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();
// Removal matches only because the new delegate points at the same proxy instance and method as
// the one added, so the proxy may be nulled only after this.
this.Transformation_EndAngle.OnTransformation-= new System.EventHandler(this._OnOnTransformationEndAngle_Proxy.OnEvent);this._OnOnTransformationEndAngle_Proxy = null;
			this._primitive = null;
			this.Transformation_EndAngle = null;
		}
void OnOnTransformationEndAngle( System.Object sender, System.EventArgs e) {
try {
Krug.GraphicEngine.Algorithms.InOutValuePairCollection conversonPairs = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
// Passes the current EndAngle, the bound value, an empty pair collection and the sector to the
// analog transform, then stores the result back as a float. An exception leaves the angle as it
// was and is logged.
double result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformSingle.FunctionExpressionAnalog((float)this.Client.EndAngle, this._Value, conversonPairs, this.Client, new System.Guid("25232f72-4009-47e7-9bd9-7108bc1238e0"));
this.Client.EndAngle = (float)result;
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

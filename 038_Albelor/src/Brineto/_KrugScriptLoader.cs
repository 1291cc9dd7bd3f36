/*
 * Attaches a script to a Sector and keeps its EndAngle in step with a bound integer argument.
 * _KrugScriptLoad looks up the bound value by a fixed Guid, finds the "Transformation_EndAngle"
 * transformation and subscribes to its OnTransformation event through an EventProxy. Each time the
 * event is raised, OnOnTransformationEndAngle copies Value into EndAngle. _Stop expects a prior
 * load: it runs the stop hook, unsubscribes and clears the references.
 */
using System;
using Krug.Tools;
using Krug.Tools.Attributes;
using Krug.Tools.Collections;
using Krug.Tools.Registry;
using Krug.Tools.Persistence;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.NodePropertyPages;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;

namespace Brineto {
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript {
		private Krug.GraphicEngine.Primitives.Sector Client;
		private ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _Value;
		public int Value {
			#pragma warning disable 1591
			get {
				// With no bound value, the getter returns the Int32 reading of a new
				// DateTime-coded AttributeValue, and the setter does nothing.
				if(_Value == null) return (new AttributeValue(AttributeValue.TypeCode.DateTime)).AsInt32;
				else return _Value.GetValue().AsInt32;
			}
			set {
				if(_Value != null) _Value.SetValue(new AttributeValue(value));
			}
			#pragma warning restore 1591
		}
		private EventProxy _OnOnTransformationEndAngle_Proxy;
		private Krug.GraphicEngine.Primitives.Sector _primitive;
		private Krug.GraphicEngine.Transformation Transformation_EndAngle;
		public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.Sector)module.Client;
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("5a41d1d4-489b-4c29-a909-9b6e1ad16579"));
			// The proxy must exist before the subscription below, because the event handler that
			// gets added is the proxy's OnEvent.
			_OnOnTransformationEndAngle_Proxy = new EventProxy(new EventHandler(OnOnTransformationEndAngle));
			_primitive = (Krug.GraphicEngine.Primitives.Sector)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_EndAngle = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_EndAngle");
			Transformation_EndAngle.OnTransformation += new EventHandler(_OnOnTransformationEndAngle_Proxy.OnEvent);
			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();
			// A new delegate over the same proxy and method compares equal to the one added at
			// load, so this line removes it. It must run before the proxy field is nulled.
			Transformation_EndAngle.OnTransformation -= new EventHandler(_OnOnTransformationEndAngle_Proxy.OnEvent);
			_OnOnTransformationEndAngle_Proxy = null;
			_primitive = null;
			Transformation_EndAngle = null;
		}
		private void OnOnTransformationEndAngle (object sender, EventArgs e) {
			try {
				// Zero becomes 1: Value 0 sets EndAngle to 1, and Value 45 sets it to 45. If
				// anything here throws, EndAngle is left as it was and the error is logged as a
				// warning.
				if(Value == 0) ((Sector)Client).EndAngle = 1; else ((Sector)Client).EndAngle = Value;
			}
			catch (Exception exception) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,exception);
			}
		}
		private void _StartUserCode() {
			try {
			}
			catch(Exception exception) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,exception);
			}
		}
		private void _StopUserCode() {
			try {
			}
			catch(Exception exception) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,exception);
			}
		}
	}
}

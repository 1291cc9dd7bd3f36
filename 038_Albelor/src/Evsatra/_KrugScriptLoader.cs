/*
 * Recomputes a StrightLine's rotation angle each time its "Transformation_Angle" transformation
 * fires. _KrugScriptLoad resolves the client, a value bound under a fixed Guid and the
 * transformation, then subscribes to the transformation's event through an EventProxy. On each
 * event, the current Angle and the bound value go through
 * AlgorithmBasicTransformSingle.FunctionExpressionAnalog and the result is written back as Angle.
 * _Stop runs the stop hook, unsubscribes and clears the references.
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

namespace Evsatra {
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript {
		private Krug.GraphicEngine.Primitives.StrightLine Client;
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
		private EventProxy _OnOnTransformationAngle_Proxy;
		private Krug.GraphicEngine.Primitives.StrightLine _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Angle;
		public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.StrightLine)module.Client;
			// If the argument engine is not an ArgumentEngineWithBoundValues, this cast throws and
			// load stops before the handler is attached.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("a7893f31-426e-46c2-9af9-aee93a540d43"));
			_OnOnTransformationAngle_Proxy = new EventProxy(new EventHandler(OnOnTransformationAngle));
			_primitive = (Krug.GraphicEngine.Primitives.StrightLine)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Angle = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Angle");
			Transformation_Angle.OnTransformation += new EventHandler(_OnOnTransformationAngle_Proxy.OnEvent);
			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();
			// This removes the handler added at load, because delegates over the same proxy and
			// method compare equal. It has to run before the proxy is nulled.
			Transformation_Angle.OnTransformation -= new EventHandler(_OnOnTransformationAngle_Proxy.OnEvent);
			_OnOnTransformationAngle_Proxy = null;
			_primitive = null;
			Transformation_Angle = null;
		}
		private void OnOnTransformationAngle (object sender, EventArgs e) {
			try {
				InOutValuePairCollection result = new InOutValuePairCollection();
				// The call receives the Angle narrowed to float, the bound value object itself
				// rather than Value, a new empty result collection, the client as
				// IScriptModuleClient and a fixed Guid. Its double result is narrowed to float
				// before it is assigned. If the client is not a RotablePrimitive, the cast throws
				// and the exception is logged.
				double arg_OnOnTransformationAngle1 = AlgorithmBasicTransformSingle.FunctionExpressionAnalog((float)((RotablePrimitive)Client).Angle,_Value,result,(Krug.Tools.Scripting.IScriptModuleClient)Client,new Guid("6a9d8a90-5c69-4517-a338-956084d7d3ff"));
				((RotablePrimitive)Client).Angle = (float)arg_OnOnTransformationAngle1;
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

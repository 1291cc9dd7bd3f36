/*
 * Turns a straight-line primitive according to a bound integer value. _KrugScriptLoad looks up the
 * bound value by Guid and passes OnOnTransformationAngle to an EventProxy, whose OnEvent is
 * attached to the "Transformation_Angle" source's OnTransformation event. Every firing passes the
 * current angle and the bound value through AlgorithmBasicTransformSingle.FunctionExpressionAnalog
 * and stores the result as the angle. _Stop detaches via the same proxy, then clears the fields.
 */
using System;
using Krug.Consts;
using Krug.Tools;
using Krug.Tools.Chart;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.ToolsGraphicEngine;

using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;


namespace Welvara
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
	    private StrightLine      Client;
        private ScriptModule Module;
		// EventProxy
		private EventProxy _OnOnTransformationAngle_Proxy;
	    // Sources
		private StrightLine              _primitive;
		private Transformation       Transformation_Angle;
				// Interface Members

		public int Value
		{
			// With no binding, the getter yields the Int32 of a default AttributeValue and the
			// setter discards the value.
			get { return (_Value == null) ? new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32 : _Value.GetValue().AsInt32; }
			set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
		}
		// Bound values
private BoundValue _Value;
 

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (StrightLine)module.Client;

			// Bound values	
        _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d58b74a8-328a-4f96-a17c-88e89dd5be84"));
   
		     
             
			// Events 
			_OnOnTransformationAngle_Proxy = new EventProxy(OnOnTransformationAngle);
			
			// EventSources
			_primitive = (StrightLine)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Angle = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Angle");
			
			Transformation_Angle.OnTransformation += _OnOnTransformationAngle_Proxy.OnEvent;

			// Start 
            _StartUserCode();
        }
        public void _Stop()
        {
			_StopUserCode();
			
			
			
			// The detach must happen while both the proxy and Transformation_Angle are still set.
			// Clearing either first makes this line throw NullReferenceException and leaves the
			// handler subscribed.
			Transformation_Angle.OnTransformation -= _OnOnTransformationAngle_Proxy.OnEvent;
			// EventProxy
			_OnOnTransformationAngle_Proxy = null;
			
			// Sources	
			_primitive = null;
			Transformation_Angle = null;


		}

		private void OnOnTransformationAngle(object sender, EventArgs e)
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection InOutValuePair = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
			// The client is cast to RotablePrimitive for both the read and the write, and that
			// cast throws if the client is not rotatable. The float input yields a double that is
			// cast back to float for the angle. Exceptions are traced as warnings and do not
			// propagate to the event source.
			double debug_var = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformSingle.FunctionExpressionAnalog((float)((RotablePrimitive)Client).Angle, _Value, InOutValuePair, Client, new Guid("eecb027f-48bf-4c6c-9121-2f22f27b4a7e"));
				
			((RotablePrimitive)Client).Angle = (float)debug_var;
			}
			catch (Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
       		// Code
		private void _StartUserCode()
		{
			try
			{

			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		private void _StopUserCode()
		{
			try
			{
				}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
   	}
}

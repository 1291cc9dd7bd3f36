/*
 * Drives the end angle of a Sector primitive from a bound integer value. Loading resolves the
 * bound value by Guid and gives OnOnTransformationEndAngle to an EventProxy. The proxy's OnEvent
 * is then subscribed to the "Transformation_EndAngle" source's OnTransformation event, and each
 * firing sets Client.EndAngle. _Stop unsubscribes through the same proxy before clearing the
 * fields.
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


namespace Lanvatix
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
	    private Sector      Client;
        private ScriptModule Module;
		// EventProxy
		private EventProxy _OnOnTransformationEndAngle_Proxy;
	    // Sources
		private Sector              _primitive;
		private Transformation       Transformation_EndAngle;
				// Interface Members

		public int Value
		{
			// Without a binding, reads yield the Int32 of a default-constructed AttributeValue and
			// writes are ignored.
			get { return (_Value == null) ? new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32 : _Value.GetValue().AsInt32; }
			set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
		}
		// Bound values
private BoundValue _Value;
 

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Sector)module.Client;

			// Bound values	
        _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e652c26d-fda0-4c7b-8b44-4503ea9b9d4a"));
   
		     
             
			// Events 
			_OnOnTransformationEndAngle_Proxy = new EventProxy(OnOnTransformationEndAngle);
			
			// EventSources
			_primitive = (Sector)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_EndAngle = (Transformation)Module.Client.GetEventSourceInstance("Transformation_EndAngle");
			
			Transformation_EndAngle.OnTransformation += _OnOnTransformationEndAngle_Proxy.OnEvent;

			// Start 
            _StartUserCode();
        }
        public void _Stop()
        {
			_StopUserCode();
			
			
			
			// This must precede nulling the proxy and the source, because removal needs both the
			// same proxy instance and a live source reference.
			Transformation_EndAngle.OnTransformation -= _OnOnTransformationEndAngle_Proxy.OnEvent;
			// EventProxy
			_OnOnTransformationEndAngle_Proxy = null;
			
			// Sources	
			_primitive = null;
			Transformation_EndAngle = null;


		}

		private void OnOnTransformationEndAngle(object sender, EventArgs e)
		{
			try
			{
				// EndAngle is Value minus 240, except that a zero result is replaced by 1. For
				// example, Value 300 gives 60, Value 200 gives -40 and Value 240 gives 1. Value is
				// read twice, so the bound value is fetched on each read.
				if (Value - 240 == 0 )
				Client.EndAngle = 1f;
				else
				Client.EndAngle = Value - 240;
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

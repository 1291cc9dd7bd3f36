/*
 * Rewrites the text of an RtfText primitive whenever its text transformation fires, using a bound
 * integer value. _KrugScriptLoad reads the bound value by Guid from the module's argument engine
 * and passes OnOnTransformationText to an EventProxy. The proxy's OnEvent is attached to the
 * "Transformation_Text" source's OnTransformation event, and each firing runs the text through
 * AlgorithmBasicTransformString.FunctionExpressionDiscret. _Stop detaches and clears everything,
 * so it depends on a completed load.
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


namespace Privavel
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
	    private RtfText      Client;
        private ScriptModule Module;
		// EventProxy
		private EventProxy _OnOnTransformationText_Proxy;
	    // Sources
		private RtfText              _primitive;
		private Transformation       Transformation_Text;
				// Interface Members

		public int Value
		{
			// When no binding was found, reads return the Int32 of a fresh AttributeValue and
			// writes are silently skipped.
			get { return (_Value == null) ? new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32 : _Value.GetValue().AsInt32; }
			set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
		}
		// Bound values
private BoundValue _Value;
 

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (RtfText)module.Client;

			// Bound values	
        _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("f81393cf-51bf-4d2a-8468-4f95bfe98b93"));
   
		     
             
			// Events 
			_OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
			
			// EventSources
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;

			// Start 
            _StartUserCode();
        }
        public void _Stop()
        {
			_StopUserCode();
			
			
			
			// The detach uses the proxy that was attached, so it has to come before the proxy and
			// Transformation_Text are nulled, or it throws NullReferenceException.
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			// EventProxy
			_OnOnTransformationText_Proxy = null;
			
			// Sources	
			_primitive = null;
			Transformation_Text = null;


		}

		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection InOutValuePair = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
			// The current text, the bound value and an empty pair collection go in, and the
			// returned string becomes the new text. Any exception is logged as a warning rather
			// than reaching the event's raiser.
			string debug_var = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Value, InOutValuePair, Client, new Guid("c7c62da7-b0bf-42c7-8a09-819172ff2a3f"));
				
			Client.Text = debug_var.ToString();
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

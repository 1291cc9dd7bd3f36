/*
 * Keeps an RtfText primitive's text in step with the UserName bound value. Each OnTransformation
 * raised by the Transformation_Text source reruns FunctionExpressionDiscret on the current text
 * and stores the result. Loading resolves the bound value and the event sources, then subscribes
 * through an EventProxy and finally calls the user-code hook. Stopping runs the stop hook,
 * unsubscribes through the same proxy and clears the references.
 */
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.Tools.Binding.Queries;
using Krug.Tools.EnumsFacility;
using Krug.Tools.TypeScript;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Animation;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Primitives;

namespace Kruga6d49ea07f364fe0b53106036ee11f1e
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		
		public string UserName
		{
		    get {
		        // If the argument engine had no value for the Guid, this returns the string of an
		        // empty String-typed AttributeValue.
		        return _UserName != null ? _UserName.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
		    }
		    set {
		        // Assignments are ignored while there is no bound value.
		        if (_UserName != null)
		            _UserName.SetValue(new Krug.Tools.AttributeValue(value));
		    }
		}
		  
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		 
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		 
		private Krug.GraphicEngine.Transformation Transformation_Text;
		 
		private Krug.Tools.Binding.BoundValue _UserName;

		 
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			
			 
			// This depends on Module being set above. The cast fails if the argument engine lacks
			// bound-value support.
			_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("9913b770-2372-413d-84ff-f902a1343931"));
    		 
			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
			 
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
			 
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			 
			// The same proxy object is used later in _Stop, so the -= there matches this delegate.
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			
			 
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			
			 
			// The unsubscribe reads _OnOnTransformationText_Proxy, so it has to come before that
			// field is set to null.
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			
			 
			_OnOnTransformationText_Proxy = null;
			 
			_primitive = null;
			 
			Transformation_Text = null;
			 
		}	
		
		 
		private void OnOnTransformationText(object sender, System.EventArgs e)
		{
			try
			{ 
			Krug.GraphicEngine.Algorithms.InOutValuePairCollection x = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
			// The bound value object itself is handed over, together with a pair collection
			// created fresh for this call.
			string v = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_UserName
			, x , (Krug.Tools.Scripting.IScriptModuleClient)Client , new System.Guid(@"717ab27e-4bc6-410a-9456-df586c4f59e2"));
			Client.Text = v.ToString();
				 
			}
			catch (System.Exception ex)
			{
				// Any exception becomes a warning-level trace entry. The event source is not
				// informed, and the next transformation runs normally.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);	
			}
		}

		

	        
	    
	        
		private void _StartUserCode()
		{
			 
			try
			{
				
			}
			catch (System.Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);	
			}  
			
		}
		
		private void _StopUserCode()
		{
			 
			try
			{
				
			}
			catch (System.Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);	
			}  

			
		}

		
		
	}
}

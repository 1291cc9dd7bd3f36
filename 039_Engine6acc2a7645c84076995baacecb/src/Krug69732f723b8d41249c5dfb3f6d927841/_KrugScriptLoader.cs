/*
 * Drives an RtfText primitive from two events. OnTransformation re-renders the text from the HiHi
 * bound value. ReactionStart runs an input-field routine and then reports an alarm-service event.
 * _KrugScriptLoad resolves the HiHi and Param_UserName bound values, the three event sources and
 * two EventProxy objects, and subscribes both proxies. It then calls _StartUserCode, which creates
 * the ObjectModelBrowser that MySendEvent uses to locate the current object-tree node. _Stop
 * removes both subscriptions before dropping the references.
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

namespace Krug69732f723b8d41249c5dfb3f6d927841
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		
		public float HiHi
		{
		    get {
		        return _HiHi != null ? _HiHi.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
		    }
		    set {
		        if (_HiHi != null)
		            _HiHi.SetValue(new Krug.Tools.AttributeValue(value));
		    }
		}
		public string Param_UserName
		{
		    get {
		        // Same unbound fallback as HiHi, but for a string. This value becomes the prefix
		        // of the event message.
		        return _Param_UserName != null ? _Param_UserName.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
		    }
		    set {
		        if (_Param_UserName != null)
		            _Param_UserName.SetValue(new Krug.Tools.AttributeValue(value));
		    }
		}


	    /// <summary>
	    /// Sends one simple event for the node the browser points to, and only when that node's
	    /// parent is not a folder. Otherwise it does nothing.
	    /// </summary>
	    private void MySendEvent()
	    {
                try
                {
	        	// If _StartUserCode failed to create the browser, this access throws and execution
	        	// ends in the trace line in the catch.
	        	Krug.ObjectModel.Trees.ObjectTreeNode currentNode = browser.Node;
	    		
		        if (!currentNode.Parent.IsFolder)
		        {
		                // These are fixed values. The call below passes Criticallity as the third
		                // argument and Priority as the fourth.
		                int Priority		= 500;
		                int Criticallity	= 3;
		    		
		                string EventSource = currentNode.FullName;
		    		
		                // The message is Param_UserName followed by a fixed Russian sentence about
		                // the upper pre-alarm limit. For example, with Param_UserName "Op1" the
		                // message starts "Op1. ".
		                Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
		                        Client, 
		        		EventSource, 
		        		Criticallity, 
		        		Priority,
		        		System.String.Format("{0}. Изменена верхняя предаварийная граница.",Param_UserName)
		                	);
		    	}

                }
                catch (System.Exception ex)
                {
                    // Unlike the other handlers, this one writes failures to
                    // System.Diagnostics.Trace with a timestamp, the client's full name and only
                    // the exception message, not to the warning log.
                    System.Diagnostics.Trace.WriteLine(string.Format(
                        "{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
                }

	    }
	    
	    
		private Krug.ObjectModel.ObjectModelBrowser browser;
		  
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		 
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
		 
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		 
		private Krug.GraphicEngine.Transformation Transformation_Text;
		 
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction733956c041684465894f0fa9a6c54ca0;
		 
		private Krug.Tools.Binding.BoundValue _HiHi;
		 
		private Krug.Tools.Binding.BoundValue _Param_UserName;

		 
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			
			 
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
    		 
			_Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));
    		 
			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
			 
			_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction733956c041684465894f0fa9a6c54ca0);
			 
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
			 
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			 
			// Each source is cast to the type the handlers expect. A source registered under this
			// name with another type throws InvalidCastException and aborts the load before any
			// subscription is made.
			Reaction733956c041684465894f0fa9a6c54ca0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
			
			 
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			 
			Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
			
			 
			// This runs last, after both handlers are subscribed, and sets the browser that
			// MySendEvent reads.
			_StartUserCode();
		}
		
		public void _Stop()
		{
			// The user-code hook stops first. Both subscriptions are then removed through the same
			// proxies that added them, and only after that are the fields cleared.
			_StopUserCode();
			
			 
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			 
			Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
			
			 
			_OnOnTransformationText_Proxy = null;
			 
			_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
			 
			_primitive = null;
			 
			Transformation_Text = null;
			 
			Reaction733956c041684465894f0fa9a6c54ca0 = null;
			 
		}	
		
		 
		private void OnOnTransformationText(object sender, System.EventArgs e)
		{
			try
			{ 
			Krug.GraphicEngine.Algorithms.InOutValuePairCollection x = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
			// The bound value object is passed here rather than the HiHi float, together with a
			// new empty pair collection. The returned string replaces Client.Text.
			string v = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_HiHi
			, x , (Krug.Tools.Scripting.IScriptModuleClient)Client , new System.Guid(@"bd8f0ab0-70ac-4473-93c6-be1ce044e552"));
			Client.Text = v.ToString();
				 
			}
			catch (System.Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);	
			}
		}
		 
		private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, System.EventArgs e)
		{
			try
			{
				// The input-field routine runs before the event is sent. If it throws, the catch
				// logs a warning and MySendEvent is skipped.
				Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client , new System.Guid(@"a374d62a-d507-4dbc-88a5-2737707dc7cf"));
				MySendEvent();
			}
			catch (System.Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);	
			}
		}
	        
		private void _StartUserCode()
		{
			 
			try
			{
				
			// The browser is built on the client primitive. If creation fails, a warning is logged
			// and browser stays null.
			browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
	        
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

/*
 * Drives an RtfText primitive from two events. OnTransformation recomputes the text from the Hi
 * bound value. ReactionStart runs an input-field routine and then raises an alarm-service event
 * that names the current object-tree node. Loading resolves the Hi and Param_UserName bound
 * values, three event sources and two EventProxy objects, and subscribes both proxies before
 * _StartUserCode creates the ObjectModelBrowser that MySendEvent depends on. _Stop unsubscribes
 * through the same proxies, then clears the fields.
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

namespace Krugf3652708fe7647a5a36751695daa892e
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		
		public float Hi
		{
		    get {
		        // When unbound, this returns the Single value of an empty Float-typed
		        // AttributeValue.
		        return _Hi != null ? _Hi.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
		    }
		    set {
		        if (_Hi != null)
		            _Hi.SetValue(new Krug.Tools.AttributeValue(value));
		    }
		}
		public string Param_UserName
		{
		    get {
		        // This value ends up as the first part of the event text in MySendEvent.
		        return _Param_UserName != null ? _Param_UserName.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
		    }
		    set {
		        if (_Param_UserName != null)
		            _Param_UserName.SetValue(new Krug.Tools.AttributeValue(value));
		    }
		}


	    /// <summary>
	    /// Reports a single simple event only when the browser's current node has a parent that is
	    /// not a folder. Any other node produces no event.
	    /// </summary>
	    private void MySendEvent()
	    {
                try
                {
	        	// A null browser, left by a failed _StartUserCode, makes this throw, and the catch
	        	// below traces it.
	        	Krug.ObjectModel.Trees.ObjectTreeNode currentNode = browser.Node;
	    		
		        if (!currentNode.Parent.IsFolder)
		        {
		                // These are constant priority and criticality values. In the call below,
		                // criticality comes before priority in the argument list.
		                int Priority		= 500;
		                int Criticallity	= 3;
		    		
		                string EventSource = currentNode.FullName;
		    		
		                // The message is the user name, a period and a fixed Russian sentence
		                // about the upper warning limit. For example, with Param_UserName "Op1" it
		                // reads "Op1. " followed by that sentence.
		                Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
		                        Client, 
		        		EventSource, 
		        		Criticallity, 
		        		Priority,
		        		System.String.Format("{0}. Изменена верхняя предупредительная граница.",Param_UserName)
		                	);
		    	}

                }
                catch (System.Exception ex)
                {
                    // Failures go to System.Diagnostics.Trace as time, client full name and
                    // exception message. The stack trace is not recorded, and the warning log used
                    // elsewhere is not written.
                    System.Diagnostics.Trace.WriteLine(string.Format(
                        "{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
                }

	    }
	    
	    
		private Krug.ObjectModel.ObjectModelBrowser browser;
		  
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		 
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
		 
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		 
		private Krug.GraphicEngine.Transformation Transformation_Text;
		 
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933;
		 
		private Krug.Tools.Binding.BoundValue _Hi;
		 
		private Krug.Tools.Binding.BoundValue _Param_UserName;

		 
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			
			 
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("6df3961b-b529-4933-8643-41bc0efa9e19"));
    		 
			_Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4fa85725-3126-4be5-8a0b-d17142f41159"));
    		 
			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
			 
			_OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactiona14a85b171514523a0c4c496750cd933);
			 
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
			 
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			 
			// A wrong type for any named source throws InvalidCastException here, so neither
			// handler is subscribed.
			Reactiona14a85b171514523a0c4c496750cd933 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");
			
			 
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			 
			Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
			
			 
			// This is called only after both subscriptions are in place. It creates the browser
			// that MySendEvent reads.
			_StartUserCode();
		}
		
		public void _Stop()
		{
			// Order: stop user code, remove both subscriptions through their proxies, then null
			// the fields. Clearing a proxy first would make its unsubscription throw.
			_StopUserCode();
			
			 
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			 
			Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
			
			 
			_OnOnTransformationText_Proxy = null;
			 
			_OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
			 
			_primitive = null;
			 
			Transformation_Text = null;
			 
			Reactiona14a85b171514523a0c4c496750cd933 = null;
			 
		}	
		
		 
		private void OnOnTransformationText(object sender, System.EventArgs e)
		{
			try
			{ 
			Krug.GraphicEngine.Algorithms.InOutValuePairCollection x = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
			// The Hi bound value object is passed, not the float property, along with a new empty
			// pair collection. The result overwrites Client.Text.
			string v = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Hi
			, x , (Krug.Tools.Scripting.IScriptModuleClient)Client , new System.Guid(@"a9a0f697-9ca5-4401-802e-ee28cd0ecf84"));
			Client.Text = v.ToString();
				 
			}
			catch (System.Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);	
			}
		}
		 
		private void OnReactiona14a85b171514523a0c4c496750cd933(object sender, System.EventArgs e)
		{
			try
			{
				// The input-field routine runs first. An exception from it skips MySendEvent and
				// is logged as a warning below.
				Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client , new System.Guid(@"2e6e2255-7971-4213-a024-d40e90d19986"));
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
				
			// The browser is created on this client. If creation fails, a warning is logged and
			// browser remains null.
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

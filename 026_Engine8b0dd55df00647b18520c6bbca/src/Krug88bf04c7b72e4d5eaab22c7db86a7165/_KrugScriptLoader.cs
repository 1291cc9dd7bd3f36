/*
 * Mirrors a limit editor for the bound Single argument Hi. The client's text follows the
 * Transformation_Text event through a string transformation. When its reaction starts, an
 * input-field step runs and an alarm-service event reports the change. _KrugScriptLoad resolves Hi
 * and Value_UserName, resolves the transformation and reaction sources, subscribes both handlers
 * through proxies, and then creates the ObjectModelBrowser in _StartUserCode. _Stop removes both
 * handlers before clearing the proxies and sources.
 */
namespace Krug88bf04c7b72e4d5eaab22c7db86a7165
{
	using System;
	using System.Linq;
	using System.Reflection; 
	using System.Diagnostics; 
	using Krug.ObjectModel.Trees;
    using Krug.Tools;
    using Krug.Tools.Binding;
    
    using Krug.Tools.Scripting.EventsBasedScripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.Tools.Logging;
    using Krug.Tools.Rtf;
    using Krug.Tools.Mathematics;
    using Krug.Tools.Mathematics.Expressions;
    using Krug.Tools.Scripting;
    using Krug.ObjectModel;
    using Krug.ObjectModel.AlarmServiceInterfaces;
    using Krug.GraphicEngine;
    using Krug.GraphicEngine.Primitives;
    using Krug.GraphicEngine.Algorithms;
    using Krug.GraphicEngine.Algorithms.Reactions;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private RtfText 						Client;   
        private ScriptModule 				Module; 
        private EventProxy 					_OnOnTransformationText_Proxy;
        private EventProxy 					_OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
        private RtfText 						_primitive;
        private Transformation 				Transformation_Text;
        private Reaction 					Reactiona14a85b171514523a0c4c496750cd933;
        private BoundValue 					_Hi;
        private BoundValue 					_Value_UserName;
        /// <summary>
        /// Filled by _StartUserCode and read only by MySendEvent; it is null if creation failed.
        /// </summary>
        private ObjectModelBrowser 			browser;
		
        
        
        
		
		/// <summary>
		/// If the argument is unbound, reads return a Single-typed default and writes have no
		/// effect.
		/// </summary>
		public System.Single Hi
        {
            get 
            {
				if (_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                return _Hi.GetValue().AsSingle;
            }
            set 
            {
				if (_Hi != null) _Hi.SetValue(new AttributeValue(value));
            }
        }
		
		public System.String Value_UserName
        {
            get 
            {
				if (_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                return _Value_UserName.GetValue().AsString;
            }
            set 
            {
				if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));
            }
        }
        
        
        
		/// <summary>
		/// Builds the event path from the browser's node and sends a simple event at levelHigh,
		/// with 500 passed through as given. The message text is Value_UserName followed by a fixed
		/// Russian sentence about the upper warning limit being changed.
		/// </summary>
		private void MySendEvent()
        {
            try
            {
                Krug.ObjectModel.Trees.ObjectTreeNode MyNode = browser.Node;
                // The event is skipped when the node's parent is a folder. A null browser or
                // parent throws into the catch, which writes a trace line rather than a Log.System
                // warning.
                if (!MyNode.Parent.IsFolder)
                {
                    string myPath = MyNode.FullName;
					AlarmServiceHelper.SendSimpleEvent(Client, myPath,
                        (uint)Krug.ObjectModel.AlarmServiceInterfaces.EventsConstants.levelHigh,
                        500, string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
                    
                }

            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(
						string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }
        
        
        
        
        public void _KrugScriptLoad(ScriptModule module)
        {
            
            Module = module;
            Client = (RtfText)module.Client;
			
			

            
            
            
            
            
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6df3961b-b529-4933-8643-41bc0efa9e19"));
            
            
            // Read at send time through the Value_UserName property, so the message uses whatever
            // the argument holds when the reaction fires.
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d736ed60-ddef-4a2d-b4ab-41d5a3816d0f"));

            
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            
            _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new EventProxy(OnReactiona14a85b171514523a0c4c496750cd933);
            

			
            
			
			



			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			// A wrong type throws on the cast, and a null result makes the subscription below
			// throw.
			Reactiona14a85b171514523a0c4c496750cd933 = (Reaction)Module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");
			
			
			
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			
			// Both subscriptions exist before _StartUserCode creates the browser.
			Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
            
			
            _StartUserCode();
        }
        
        public void _Stop()
        {
		
         _StopUserCode();
		
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			
			// Uses the stored proxy, so it has to run before the proxy is set to null.
			Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
			
			
                        
			
			_OnOnTransformationText_Proxy = null;
			
			_OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
			
            
            
			

			

			_primitive = null;
			Transformation_Text = null;

			
			Reactiona14a85b171514523a0c4c496750cd933 = null;
			
            
        }
		

		
		
		

        private void OnOnTransformationText(object sender, EventArgs e)
        {
			

            try
            {
				InOutValuePairCollection __invars = new InOutValuePairCollection();
				// The result replaces Client.Text; any exception is logged as a warning and the
				// text is left as it was.
				String __result = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Hi, __invars, Client, new Guid("a9a0f697-9ca5-4401-802e-ee28cd0ecf84"));
				Client.Text = __result.ToString();
			} 
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

        
		
		private void OnReactiona14a85b171514523a0c4c496750cd933(object sender, EventArgs e)
        {
			

            try
            {
				// MySendEvent runs only if this input step returns normally; otherwise the
				// exception is logged as a warning and no alarm event is sent.
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid("2e6e2255-7971-4213-a024-d40e90d19986"));
				MySendEvent();
			} 
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

        private void _StartUserCode()
        {
            try
            {
                // A failure is logged but not rethrown, so the load completes with browser still
                // null.
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        private void _StopUserCode()
        {
            
        }
    }
}

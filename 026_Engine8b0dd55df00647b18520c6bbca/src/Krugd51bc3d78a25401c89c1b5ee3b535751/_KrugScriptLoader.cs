/*
 * Keeps an RTF text primitive in step with the bound Single argument Low and reports changes when
 * the client's reaction starts. The transformation handler rewrites the text from Low. The
 * reaction handler runs an input-field step and then MySendEvent, which uses the
 * ObjectModelBrowser made in _StartUserCode and the Value_UserName argument. Load order is:
 * arguments, proxies, sources, subscriptions, browser. _Stop unsubscribes both handlers and then
 * clears them. The Low id and transformation id are the same as in the
 * Krug0cf01ef4568c4ab3b0fbde8a0453440c loader.
 */
namespace Krugd51bc3d78a25401c89c1b5ee3b535751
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
        private EventProxy 					_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy;
        private RtfText 						_primitive;
        private Transformation 				Transformation_Text;
        private Reaction 					Reaction188817be4bb04962a6f2b1fa86a2c76d;
        private BoundValue 					_Low;
        private BoundValue 					_Value_UserName;
        /// <summary>
        /// Null until _StartUserCode succeeds, and it stays null if creation threw; MySendEvent's
        /// catch absorbs the resulting failure.
        /// </summary>
        private ObjectModelBrowser 			browser;
		
        
        
        
		
		/// <summary>
		/// An unbound argument reads as a Single default and ignores writes, as for every bound
		/// property in these loaders.
		/// </summary>
		public System.Single Low
        {
            get 
            {
				if (_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                return _Low.GetValue().AsSingle;
            }
            set 
            {
				if (_Low != null) _Low.SetValue(new AttributeValue(value));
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
		/// Sends one simple event at levelHigh, with 500 passed as given, for the browser's node.
		/// The message is Value_UserName followed by a fixed Russian sentence about the lower
		/// warning limit being changed.
		/// </summary>
		private void MySendEvent()
        {
            try
            {
                Krug.ObjectModel.Trees.ObjectTreeNode MyNode = browser.Node;
                // The event is sent only when the node's parent is not a folder. A null browser or
                // parent throws, and the catch writes the time, client name and message to
                // System.Diagnostics.Trace.
                if (!MyNode.Parent.IsFolder)
                {
                    string myPath = MyNode.FullName;
					AlarmServiceHelper.SendSimpleEvent(Client, myPath,
                        (uint)Krug.ObjectModel.AlarmServiceInterfaces.EventsConstants.levelHigh,
                        500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
                    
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
			
			

            
            
            
            
            
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("328ee32e-4b3c-4339-bdbc-aa012be4c46d"));
            
            
            // Only MySendEvent reads this, through the property, so the message uses the
            // argument's value at the moment the reaction fires.
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("02b8c041-2358-46b6-a7ff-6b11bae7d893"));

            
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            
            _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = new EventProxy(OnReaction188817be4bb04962a6f2b1fa86a2c76d);
            

			
            
			
			



			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			// A wrong type throws on the cast, and a null result makes the ReactionStart
			// subscription below throw.
			Reaction188817be4bb04962a6f2b1fa86a2c76d = (Reaction)Module.Client.GetEventSourceInstance("Reaction188817be4bb04962a6f2b1fa86a2c76d");
			
			
			
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			
			// Both handlers are attached before the browser exists, so the reaction handler
			// depends on _StartUserCode having run.
			Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart += _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent;
            
			
            _StartUserCode();
        }
        
        public void _Stop()
        {
		
         _StopUserCode();
		
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			
			// Needs the proxy stored at load, so it comes before the proxies are set to null.
			Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart -= _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent;
			
			
                        
			
			_OnOnTransformationText_Proxy = null;
			
			_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = null;
			
            
            
			

			

			_primitive = null;
			Transformation_Text = null;

			
			Reaction188817be4bb04962a6f2b1fa86a2c76d = null;
			
            
        }
		

		
		
		

        private void OnOnTransformationText(object sender, EventArgs e)
        {
			

            try
            {
				InOutValuePairCollection __invars = new InOutValuePairCollection();
				// The result replaces Client.Text only if no exception occurs; otherwise a warning
				// is logged and the text is left as it was.
				String __result = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Low, __invars, Client, new Guid("b2f37bd7-bc9f-42bd-85b9-141e366d391c"));
				Client.Text = __result.ToString();
			} 
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

        
		
		private void OnReaction188817be4bb04962a6f2b1fa86a2c76d(object sender, EventArgs e)
        {
			

            try
            {
				// If this input step throws, MySendEvent is skipped and a warning is logged, so no
				// alarm event is sent for a failed step.
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid("ea0e65b7-fab8-4b52-9d80-7ac9b91ff501"));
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
                // A creation failure is logged as a warning and does not stop the load.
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

/*
 * Keeps an RTF text primitive in step with the bound Single argument HiHi. When the client's
 * reaction starts, it runs an input-field step and then reports the change to the alarm service.
 * _KrugScriptLoad resolves HiHi and Value_UserName, finds the transformation and reaction sources
 * by name, subscribes both through EventProxy objects, and finally creates an ObjectModelBrowser
 * in _StartUserCode. MySendEvent needs that browser and Value_UserName. The HiHi id and
 * transformation id are the same as in the Krugc728931803ef45d3b69b2ca59967d88e loader.
 */
namespace Krug54838670c65f464aaafbe6a4bc3954e5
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
        private EventProxy 					_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
        private RtfText 						_primitive;
        private Transformation 				Transformation_Text;
        private Reaction 					Reaction733956c041684465894f0fa9a6c54ca0;
        private BoundValue 					_HiHi;
        private BoundValue 					_Value_UserName;
        /// <summary>
        /// Set by _StartUserCode. If creation threw, it stays null, and MySendEvent then fails
        /// inside its own try, writing only a trace line.
        /// </summary>
        private ObjectModelBrowser 			browser;
		
        
        
        
		
		/// <summary>
		/// Like the other bound properties here, an unbound argument reads as the type's default
		/// AttributeValue and ignores writes.
		/// </summary>
		public System.Single HiHi
        {
            get 
            {
				if (_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                return _HiHi.GetValue().AsSingle;
            }
            set 
            {
				if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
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
		/// Sends one simple event through AlarmServiceHelper at the levelHigh constant, with 500
		/// passed as given. The message is Value_UserName followed by a fixed Russian sentence
		/// stating that the upper limit was changed; for example, a value of "op1" gives "op1. "
		/// and then that sentence.
		/// </summary>
		private void MySendEvent()
        {
            try
            {
                Krug.ObjectModel.Trees.ObjectTreeNode MyNode = browser.Node;
                // No event is sent when the node's parent is a folder. A null browser or parent
                // throws here, and failures in this try go to System.Diagnostics.Trace with the
                // time, the client's full name and the message, not to Log.System.
                if (!MyNode.Parent.IsFolder)
                {
                    string myPath = MyNode.FullName;
					AlarmServiceHelper.SendSimpleEvent(Client, myPath,
                        (uint)Krug.ObjectModel.AlarmServiceInterfaces.EventsConstants.levelHigh,
                        500, string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
                    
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
			
			

            
            
            
            
            
            // A null lookup result is tolerated by the properties. The transformation handler,
            // however, passes the BoundValue straight to the algorithm.
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
            
            
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("63244da1-470d-4213-8e09-f1fdf714f13c"));

            
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            
            _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new EventProxy(OnReaction733956c041684465894f0fa9a6c54ca0);
            

			
            
			
			



			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			// As with the other sources, a wrong type throws on the cast, and a null result makes
			// the ReactionStart subscription below throw.
			Reaction733956c041684465894f0fa9a6c54ca0 = (Reaction)Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
			
			
			
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			
			// Both handlers are attached before _StartUserCode creates the browser that the
			// reaction handler uses.
			Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
            
			
            _StartUserCode();
        }
        
        public void _Stop()
        {
		
         _StopUserCode();
		
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			
			// Uses the proxy captured at load, so both removals must come before the proxies are
			// set to null.
			Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
			
			
                        
			
			_OnOnTransformationText_Proxy = null;
			
			_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
			
            
            
			

			

			_primitive = null;
			Transformation_Text = null;

			
			Reaction733956c041684465894f0fa9a6c54ca0 = null;
			
            
        }
		

		
		
		

        private void OnOnTransformationText(object sender, EventArgs e)
        {
			

            try
            {
				InOutValuePairCollection __invars = new InOutValuePairCollection();
				String __result = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _HiHi, __invars, Client, new Guid("bd8f0ab0-70ac-4473-93c6-be1ce044e552"));
				Client.Text = __result.ToString();
			} 
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

        
		
		private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, EventArgs e)
        {
			

            try
            {
				// The input-field step runs first. If it throws, MySendEvent is skipped and only a
				// warning is logged, so an alarm event follows only a completed input step.
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid("a374d62a-d507-4dbc-88a5-2737707dc7cf"));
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
                // A failure here is logged as a warning and does not stop the load; browser stays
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

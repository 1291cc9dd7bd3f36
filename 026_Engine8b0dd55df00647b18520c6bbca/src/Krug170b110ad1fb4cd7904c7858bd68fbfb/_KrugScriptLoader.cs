/*
 * Rewrites the text of an RTF primitive from a bound String argument, UserName, whenever the
 * client's Transformation_Text event fires. _KrugScriptLoad resolves the argument by its id and
 * finds the event sources by name on the client. It then subscribes through an EventProxy and runs
 * the empty user-code start hook. _Stop removes the subscription and clears the references; it
 * reads the transformation and proxy fields, so it needs a prior successful load.
 */
namespace Krug170b110ad1fb4cd7904c7858bd68fbfb
{
	using System;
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
        private RtfText 						_primitive;
        private Transformation 				Transformation_Text;
        private BoundValue 					_UserName;
		
        
        
        
		
		/// <summary>
		/// For an unbound argument, reads give the default of a String-typed AttributeValue and
		/// writes are dropped.
		/// </summary>
		public System.String UserName
        {
            get 
            {
				if (_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                return _UserName.GetValue().AsString;
            }
            set 
            {
				if (_UserName != null) _UserName.SetValue(new AttributeValue(value));
            }
        }
        
        
        
        
        
        public void _KrugScriptLoad(ScriptModule module)
        {
            
            // Module must be stored first, because the argument lookup below goes through
            // Module.ArgumentEngine.
            Module = module;
            Client = (RtfText)module.Client;
			
			

            
            
            
            
            
            
            _UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9913b770-2372-413d-84ff-f902a1343931"));

            
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            

			
            
			
			



			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			// The source is found by name and cast directly. A source of another type throws here,
			// and a null result makes the += below throw.
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			
			
			
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            
			
            _StartUserCode();
        }
        
        public void _Stop()
        {
		
         _StopUserCode();
		
			// Removes the handler added at load; without this, transformations would keep calling
			// into this loader after it stops.
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			
			
			
			
			
                        
			
			// Cleared only after the unsubscription above, which still needs the proxy.
			_OnOnTransformationText_Proxy = null;
			
            
            
			

			

			_primitive = null;
			Transformation_Text = null;

			
            
            
        }
		

		
		
		

        private void OnOnTransformationText(object sender, EventArgs e)
        {
			

            try
            {
				InOutValuePairCollection __invars = new InOutValuePairCollection();
				// On success, the transformed string replaces Client.Text. On any exception, the
				// error is traced at Warning level and the old text stays.
				String __result = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _UserName, __invars, Client, new Guid("717ab27e-4bc6-410a-9456-df586c4f59e2"));
				Client.Text = __result.ToString();
			} 
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

        private void _StartUserCode()
        {
            
        }

        private void _StopUserCode()
        {
            
        }
    }
}

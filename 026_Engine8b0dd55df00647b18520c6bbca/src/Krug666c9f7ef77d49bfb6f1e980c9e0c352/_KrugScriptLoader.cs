/*
 * Updates an RTF text primitive from the bound Single argument LowLow. Each time the client's
 * Transformation_Text event fires, the current text and the bound value are transformed, and the
 * result is written back. Loading resolves the argument and event sources and then subscribes
 * through an EventProxy. _Stop undoes the subscription before releasing the proxy and the sources.
 */
namespace Krug666c9f7ef77d49bfb6f1e980c9e0c352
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
        private RtfText 						_primitive;
        private Transformation 				Transformation_Text;
        private BoundValue 					_LowLow;
		
        
        
        
		
		/// <summary>
		/// Without a bound value, reads return the Single default of a new AttributeValue, and
		/// assignments are discarded silently.
		/// </summary>
		public System.Single LowLow
        {
            get 
            {
				if (_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                return _LowLow.GetValue().AsSingle;
            }
            set 
            {
				if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value));
            }
        }
        
        
        
        
        
        public void _KrugScriptLoad(ScriptModule module)
        {
            
            Module = module;
            Client = (RtfText)module.Client;
			
			

            
            
            
            
            
            
            // The cast of the argument engine is unguarded, so an engine of another type aborts
            // the load with an exception.
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("28f0a0fe-c2cb-4df1-9d02-ed8933b70f99"));

            
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            

			
            
			
			



			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			// Resolved by name on the client; a null result would make the subscription below
			// throw.
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			
			
			
			// Subscribes the proxy's OnEvent rather than the method itself, so removal in _Stop
			// matches the same delegate.
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            
			
            _StartUserCode();
        }
        
        public void _Stop()
        {
		
         _StopUserCode();
		
			// Must precede the nulling of the proxy below, since the removal reads it.
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			
			
			
			
			
                        
			
			_OnOnTransformationText_Proxy = null;
			
            
            
			

			

			_primitive = null;
			Transformation_Text = null;

			
            
            
        }
		

		
		
		

        private void OnOnTransformationText(object sender, EventArgs e)
        {
			

            try
            {
				InOutValuePairCollection __invars = new InOutValuePairCollection();
				// The transformation receives the current text, the BoundValue object and an empty
				// input collection. A failure is logged as a warning, and the text keeps its
				// previous value.
				String __result = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _LowLow, __invars, Client, new Guid("bfa28e4b-54dc-4bde-b501-f3e7d4490217"));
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

/*
 * Binds an RTF text primitive to the bound Single argument HiHi. Each Transformation_Text event
 * runs the client's current text and the bound value through a string transformation and writes
 * the result back. Loading resolves the argument and sources and subscribes through an EventProxy.
 * _Stop unsubscribes before clearing the proxy and sources. It uses the same argument id and
 * transformation id as the Krug54838670c65f464aaafbe6a4bc3954e5 loader, but has no reaction
 * handling.
 */
namespace Krugc728931803ef45d3b69b2ca59967d88e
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
        private BoundValue 					_HiHi;
		
        
        
        
		
		/// <summary>
		/// When the argument is unbound, the getter gives a Single default from a new
		/// AttributeValue, and the setter drops the value.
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
        
        
        
        
        
        public void _KrugScriptLoad(ScriptModule module)
        {
            
            Module = module;
            Client = (RtfText)module.Client;
			
			

            
            
            
            
            
            
            // This cast is not guarded; an engine of another type aborts the load with an
            // exception.
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));

            
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            

			
            
			
			



			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			// Resolved by name and cast directly; a null result makes the subscription below
			// throw.
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			
			
			
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            
			
            _StartUserCode();
        }
        
        public void _Stop()
        {
		
         _StopUserCode();
		
			// Reads the proxy, so it must come before the proxy is set to null.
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
				// Passes the BoundValue object and an empty input collection to the
				// transformation. Any exception is logged as a warning, and Client.Text stays
				// unchanged.
				String __result = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _HiHi, __invars, Client, new Guid("bd8f0ab0-70ac-4473-93c6-be1ce044e552"));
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

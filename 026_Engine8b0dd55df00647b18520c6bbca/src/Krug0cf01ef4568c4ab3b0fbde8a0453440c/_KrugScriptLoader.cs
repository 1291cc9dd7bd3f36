/*
 * Drives an RTF text primitive from one bound Single argument, Low. When the client's
 * Transformation_Text event fires, the current text and the bound value go through a string
 * transformation, and the result replaces the text. The host calls _KrugScriptLoad first, which
 * captures the module and client, resolves the argument and event sources, and subscribes. _Stop
 * then unsubscribes and drops the references, so it relies on a completed load. The argument id
 * and transformation id match those in the Krugd51bc3d78a25401c89c1b5ee3b535751 loader.
 */
namespace Krug0cf01ef4568c4ab3b0fbde8a0453440c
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
        private BoundValue 					_Low;
		
        
        
        
		
		/// <summary>
		/// If no bound value was found, the getter yields the default of a fresh Single-typed
		/// AttributeValue. The setter then does nothing, so writes are lost without any error.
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
        
        
        
        
        
        public void _KrugScriptLoad(ScriptModule module)
        {
            
            Module = module;
            Client = (RtfText)module.Client;
			
			

            
            
            
            
            
            
            // This cast and the earlier cast of module.Client both sit outside any try. An engine
            // or client of another type makes the whole load throw.
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("328ee32e-4b3c-4339-bdbc-aa012be4c46d"));

            
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            

			
            
			
			



			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			
			
			
			// The handler is wrapped in a proxy, and the proxy's OnEvent delegate is what gets
			// subscribed, so _Stop can remove exactly the same delegate.
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            
			
            _StartUserCode();
        }
        
        public void _Stop()
        {
		
         _StopUserCode();
		
			// This removal reads the proxy, so it has to run before the proxy field is set to null
			// below.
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
				// The BoundValue object itself, not its Single, is passed along with an empty
				// input collection. Any exception, including ToString on a null result, is logged
				// as a warning and leaves Client.Text unchanged.
				String __result = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Low, __invars, Client, new Guid("b2f37bd7-bc9f-42bd-85b9-141e366d391c"));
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

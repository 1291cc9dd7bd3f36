/*
 * Resolves the bound HiHi and Value_UserName arguments and looks up the primitive, transformation
 * and reaction sources on the client. It creates no proxies and attaches no handlers, so no code
 * here runs in response to those sources. The bound values are reachable only through the two
 * properties. The HiHi argument id matches the one used by the
 * Krug54838670c65f464aaafbe6a4bc3954e5 and Krugc728931803ef45d3b69b2ca59967d88e loaders.
 */
namespace Krugaa74522e8997400fb7da6105ceb3efe4
{
	using System;
	using System.Linq;
	using System.Reflection; 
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
        private RtfText 						_primitive;
        private Transformation 				Transformation_Text;
        private Reaction 					Reaction733956c041684465894f0fa9a6c54ca0;
        private BoundValue 					_HiHi;
        private BoundValue 					_Value_UserName;
		
        
        
        
		
		/// <summary>
		/// An unbound argument reads as the default of a Single-typed AttributeValue, and writes to
		/// it are ignored.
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
        
        
        
        
        
        public void _KrugScriptLoad(ScriptModule module)
        {
            
            Module = module;
            Client = (RtfText)module.Client;
			
			

            
            
            
            
            
            // The engine cast is unguarded, so an engine of another type makes the load throw
            // before any source is looked up.
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
            
            
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcccb4c9-b51b-477a-a214-7cfa615d7c7b"));


            

			
            
			
			



			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			
			// The cast still throws for a source of another type, but a null result is simply
			// stored, since nothing here dereferences it.
			Reaction733956c041684465894f0fa9a6c54ca0 = (Reaction)Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
			
			
			
			
            
			
            _StartUserCode();
        }
        
        public void _Stop()
        {
		
         // Nothing was subscribed at load, so stopping only runs the empty hook and clears the
         // source references.
         _StopUserCode();
		
			
			
			
			
			
                        
			
            
            
			

			

			// The bound values and the Module and Client fields are kept after stop; only the
			// three sources are cleared.
			_primitive = null;
			Transformation_Text = null;

			
			Reaction733956c041684465894f0fa9a6c54ca0 = null;
			
            
        }

		private void _StartUserCode()
        {
            
        }

        private void _StopUserCode()
        {
            
        }
    }
}

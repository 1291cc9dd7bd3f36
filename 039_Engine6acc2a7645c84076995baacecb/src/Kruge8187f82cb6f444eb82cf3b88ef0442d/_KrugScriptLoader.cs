/*
 * Attaches a script module to a Table primitive without binding any values or subscribing to any
 * events. _KrugScriptLoad stores the module and client, resolves the "_primitive" source and runs
 * the user-code hook. _Stop runs the stop hook and then clears that reference.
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

namespace Kruge8187f82cb6f444eb82cf3b88ef0442d
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.PrimitiveTable.Table Client;
		private ScriptModule Module;
		
		    
		private Krug.GraphicEngine.Primitives.PrimitiveTable.Table _primitive;
		 
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)module.Client;
			
			 
			// If "_primitive" is registered with a type other than Table, the cast throws
			// InvalidCastException and the load stops before _StartUserCode.
			_primitive = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)Module.Client.GetEventSourceInstance("_primitive");
			 
			_StartUserCode();
		}
		
		public void _Stop()
		{
			// The stop hook runs while _primitive is still set, and the reference is cleared only
			// afterwards.
			_StopUserCode();
			
			 
			_primitive = null;
			 
		}	
		
		

		
		

	        
	    
	        
		private void _StartUserCode()
		{
			 
			try
			{
				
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

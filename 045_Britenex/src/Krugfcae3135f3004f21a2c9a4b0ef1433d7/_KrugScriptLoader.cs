/*
 * Binds to an RtfText client without handling any events. Load stores the module, the client and
 * the source named "_primitive", then runs the start hook. _Stop runs the stop hook and then
 * clears _primitive.
 */
namespace Krugfcae3135f3004f21a2c9a4b0ef1433d7 {
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		Krug.GraphicEngine.Primitives.RtfText Client;
		Krug.Tools.Scripting.ScriptModule Module;
		Krug.GraphicEngine.Primitives.RtfText _primitive;
		/// <summary>
		/// Direct casts, so a client or source of another type throws InvalidCastException to the
		/// caller.
		/// </summary>
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			_primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
		    _StartUserCode();
		}
		
		public void _Stop(){		    
		    _StopUserCode();

			_primitive = null;
		}
		#region User's event handlers
		#endregion		
	    void _StartUserCode(){
	    	try{
	    	
	    	}
	    	catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}
	    }
	    /// <summary>
	    /// Exceptions here are logged as warnings, so _Stop still clears _primitive.
	    /// </summary>
	    void _StopUserCode(){
	    	try{
	    	
	    	}
	    	catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}
	    }
		
	}	
}

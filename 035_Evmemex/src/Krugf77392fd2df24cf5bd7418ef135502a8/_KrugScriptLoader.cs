/*
 * Attaches a script to an RtfText primitive. Loading stores the module, its client and the
 * "_primitive" event source, then runs the start hook. Stopping runs the stop hook and then
 * releases the primitive.
 */
namespace Krugf77392fd2df24cf5bd7418ef135502a8 {
	/// <summary>
	/// Deriving from MarshalByRefObject lets code in another application domain use this instance
	/// through a proxy rather than a copy.
	/// </summary>
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		Krug.GraphicEngine.Primitives.RtfText _primitive;
		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module) {
			this.Module = module;
			this.Client = (Krug.GraphicEngine.Primitives.RtfText)(Krug.GraphicEngine.Primitives.RtfText)module.Client;
			this._primitive = 			(Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive")
;			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();
			this._primitive = null;
			
		}
		void _StartUserCode() {
			try {
				
			} catch( System.Exception e) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		void _StopUserCode() {
			try {
				
			} catch( System.Exception e) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

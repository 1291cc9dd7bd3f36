/*
 * Attaches a script to a StrightLine primitive. Loading stores the module, its client and the
 * "_primitive" event source, then runs the start hook. Stopping runs the stop hook and then
 * releases the primitive.
 */
namespace Krug3b46e6ada3d748efbfaa57d78e406cf0 {
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		
		private Krug.GraphicEngine.Primitives.StrightLine Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		Krug.GraphicEngine.Primitives.StrightLine _primitive;
		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module) {
			this.Module = module;
			// If the module's client is not a StrightLine, this cast throws and loading ends
			// before the start hook runs.
			this.Client = (Krug.GraphicEngine.Primitives.StrightLine)(Krug.GraphicEngine.Primitives.StrightLine)module.Client;
			this._primitive = 			(Krug.GraphicEngine.Primitives.StrightLine)Module.Client.GetEventSourceInstance("_primitive")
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

/*
 * Attaches a script to a Table primitive. Loading stores the module, its client and the
 * "_primitive" event source, then runs the start hook. Stopping runs the stop hook and then
 * releases the primitive.
 */
namespace Krugec7962ab67074660818301f88876a813 {
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		
		private Krug.GraphicEngine.Primitives.PrimitiveTable.Table Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		Krug.GraphicEngine.Primitives.PrimitiveTable.Table _primitive;
		public void _KrugScriptLoad( Krug.Tools.Scripting.ScriptModule module) {
			this.Module = module;
			// If the module's client is not a PrimitiveTable.Table, this cast throws and loading
			// ends before the start hook runs.
			this.Client = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)(Krug.GraphicEngine.Primitives.PrimitiveTable.Table)module.Client;
			this._primitive = 			(Krug.GraphicEngine.Primitives.PrimitiveTable.Table)Module.Client.GetEventSourceInstance("_primitive")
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

/*
 * Binds a script to a Mnemoscheme. Loading stores the module, casts its client to Mnemoscheme,
 * fetches the "_primitive" event source from that client, and then calls the start hook. Stopping
 * calls the stop hook first and then drops _primitive. Each hook catches any exception and traces
 * it as a warning with id 0.
 */
using System;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.GraphicEngine.Scripting;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine;
using Krug.SCADA.Core.Desktops;
namespace Krug62fb719b02bb41adbb1c1b82902097ad
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
	{
		#region Declare

		private Krug.GraphicEngine.Mnemoscheme Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Mnemoscheme _primitive;

		#endregion

		#region Scripting

		#region Load-Stop

		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module = module;
			// The explicit cast throws InvalidCastException when the module's client is some other
			// type, and loading stops before the start hook.
			this.Client = (Krug.GraphicEngine.Mnemoscheme)module.Client;


			// Инициализация переменных
			this._primitive = (Krug.GraphicEngine.Mnemoscheme)this.Module.Client.GetEventSourceInstance("_primitive");

			// Called last, when every field is already assigned.
			this._StartUserCode();

		}

		public void _Stop()
		{
			// Called while _primitive is still set, so stop code can still use it.
			this._StopUserCode();

			// Обнуление переменных
			this._primitive = null;
		}

		#endregion

		#endregion

		#region User Methods

		private void _StartUserCode()
		{
			try {

			} catch (System.Exception exc) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		private void _StopUserCode()
		{
			try {

			} catch (System.Exception exc) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}
}

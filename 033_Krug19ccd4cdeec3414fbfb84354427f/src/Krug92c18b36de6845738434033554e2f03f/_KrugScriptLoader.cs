/*
 * Binds a script to a Scene2. The load method keeps the module, casts its client to Scene2,
 * fetches the "_primitive" event source from that client, and then enters the start hook. The stop
 * method leaves through the stop hook before clearing _primitive. Both hooks trap and trace any
 * exception as a warning.
 */
using System;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.GraphicEngine.Scripting;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.SCADA.Core.Primitives;
namespace Krug92c18b36de6845738434033554e2f03f
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
	{
		#region Declare

		private Krug.SCADA.Core.Primitives.Scene2 Client;
		private ScriptModule Module;
		private Krug.SCADA.Core.Primitives.Scene2 _primitive;

		#endregion

		#region Scripting

		#region Load-Stop

		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module = module;
			// The explicit cast throws InvalidCastException for a client that is not a Scene2, so
			// nothing after it runs.
			this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;


			// Инициализация переменных
			this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");

			// Invoked once Module, Client and _primitive are all assigned.
			this._StartUserCode();

		}

		public void _Stop()
		{
			// Runs before _primitive is set to null, so stop code still sees it.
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

/*
 * Script loader for a mnemoscheme that subscribes to no events. Load stores the module, casts its
 * client to Mnemoscheme, fetches the "_primitive" event source and then runs the start hook. _Stop
 * runs the stop hook and clears _primitive. The try blocks in both hooks contain no statements, so
 * the hooks currently do nothing.
 */
using System;
using Krug;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Persistences;
using Krug.Tools.TypedNames;
using Krug.ObjectModel.HistoricalService;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Experimental;
using Krug.GraphicEngine.Primitives;
using Krug.ComplexConditions;

namespace Krugbcca3223ed184502b92137ff2332ed5d
{
    public sealed class _KrugScriptLoader : System.MarshalByRefObject , IStandartScript
    {
    	private Krug.GraphicEngine.Mnemoscheme Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			// The as-cast gives null for a client of another type, while the explicit cast on the
			// next line throws instead.
			this.Client = module.Client as Krug.GraphicEngine.Mnemoscheme;
			this._primitive = (Krug.GraphicEngine.Mnemoscheme) Module.Client.GetEventSourceInstance("_primitive");
			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
			this._primitive = null;
		}
		private void _StartUserCode()
		{
			try {
			} catch (System.Exception ex) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,(int)0, ex);
			}
		}		
		private void _StopUserCode()
		{
            try {
			} catch (System.Exception ex) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,(int)0, ex);
			}
		}

		private Krug.GraphicEngine.Mnemoscheme _primitive;
    }
}

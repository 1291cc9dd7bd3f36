/*
 * Attaches a script to a Rectangle client. Loading stores the module, casts its client and the
 * "_primitive" event source to Rectangle, then runs the start hook. Stopping runs the stop hook
 * and drops the primitive reference. Both hooks log any exception as a warning instead of
 * rethrowing it.
 */
namespace Krug0a2f7158b0204e6889255b5e154e64c3
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;
	using Krug.Tools.Scripting;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Primitives;
	using Krug.Tools;
	using Krug.Tools.Scripting.EventsBasedScripting;
	using CurrentValueArchive= Krug.SCADA.Core.Desktops.Controls.SCADAControl.Infrastructure.Infrastructure.CurrentValueArchive;
	using Krug.SCADA.Core.Desktops.Controls.SCADAControl.Infrastructure.Infrastructure;
	using Reaction= Krug.GraphicEngine.Algorithms.Reactions.Reaction;
	using Krug.Tools.Colors;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Rectangle 
			Client;
		ScriptModule 
			Module;
		
		
		Rectangle 
			_primitive;

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// Throws InvalidCastException if the module's client is not a Rectangle, which ends
			// the load before _StartUserCode runs.
			Client = (Rectangle)module.Client;
			_primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}


		private void _StartUserCode()
		{
			try{
			}
			catch(Exception exception)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception exception)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
	}
}

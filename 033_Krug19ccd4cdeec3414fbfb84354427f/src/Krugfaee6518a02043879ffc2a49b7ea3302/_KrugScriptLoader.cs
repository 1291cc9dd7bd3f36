/*
 * Attaches to a Group client without subscribing to any event: loading stores the module, casts
 * the client, fetches the "_primitive" event source and calls the start hook. _Stop calls the stop
 * hook and drops that source.
 */
using System;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Colors;
using Krug.ObjectModel.HistoricalService;
using Krug.SCADA.Core;
using Krug.GraphicEngine.Algorithms;

namespace Krugfaee6518a02043879ffc2a49b7ea3302
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Group Client;
		private ScriptModule Module;	
	
		private Krug.GraphicEngine.Group _primitive = null;
		#region IStandartScript implementation 

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			// Both this cast and the one below require Group instances; another type throws
			// InvalidCastException and stops loading before _StartUserCode.
			Client = (Krug.GraphicEngine.Group)module.Client;
			_primitive = (Krug.GraphicEngine.Group)Module.Client.GetEventSourceInstance("_primitive");
			
			_StartUserCode();
		}
		

		/// <summary>
		/// Runs the stop hook first and then clears _primitive; Client and Module keep their
		/// references.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		#endregion
		
		/// <summary>
		/// An exception is traced as a warning and not rethrown.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
    
}

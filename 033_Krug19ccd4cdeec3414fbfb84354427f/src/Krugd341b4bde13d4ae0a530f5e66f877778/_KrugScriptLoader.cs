/*
 * Binds to a rectangle client with no events: loading stores the module and client, fetches the
 * "_primitive" event source and calls the start hook, and _Stop calls the stop hook and releases
 * that source.
 */
using System;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Colors;
using Krug.ObjectModel.HistoricalService;
using Krug.SCADA.Core;
using Krug.GraphicEngine.Algorithms;

namespace Krugd341b4bde13d4ae0a530f5e66f877778
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;	
	
		private Krug.GraphicEngine.Primitives.Rectangle _primitive = null;
		#region IStandartScript implementation 

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			// A client that is not a Rectangle throws InvalidCastException here, before
			// _StartUserCode runs.
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			
			_StartUserCode();
		}
		

		/// <summary>
		/// Client and Module remain set after stopping; only _primitive is cleared.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		#endregion
		
		/// <summary>
		/// Any exception is traced as a warning, so loading still finishes.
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

/*
 * Runs as a script attached to a Table primitive that subscribes to no events. Load stores the
 * module, casts its client to Table, looks up the "_primitive" event source and calls the start
 * hook. _Stop calls the stop hook and releases _primitive.
 */
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives.PrimitiveTable;
using Krug.Tools.Scripting.EventsBasedScripting;
using System;
using Krug.Tools.Scripting;
namespace Krugf55bfbaa26af4d408acdbc8cdea32820
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Krug.GraphicEngine.Primitives.PrimitiveTable.Table Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.PrimitiveTable.Table _primitive;
		public void _KrugScriptLoad( ScriptModule module )
		{
			Module = module;
			// The cast throws InvalidCastException if the module's client is not a Table, before
			// the start hook runs.
			Client = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)module.Client;
			_primitive = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)Module.Client.GetEventSourceInstance( "_primitive" );
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		private void _StartUserCode()
		{
			try
			{
				
			}
			catch( Exception exc )
			{
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
			}
		}
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch( Exception exc )
			{
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
			}
		}
	}
}

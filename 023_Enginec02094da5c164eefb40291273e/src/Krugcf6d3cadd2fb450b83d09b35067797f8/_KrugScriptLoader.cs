/*
 * Attaches to a Rectangle client with no event handlers. _KrugScriptLoad stores the module, casts
 * the client and the "_primitive" event source to Rectangle, then calls the start hook. _Stop
 * calls the stop hook and clears the primitive. A client of another type makes the casts throw and
 * ends the load.
 */
namespace Krugcf6d3cadd2fb450b83d09b35067797f8
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;
	using Krug.Tools.Scripting;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Primitives;
	using Krug.Tools;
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

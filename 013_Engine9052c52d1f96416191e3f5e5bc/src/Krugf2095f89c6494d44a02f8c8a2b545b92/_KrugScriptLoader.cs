/*
 * Script loader whose module client must be a Rectangle. On load it keeps the module, casts the
 * client and the "_primitive" event source to Rectangle, and runs the start hook. On stop it runs
 * the stop hook, then clears _primitive.
 */
using System;

using Krug.GraphicEngine.Primitives;

using Krug.Tools.Scripting;

using Krug.Tools.Logging;

namespace Krugf2095f89c6494d44a02f8c8a2b545b92
{
	public sealed class _KrugScriptLoader: MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		Krug.GraphicEngine.Primitives.Rectangle Client;
		Krug.Tools.Scripting.ScriptModule Module;
		Krug.GraphicEngine.Primitives.Rectangle _primitive;
			
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			 _primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			 _StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			 _primitive = null;
		}

		/// <summary>
		/// An exception from the hook body is written to Log.System as a warning with id 0 and is
		/// not passed to the caller of _KrugScriptLoad.
		/// </summary>
		void _StartUserCode()
		{	try 
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{	try 
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}

}

/*
 * Script loader for a module whose client is a StrightLine. _KrugScriptLoad stores the module,
 * casts its client and the "_primitive" event source to StrightLine, then runs the start hook.
 * _Stop runs the stop hook and then drops the primitive.
 */
using System;

using Krug.GraphicEngine.Primitives;

using Krug.Tools.Scripting;

using Krug.Tools.Logging;

namespace Krug331c142eb37f4e73a36637ed83c9897f
{
	public sealed class _KrugScriptLoader: MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		Krug.GraphicEngine.Primitives.StrightLine Client;
		Krug.Tools.Scripting.ScriptModule Module;
		Krug.GraphicEngine.Primitives.StrightLine _primitive;
			
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.StrightLine)module.Client;
			 _primitive = (Krug.GraphicEngine.Primitives.StrightLine)Module.Client.GetEventSourceInstance("_primitive");
			 _StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			 _primitive = null;
		}

		/// <summary>
		/// An exception from the hook body is logged as a warning with event id 0 and is not
		/// rethrown to the caller.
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

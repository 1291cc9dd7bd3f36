/*
 * Script loader whose module client must be an RtfText. _KrugScriptLoad stores the module, casts
 * the client and the "_primitive" event source to RtfText, then runs the start hook. _Stop runs
 * the stop hook and drops the primitive.
 */
using System;

using Krug.GraphicEngine.Primitives;

using Krug.Tools.Scripting;

using Krug.Tools.Logging;

namespace Kruge67aaba92bb94898a78ad8b96b25b90b
{
	public sealed class _KrugScriptLoader: MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		Krug.GraphicEngine.Primitives.RtfText Client;
		Krug.Tools.Scripting.ScriptModule Module;
		Krug.GraphicEngine.Primitives.RtfText _primitive;
			
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			// A client of any type other than RtfText makes this cast throw InvalidCastException
			// before the start hook is reached.
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			 _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
			 _StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			 _primitive = null;
		}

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

/*
 * Binds a script to its host module: loading stores the module, casts its client to Mnemoscheme,
 * fetches the event source named "_primitive" and then runs the start hook, while stopping runs
 * the stop hook and drops that reference.
 */
using System;

using Krug.GraphicEngine;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools;

using Binding = Krug.Tools.Binding;
using Krug.Tools.Scripting.Arguments;

namespace Krug2b1143c56c0b4cafbbdf366c93083cb9
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
		private Mnemoscheme Client;
        
		private ScriptModule Module;

		private Mnemoscheme _primitive;




		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Mnemoscheme)module.Client;
			
			
	
_primitive = (Mnemoscheme)Module.Client.GetEventSourceInstance("_primitive");
	

			// Runs last, so the hook can already use Module, Client and _primitive.
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();

_primitive = null;
	

		}
		


        

#region Специальные пользовательские методы

		private void _StartUserCode()
		{
			try
            {
				
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,
                                     0, exc);
            }
		}
		
		private void _StopUserCode()
		{
			// A failure here is logged as a warning and swallowed, so _Stop still clears
			// _primitive.
			try
            {
				
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,
                                     0, exc);
            }
		}
#endregion		
		
	}
}

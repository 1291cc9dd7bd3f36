/*
 * Attaches a script to a Mnemoscheme element. Loading stores the module, casts its client to
 * Mnemoscheme, resolves the "_primitive" event source and then calls the start hook. Stopping
 * calls the stop hook and clears that field. No handlers are attached, so this script has no work
 * between load and stop.
 */
using System;
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Primitives.Collections;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine.VisibilityConditions;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;

namespace Krug6b488be5edd14f238ac97c12e798d096
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        Mnemoscheme Client;
        ScriptModule Module;
		
		Mnemoscheme _primitive;

		
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
            // This cast throws InvalidCastException when the module's client is some other element
            // type.
            Client = (Mnemoscheme)module.Client;
			

			
			_primitive = (Mnemoscheme)Module.Client.GetEventSourceInstance("_primitive");
            _StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();

			_primitive = null;
		}


        void _StartUserCode()
        {
			try{
			}
			catch(Exception ee){
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning ,0, ee);
			}
		}
		
		void _StopUserCode()
        {
            try
            {
            }
			catch(Exception ee){
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning ,0, ee);
			}
        }


    }
}

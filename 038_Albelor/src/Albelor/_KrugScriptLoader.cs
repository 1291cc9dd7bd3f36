/*
 * Binds a script to a straight-line primitive supplied by its ScriptModule. _KrugScriptLoad stores
 * the module, casts its client and looks up the "_primitive" event source, then runs the start
 * hook. _Stop runs the stop hook and drops that reference. No event handlers are attached here.
 */
using System;
using Krug.Consts;
using Krug.Tools;
using Krug.Tools.Chart;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.ToolsGraphicEngine;

using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;


namespace Albelor
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
	    private StrightLine      Client;
        private ScriptModule Module;
	    // Sources
		private StrightLine              _primitive;
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // The cast throws InvalidCastException if the module's client is not a StrightLine,
            // which aborts the load before the start hook runs.
            Client = (StrightLine)module.Client;

			
             
			
			
			// EventSources
			_primitive = (StrightLine)Module.Client.GetEventSourceInstance("_primitive");
			
			

			// Start 
            _StartUserCode();
        }
        public void _Stop()
        {
			_StopUserCode();
			
			
			
			
			// Sources	
			_primitive = null;


		}

		// Code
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

/*
 * Binds a script to a Rectangle host. _KrugScriptLoad stores the module, its client and the
 * "_primitive" event source, then runs the start hook. _Stop runs the stop hook and then drops the
 * primitive reference. Both hooks log any exception as a warning instead of passing it to the
 * caller.
 */
namespace Evmemex
{
    using System;
    using Krug;
    using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.EventsBasedScripting;
    using Krug.GraphicEngine;
    using Krug.GraphicEngine.Primitives;

    public sealed class _KrugScriptLoader: MarshalByRefObject, IStandartScript
    {
		private Rectangle Client;
		private ScriptModule Module;
		
		public _KrugScriptLoader()
		{
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
		    this.Module = module;
			this.Client = (Rectangle)module.Client;
			// The source is looked up by name on the client, and the cast throws if the object
			// returned is not a Rectangle.
			this._primitive = (Rectangle)module.Client.GetEventSourceInstance("_primitive");
		    this._StartUserCode();
		}
		public void _Stop()
        {
		    this._StopUserCode();
			this._primitive = null;
        }
		private Rectangle _primitive;
        private void _StartUserCode()
        {
            try 
		    {
		    }
			catch(Exception e)
			{
			    Log.System.TraceData(System.Diagnostics.TraceEventType.Warning ,0,e);	
			}
        }
        private void _StopUserCode()
        {
            try 
		    {
		    }
			catch(Exception e)
			{
			    Log.System.TraceData(System.Diagnostics.TraceEventType.Warning ,0,e);	
			}
        }
	}
}

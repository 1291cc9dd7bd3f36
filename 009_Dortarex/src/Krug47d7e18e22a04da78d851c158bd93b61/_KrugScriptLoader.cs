/*
 * Minimal script for a Rectangle client. Loading stores the module, casts its client, looks up the
 * "_primitive" event source and runs _StartUserCode. _Stop runs _StopUserCode and drops the
 * primitive. It binds no values and subscribes to no events.
 */
namespace Krug47d7e18e22a04da78d851c158bd93b61
{
    using System;
    using Krug.Tools.Scripting;
    using Krug.GraphicEngine.Primitives;
    using Krug.Tools.Logging;    

    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private Rectangle Client;
        
        private ScriptModule Module;
        
        private Rectangle _primitive;
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // Throws InvalidCastException before _StartUserCode if the module's client is not a
            // Rectangle.
            Client = (Rectangle)module.Client;
            _primitive = ((Rectangle)Module.Client.GetEventSourceInstance("_primitive"));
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
            catch (Exception e)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
    }
}

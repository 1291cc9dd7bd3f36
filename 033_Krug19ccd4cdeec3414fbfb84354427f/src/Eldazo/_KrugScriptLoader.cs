/*
 * Attaches a script with no event handlers to a Scene2 client. Load stores the module, casts its
 * client, looks up the "_primitive" event source and runs _StartUserCode. _Stop runs _StopUserCode
 * and clears _primitive. Both hooks have empty try blocks that would log any exception as a
 * warning.
 */
namespace Eldazo
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private Krug.SCADA.Core.Primitives.Scene2 _primitive;
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            // The cast throws InvalidCastException if the module's client is not a Scene2, before
            // _StartUserCode runs.
            Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
            _primitive = (Krug.SCADA.Core.Primitives.Scene2)Module.Client.GetEventSourceInstance("_primitive");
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
            catch (System.Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (System.Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
    }
}

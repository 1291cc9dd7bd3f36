/*
 * Attaches a script with no event handlers to an RTF text client. Load casts the client, looks up
 * "_primitive" and runs the empty _StartUserCode hook. _Stop runs the empty _StopUserCode hook and
 * clears _primitive. Each hook logs any exception as a warning.
 */
namespace Obberio
{
    public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.GraphicEngine.Primitives.RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            // The cast throws InvalidCastException if the module's client is not an RtfText.
            Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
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

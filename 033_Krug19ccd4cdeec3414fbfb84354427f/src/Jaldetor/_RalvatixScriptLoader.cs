/*
 * Ties script code to a Group primitive provided by a ScriptModule. The load method records the
 * module, reads the Client and the "_primitive" event source as Group instances and runs the start
 * hook. The stop method runs the stop hook and then nulls the primitive, in that order.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Krug.Tools.Scripting;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.HistoricalService;

namespace Jaldetor
{
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        #region Fields

        private Krug.GraphicEngine.Group Client;
        private ScriptModule Module;
        private Krug.GraphicEngine.Group _primitive;

        #endregion

        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Krug.GraphicEngine.Group)module.Client;
            // The lookup result is cast explicitly, so a source that is not a Group throws here
            // and the start hook is never reached.
            this._primitive = (Krug.GraphicEngine.Group)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop()
        {
            this._StopUserCode();
            this._primitive = null;
        }

        void _StartUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
    }
}

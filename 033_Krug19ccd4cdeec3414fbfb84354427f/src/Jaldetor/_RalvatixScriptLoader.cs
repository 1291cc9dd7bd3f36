using System;
using System.Diagnostics;
using System.Windows.Forms;

using Ralvatix.Tools.Scripting;
using Ralvatix.ObjectModel.Binding;
using Ralvatix.ObjectModel.HistoricalService;

namespace Jaldetor
{
    /// <summary>
    /// Script for a Group element that only binds its host and "_primitive"; load and stop do no
    /// other work.
    /// </summary>
    public sealed class _RalvatixScriptLoader : MarshalByRefObject, IStandartScript
    {
        #region Fields

        private Ralvatix.GraphicEngine.Group Client;
        private ScriptModule Module;
        private Ralvatix.GraphicEngine.Group _primitive;

        #endregion

        public void _RalvatixScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Ralvatix.GraphicEngine.Group)module.Client;
            // The cast fails at load if the "_primitive" source is not a Group, before the start
            // hook runs.
            this._primitive = (Ralvatix.GraphicEngine.Group)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop()
        {
            // Stop hook runs before the primitive reference is cleared so user cleanup can still
            // use it.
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
                Ralvatix.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Ralvatix.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
    }
}

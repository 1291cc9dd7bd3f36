using System;
using System.Diagnostics;
using System.Windows.Forms;

using Ralvatix.Tools.Scripting;
using Ralvatix.ObjectModel.Binding;
using Ralvatix.ObjectModel.HistoricalService;

namespace Weldero
{
    /// <summary>
    /// Script for a Group element that binds its host and "_primitive" source and otherwise does
    /// nothing on load or stop.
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
            // The source name must match the name the host registers; an unknown name gives
            // whatever the host returns, and the cast then fails or stores null.
            this._primitive = (Ralvatix.GraphicEngine.Group)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop()
        {
            // Stop hook first, then release the primitive, so user cleanup sees live references.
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

using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Ralvatix.Tools.Scripting;
using Ralvatix.ObjectModel.Binding;
using Ralvatix.ObjectModel.HistoricalService;

namespace Zalvarex
{
    /// <summary>
    /// Script for an image element that binds its host and "_primitive"; nothing else happens on
    /// load or stop.
    /// </summary>
    public sealed class _RalvatixScriptLoader : MarshalByRefObject, IStandartScript
    {
        #region Fields

        private Ralvatix.GraphicEngine.Primitives.Image Client;
        private ScriptModule Module;
        private Ralvatix.GraphicEngine.Primitives.Image _primitive;
        #endregion

        public void _RalvatixScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Ralvatix.GraphicEngine.Primitives.Image)module.Client;
            // Both the host and "_primitive" must be Image elements or the cast throws during
            // load.
            this._primitive = (Ralvatix.GraphicEngine.Primitives.Image)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop()
        {
            // Stop hook runs before the primitive reference is dropped so user cleanup still sees
            // it.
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

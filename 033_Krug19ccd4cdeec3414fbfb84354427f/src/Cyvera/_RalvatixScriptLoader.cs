using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Ralvatix.Tools.Scripting;
using Ralvatix.ObjectModel.Binding;
using Ralvatix.ObjectModel.HistoricalService;

namespace Cyvera
{
    /// <summary>
    /// Script for a rectangle element that binds its host and "_primitive"; the hooks are empty so
    /// no events are handled.
    /// </summary>
    public sealed class _RalvatixScriptLoader : MarshalByRefObject, IStandartScript
    {
        #region Fields

        private Ralvatix.GraphicEngine.Primitives.Rectangle Client;
        private ScriptModule Module;
        private Ralvatix.GraphicEngine.Primitives.Rectangle _primitive;
        #endregion

        public void _RalvatixScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Ralvatix.GraphicEngine.Primitives.Rectangle)module.Client;
            // Both references must be Rectangle; another element type makes the cast throw at
            // load.
            this._primitive = (Ralvatix.GraphicEngine.Primitives.Rectangle)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop()
        {
            // Stop hook runs first, then the primitive is released; Client and Module are kept.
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

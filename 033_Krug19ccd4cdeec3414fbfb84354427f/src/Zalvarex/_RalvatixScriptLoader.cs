/*
 * Hooks script code onto an image primitive held by a ScriptModule. Loading saves the module and
 * casts both its Client and the event source called "_primitive" to Image before running the start
 * hook. Stopping calls the stop hook while the primitive is still set and only then clears it.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Krug.Tools.Scripting;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.HistoricalService;

namespace Zalvarex
{
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        #region Fields

        private Krug.GraphicEngine.Primitives.Image Client;
        private ScriptModule Module;
        private Krug.GraphicEngine.Primitives.Image _primitive;
        #endregion

        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Krug.GraphicEngine.Primitives.Image)module.Client;
            this._primitive = (Krug.GraphicEngine.Primitives.Image)this.Module.Client.GetEventSourceInstance("_primitive");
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

        /// <summary>
        /// Errors raised during the stop hook are logged as warnings and swallowed, so _Stop still
        /// reaches the line that clears the primitive.
        /// </summary>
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

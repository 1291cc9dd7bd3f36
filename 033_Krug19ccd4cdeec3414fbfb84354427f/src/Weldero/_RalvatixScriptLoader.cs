/*
 * Links script code to a Group held by a ScriptModule. On load it saves the module, casts the
 * module's Client and its "_primitive" event source to Group and starts the user hook; on stop it
 * runs the stop hook and then drops the primitive.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Krug.Tools.Scripting;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.HistoricalService;

namespace Weldero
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
            this._primitive = (Krug.GraphicEngine.Group)this.Module.Client.GetEventSourceInstance("_primitive");
            this._StartUserCode();
        }

        public void _Stop()
        {
            this._StopUserCode();
            this._primitive = null;
        }

        /// <summary>
        /// Exceptions from the start hook are written to the system log at warning level and not
        /// rethrown, so they do not fail the load call.
        /// </summary>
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

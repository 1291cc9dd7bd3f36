/*
 * Wires script code to a Scene2 object supplied as a ScriptModule's Client. _KrugScriptLoad keeps
 * the module, casts the Client and the "_primitive" event source to Scene2 and runs the start
 * hook, and _Stop runs the stop hook before releasing the primitive.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Krug.Tools.Scripting;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.HistoricalService;

namespace Zenreren
{
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        #region Fields

        private Krug.SCADA.Core.Primitives.Scene2 Client;
        private ScriptModule Module;
        private Krug.SCADA.Core.Primitives.Scene2 _primitive;

        #endregion

        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Krug.SCADA.Core.Primitives.Scene2)module.Client;
            // If the named source is not a Scene2, this explicit cast throws and the load ends
            // without calling the start hook.
            this._primitive = (Krug.SCADA.Core.Primitives.Scene2)this.Module.Client.GetEventSourceInstance("_primitive");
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

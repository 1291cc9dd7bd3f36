/*
 * Attaches script code to a rectangle primitive owned by a ScriptModule. _KrugScriptLoad keeps the
 * module, casts its Client and the event source named "_primitive" to rectangles, then calls the
 * start hook. _Stop calls the stop hook and only afterwards clears the primitive reference. Both
 * hooks log any exception as a warning instead of rethrowing it.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Krug.Tools.Scripting;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.HistoricalService;

namespace Cyvera
{
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        #region Fields

        private Krug.GraphicEngine.Primitives.Rectangle Client;
        private ScriptModule Module;
        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
        #endregion

        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
            // A source of another type makes this cast throw, which ends the load before the start
            // hook runs.
            this._primitive = (Krug.GraphicEngine.Primitives.Rectangle)this.Module.Client.GetEventSourceInstance("_primitive");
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

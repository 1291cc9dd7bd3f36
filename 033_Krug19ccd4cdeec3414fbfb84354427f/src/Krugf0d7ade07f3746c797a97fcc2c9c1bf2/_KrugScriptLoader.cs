/*
 * Binds a script to a Rectangle primitive that has no arguments and no event handlers.
 * _KrugScriptLoad stores the module, casts the client to Rectangle, resolves the "_primitive"
 * event source and runs the start hook. _Stop runs the stop hook and then releases _primitive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;

using Krug;
using Krug.Tools;
using Krug.Tools.Stl;
using Krug.Tools.Stl.Graph;
using Krug.Tools.Address;
using Krug.Tools.Logging;
using Krug.Tools.Logging.Event;
using Krug.Tools.Serialization;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Library;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;

using Krug.UI.CShell.Presentation;
using Krug.ObjectModel.LocalizedException;
using Krug.ObjectModel;
using Krug.ObjectModel.HistoricalService;
using Krug.ObjectModel.Ports;
using Krug.ObjectModel.Trends;
using Krug.SCADA.Core;

using Krug.ObjectModel.Calculate.ExpressionCalculate;
using Krug.ObjectModel.DataModel;
using Krug.ObjectModel.HistoricalService.DataAccess;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Binding;
using Krug.GraphicEngine.CompoundPrimitives;
using Krug.GraphicEngine.Manager;
using Krug.GraphicEngine.Primitives;
using Rectangle = Krug.GraphicEngine.Primitives.Rectangle;
					
namespace Krugf0d7ade07f3746c797a97fcc2c9c1bf2
{
    public sealed partial class _KrugScriptLoader :
        MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// The Rectangle alias at the top resolves this to the graphic engine's Rectangle, not
        /// System.Drawing's.
        /// </summary>
        private Rectangle Client;
        private ScriptModule Module;

        #region Primitives instances

        private Rectangle _primitive;

        #endregion

        #region KRUG Script members

        /// <summary>
        /// The client must be a graphic-engine Rectangle; any other client type makes the cast
        /// throw before the start hook runs.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Rectangle)module.Client;

            _primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");

            _StartUserCode();
        }

        /// <summary>
        /// Calls the stop hook before releasing _primitive, so the hook can still use the
        /// reference.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

            _primitive = null;
        }

        #endregion

        #region User code

        private void _StartUserCode()
        {
            try
            {
            }
            catch (System.Exception exc)
            {
                // Any exception from the start hook is logged as a warning and does not escape
                // _KrugScriptLoad.
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (System.Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        #endregion
    }
}

using System;
using System.Data.Objects;
using System.Transactions;
using Ralvatix.Tools;
using Ralvatix.Tools.Scripting;
using Ralvatix.Tools.Logging;
using Ralvatix.Tools.Scripting.Arguments;
using Ralvatix.Tools.Scripting.EventsBasedScripting;
using Ralvatix.GraphicEngine;
using Ralvatix.GraphicEngine.Primitives;
using Ralvatix.GraphicEngine.Algorithms;
using SharpScript.Library;
using Ralvatix.Tools.Binding;
using System.Diagnostics;
using Ralvatix.Tools.Entity;
using Ralvatix.ObjectModel.HistoricalService.Primitives.PrimitiveTabularTrend;

namespace Zalvavia
{
    /// <summary>
    /// Script for a tabular trend; it only binds a parameter and subscribes to no events.
    /// </summary>
    public sealed class _RalvatixScriptLoader : MarshalByRefObject, IStandartScript
    {
        TabularTrend Client;
        ScriptModule Module;
        TabularTrend _primitive;
        private BoundValue _N_ТЗ;
        /// <summary>
        /// Unbound, this returns the default of a Double attribute and ignores writes.
        /// </summary>
        public double N_ТЗ { get { return _N_ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _N_ТЗ.GetValue().AsDouble; } set { if (_N_ТЗ != null) _N_ТЗ.SetValue(new AttributeValue(value)); } }

        public void _RalvatixScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (TabularTrend)module.Client;
            // The cast requires an argument engine that supports bound values.
            _N_ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("991d7abf-67b2-423c-8bd4-731c2d5edece"));
            _primitive = (TabularTrend)Module.Client.GetEventSourceInstance("_primitive");
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            _primitive = null;
        }

        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
    }
}

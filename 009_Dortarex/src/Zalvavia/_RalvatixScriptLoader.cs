/*
 * Attaches a script to a TabularTrend client, exposing one Double bound value through a property
 * and subscribing to no events. _KrugScriptLoad stores the module, casts the client, fetches the
 * bound value by Guid, resolves the _primitive source and runs the start hook. _Stop runs the stop
 * hook and clears _primitive.
 */
using System;
using System.Data.Objects;
using System.Transactions;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using SharpScript.Library;
using Krug.Tools.Binding;
using System.Diagnostics;
using Krug.Tools.Entity;
using Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTabularTrend;

namespace Zalvavia
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        TabularTrend Client;
        ScriptModule Module;
        TabularTrend _primitive;
        private BoundValue _N_ТЗ;
        /// <summary>
        /// Reading uses the bound value when present and otherwise a fresh Double-typed
        /// AttributeValue's AsDouble. Setting is ignored when nothing is bound.
        /// </summary>
        public double N_ТЗ { get { return _N_ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _N_ТЗ.GetValue().AsDouble; } set { if (_N_ТЗ != null) _N_ТЗ.SetValue(new AttributeValue(value)); } }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (TabularTrend)module.Client;
            // This throws InvalidCastException if the argument engine is not an
            // ArgumentEngineWithBoundValues, and it runs before _primitive is resolved.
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

        /// <summary>
        /// Exceptions here are logged as warnings, so _Stop still goes on to clear _primitive.
        /// </summary>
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

/*
 * Wires an RtfText client into its ScriptModule: loading keeps the module, casts the client,
 * resolves the "_primitive" event source and calls the start hook, and _Stop calls the stop hook
 * and then releases that event source.
 */
namespace Krug20fb90f2b60042bcab7b819a53415019
{
    using System;
    using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.Tools.Scripting.EventsBasedScripting;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Enums;
    using Krug.ObjectModel.Trends;
    using Krug.ObjectModel.Trends.Enums;
    using Krug.ObjectModel.Trends.TrendFunctions;
    using Krug.ObjectModel.Trends.StatisticFunctions;
    using Krug.ObjectModel.Trends.SpectrumAnalysis;
    using Krug.ObjectModel.Trends.ChartFunctions;
    using Krug.ObjectModel.Trends.Classes;
    using Krug.ObjectModel.Trends.Interfaces;
    using Krug.ObjectModel.Trends.Implements;
    using Krug.ObjectModel.UI.Scripting;
    using Krug.SCADA.Core;
    using Krug.SCADA.Core.UI.Scripting;
    using Krug.GraphicEngine;
    using Krug.GraphicEngine.Primitives;
    using Krug.GraphicEngine.Algorithms.Characters;
    using Krug.GraphicEngine.Businesses;
    using Krug.GraphicEngine.Algorithms;
    using Krug.GraphicEngine.Primitives.ScriptModule;
    using Krug.GraphicEngine.Primitives.ScriptModule.Client;
    using Krug.GraphicEngine.Algorithms.Reactions;
    using Krug.GraphicEngine.Algorithms.Script;
    using Krug.GraphicEngine.Algorithms.Searches;
    using Krug.GraphicEngine.Algorithms.Colors;
    using Krug.GraphicEngine.Primitives.Constructors;
    using Krug.GraphicEngine.Algorithms.Script.External;
    using Krug.Tools.Binding;
    using Krug.Tools;
    using Krug.GraphicEngine.KeyboardShortcuts;
    using Krug.Tools.Scripting.ScriptModuleScripting;
    using Krug.GraphicEngine.Data;

    /// <summary>
    /// It is sealed and derives from MarshalByRefObject, so hosts in other application domains call
    /// it by reference through a proxy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private RtfText Client;
        private ScriptModule Module;
        private Krug.GraphicEngine.Primitives.RtfText _primitive;

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (RtfText)module.Client;
            // The lookup is by the name "_primitive" on the module's client. A result of another
            // type makes this cast throw before the start hook is called.
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Only _primitive is cleared, and only after the stop hook has had its chance to use
            // it.
            _primitive = null;
        }

        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                // A stop-hook exception is logged as a Warning with event id 0 and not rethrown,
                // so _Stop still goes on to clear _primitive.
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}

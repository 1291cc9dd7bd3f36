namespace Krug4647b3bdd9274b089b9352cb2d991e61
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
    /// Text field tied to a depth value. On every text transformation it rewrites its text by
    /// formula, and on its reaction it opens value entry.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private RtfText Client;
        private ScriptModule Module;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction135dc4d18d004c1eae98c6d223d699e0_Proxy;
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
        private Krug.GraphicEngine.Transformation Transformation_Text;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction135dc4d18d004c1eae98c6d223d699e0;
        /// <summary>
        /// Holds null when the argument engine has no value bound under the Guid used at load.
        /// </summary>
        private BoundValue _Глубина;

        public int Глубина
        {
            // With no bound value, a write is silently dropped.
            set
            {
                if (_Глубина != null)
                    _Глубина.SetValue(new Krug.Tools.AttributeValue(value));
            }
            get
            {
                // With no bound value, this returns the default of a fresh Int32 AttributeValue
                // instead of throwing.
                if (_Глубина == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32;
                else
                    return _Глубина.GetValue().AsInt32;
            }
        }

        /// <summary>
        /// Steps run in a fixed order. The proxies must exist before the handlers are subscribed,
        /// and the subscriptions happen before user start code.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (RtfText)module.Client;
            // The cast throws if the module's argument engine is not an
            // ArgumentEngineWithBoundValues.
            _Глубина = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a2f25c87-2a9b-4f3b-89ba-a42b5cad7581"));
            _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
            _OnReaction135dc4d18d004c1eae98c6d223d699e0_Proxy = new EventProxy(new EventHandler(OnReaction135dc4d18d004c1eae98c6d223d699e0));
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Reaction135dc4d18d004c1eae98c6d223d699e0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction135dc4d18d004c1eae98c6d223d699e0");
            // If the event source was not found, this line throws and the element is left without
            // handlers.
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction135dc4d18d004c1eae98c6d223d699e0.ReactionStart += new EventHandler(_OnReaction135dc4d18d004c1eae98c6d223d699e0_Proxy.OnEvent);
            _StartUserCode();
        }

        /// <summary>
        /// Each handler is unsubscribed before its proxy is set to null. Reading OnEvent on a null
        /// proxy would throw.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            // A new delegate still removes the handler, because delegates compare equal when their
            // target proxy and method match.
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            Reaction135dc4d18d004c1eae98c6d223d699e0.ReactionStart -= new EventHandler(_OnReaction135dc4d18d004c1eae98c6d223d699e0_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _OnReaction135dc4d18d004c1eae98c6d223d699e0_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction135dc4d18d004c1eae98c6d223d699e0 = null;
        }

        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
                // Each redraw gets a new, empty collection, so no state carries over between
                // redraws.
                Krug.GraphicEngine.Algorithms.InOutValuePairCollection __LocalVarInOutCollectionForFormula = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
                // The current text is the input to the formula, and the result replaces it.
                string _KrugTempVariableString20fb90f2b60042bcab7b819a53415019 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Глубина, __LocalVarInOutCollectionForFormula, Client, new Guid("8b41785f-89cb-4cf4-87f6-f92a58fa3a77"));
                // If the formula throws, this assignment is skipped and the old text stays.
                Client.Text = _KrugTempVariableString20fb90f2b60042bcab7b819a53415019.ToString();
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }

        private void OnReaction135dc4d18d004c1eae98c6d223d699e0(object sender, EventArgs e)
        {
            try
            {
                // Opens value entry for this element, configured by the Guid.
                Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid("d35051ea-d350-4463-b6dd-5ff920e33569"));
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// Any exception is logged as a warning with event id 0 and never reaches the host.
        /// </summary>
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

        /// <summary>
        /// Failures during stop are logged the same way, so the handlers are still removed.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

    }
}

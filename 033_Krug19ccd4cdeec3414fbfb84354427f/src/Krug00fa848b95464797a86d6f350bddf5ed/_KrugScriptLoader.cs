/*
 * Attaches a script to an RtfText primitive and rewrites the primitive's text each time its text
 * transformation fires. _KrugScriptLoad keeps the module and client, resolves one bound argument
 * by GUID, wraps OnOnTransformationText in an EventProxy, looks up the named event sources,
 * subscribes the proxy and then runs the start hook. On each event the handler passes the current
 * text and the bound argument to AlgorithmBasicTransformString.FunctionExpressionDiscret and
 * stores the result back in Client.Text. _Stop undoes the load in reverse, so it needs the fields
 * that _KrugScriptLoad set.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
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

using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Binding;
using Krug.GraphicEngine.CompoundPrimitives;
using Krug.GraphicEngine.Manager;
using Krug.GraphicEngine.Primitives;
					
namespace Krug00fa848b95464797a86d6f350bddf5ed
{
    public sealed partial class _KrugScriptLoader :
        MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// The module's client cast to RtfText; its Text is both the input to the transformation
        /// handler and where the result is written.
        /// </summary>
        private RtfText Client;
        private ScriptModule Module;

        #region Events proxy

        /// <summary>
        /// The same proxy instance must still be set when _Stop unsubscribes, because removal
        /// builds a new delegate on its OnEvent and C# matches delegates by target and method.
        /// </summary>
        private EventProxy _OnOnTransformationText_Proxy;

        #endregion

        #region Primitives instances

        private RtfText _primitive;

        #endregion

        #region Event providers

        private Transformation Transformation_Text;

        #endregion

        #region Arguments access
        /// <summary>
        /// When no binding was resolved, reads return the value of a fresh String-typed
        /// AttributeValue and writes are dropped without error.
        /// </summary>
        public string NearestToLightPenPointValue
        {
            get
            {
                if (_NearestToLightPenPointValue == null)
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                else
                    return _NearestToLightPenPointValue.GetValue().AsString;
            }
            set
            {
                if (_NearestToLightPenPointValue != null)
                    _NearestToLightPenPointValue.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Null until _KrugScriptLoad runs; the property above treats null as unbound.
        /// </summary>
        private BoundValue _NearestToLightPenPointValue;
        #endregion

        #region KRUG Script members

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (RtfText)module.Client;

            // The cast requires the module's argument engine to be an
            // ArgumentEngineWithBoundValues; any other engine type throws here, before any event
            // is subscribed.
            _NearestToLightPenPointValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2f1d00ac-105f-4d3b-9935-80f89bfc2f42"));

            _OnOnTransformationText_Proxy = new EventProxy(this.OnOnTransformationText);

            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");

            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");

            // The transformation source holds the proxy's OnEvent rather than the handler itself,
            // and the proxy forwards to OnOnTransformationText.
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);

            _StartUserCode();
        }

        /// <summary>
        /// Runs the stop hook first, then unsubscribes while the proxy and event source are still
        /// set, and only after that drops the references.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);

            _OnOnTransformationText_Proxy = null;

            _primitive = null;

            Transformation_Text = null;
        }

        #endregion

        #region User code

        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
                InOutValuePairCollection _collection;
                _collection = new InOutValuePairCollection();
                System.String res;
                // The pair collection is passed empty, so the algorithm works only from the
                // current text, the bound argument, the client and the fixed GUID.
                res = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _NearestToLightPenPointValue, _collection, Client, new Guid("1c3783d1-5864-4648-a408-8a7652abdfa2"));
                // If the algorithm returns null, ToString throws, the catch logs it and
                // Client.Text keeps its old value.
                Client.Text = res.ToString();
            }
            catch (System.Exception exc)
            {
                // The exception is logged as a warning with event id 0 and not rethrown, so it
                // does not propagate back to the code that raised the transformation.
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        private void _StartUserCode()
        {
            try
            {
            }
            catch (System.Exception exc)
            {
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

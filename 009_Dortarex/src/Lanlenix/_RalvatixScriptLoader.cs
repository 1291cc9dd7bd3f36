/*
 * Attaches a script to an RtfText client and recomputes its text on each OnTransformation event
 * from Transformation_Text, using one String bound value. Load stores the module and client,
 * fetches the bound value through the module's ArgumentEngineWithBoundValues, wraps the handler in
 * an EventProxy, resolves the sources by name, subscribes, and then runs the start hook. _Stop
 * reverses this: it runs the stop hook, unsubscribes the proxy and nulls the references. The
 * handler and both hooks catch every exception and log it as a warning.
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

namespace Lanlenix
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;
        EventProxy _OnOnTransformationText_Proxy;
        RtfText _primitive;
        Transformation Transformation_Text;
        private BoundValue _NearestToLightPenPointValue;
        /// <summary>
        /// The property is string-typed. With no bound value, the getter yields AsString of a new
        /// String-typed AttributeValue and the setter is ignored.
        /// </summary>
        public String NearestToLightPenPointValue { get { return _NearestToLightPenPointValue == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _NearestToLightPenPointValue.GetValue().AsString; } set { if (_NearestToLightPenPointValue != null) _NearestToLightPenPointValue.SetValue(new AttributeValue(value)); } }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (RtfText)module.Client;
            // This cast throws InvalidCastException if the module's argument engine is not an
            // ArgumentEngineWithBoundValues. The property guards against a null result.
            _NearestToLightPenPointValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("dfdccfde-2b1a-41ea-ba63-bd72e9500927"));
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // The handler is removed through the same proxy it was added with, so the proxy field
            // is cleared only afterwards.
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }

        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
                InOutValuePairCollection inputParameters = new InOutValuePairCollection();
                // A new empty InOutValuePairCollection is created on every event, so nothing
                // passes between transformations through it.
                String result = AlgorithmBasicTransformString.FunctionExpressionDiscret((String)Client.Text, _NearestToLightPenPointValue, inputParameters, (IScriptModuleClient)Client, new Guid("a77da1e3-e1f8-4642-ac40-fc1105b3f26b"));
                // This is reached only when the call returns without throwing, so a failed
                // transform leaves the previous text in place.
                Client.Text = result.ToString();
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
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

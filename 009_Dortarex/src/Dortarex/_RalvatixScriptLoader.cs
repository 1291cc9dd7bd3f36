/*
 * Binds a script to an RtfText client and rewrites that client's text whenever the
 * Transformation_Text source raises OnTransformation. _KrugScriptLoad must run first. It stores
 * the module and client, looks up one Double bound value by Guid, resolves the named event sources
 * and attaches the handler through an EventProxy. On each event the handler passes the current
 * text and the bound value to AlgorithmBasicTransformString.FunctionExpressionDiscret and writes
 * the returned string back. _Stop detaches the same proxy and then drops the source references.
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

namespace Dortarex
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;
        EventProxy _OnOnTransformationText_Proxy;
        RtfText _primitive;
        Transformation Transformation_Text;
        private BoundValue _N_ТЗ;
        /// <summary>
        /// Reads and writes go through the bound value. When none is bound, the getter returns
        /// AsDouble of a fresh Double-typed AttributeValue and the setter does nothing.
        /// </summary>
        public double N_ТЗ { get { return _N_ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _N_ТЗ.GetValue().AsDouble; } set { if (_N_ТЗ != null) _N_ТЗ.SetValue(new AttributeValue(value)); } }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (RtfText)module.Client;
            _N_ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7ecabd11-87f2-4404-948c-1f1336fc2724"));
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            // The proxy is kept in a field because _Stop has to remove the handler from this same
            // object.
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // This must run before the proxy field is nulled below, because removal needs that
            // proxy. _Stop therefore expects one successful load and no earlier _Stop.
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
                String result = AlgorithmBasicTransformString.FunctionExpressionDiscret((String)Client.Text, _N_ТЗ, inputParameters, (IScriptModuleClient)Client, new Guid("48cf1282-0cd4-402f-b353-086fe1b327c3"));
                // The text is assigned only after the call returns. If the transform throws, the
                // exception is logged as a warning and the text keeps its old value.
                Client.Text = result.ToString();
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// This runs last in load, after the handler is attached. Any exception is logged as a
        /// warning instead of reaching the host.
        /// </summary>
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

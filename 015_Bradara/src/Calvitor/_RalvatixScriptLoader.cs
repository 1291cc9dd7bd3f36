/*
 * Shows the product of two host-bound values, ku and Value, as the text of a rich-text primitive,
 * and recomputes it on every "Transformation_Text" event. _KrugScriptLoad fetches both bound
 * values by GUID, subscribes a proxied handler and then runs the start hook, while _Stop runs the
 * stop hook and detaches the same proxy. The properties read the bound values at call time, so
 * each event uses the values current at that moment. None of the text written earlier is read
 * back.
 */
using System;
using System.Diagnostics;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Primitives;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;

namespace Calvitor
{
    /// <summary>
    /// As a MarshalByRefObject, the host reaches this instance by reference across an application
    /// domain boundary.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private RtfText Client; // Всегда указывает на примитив.
        private ScriptModule Module;

        private EventProxy _OnOnTransformationText_Proxy;

        private RtfText _primitive; //user code class member
        private Transformation Transformation_Text; //user code class member
        private BoundValue _Value;
        public float Value
        {
            // An unbound value yields AsSingle of a fresh Single-typed AttributeValue rather than
            // an exception, and writes to it are ignored.
            get { return
                _Value == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        private BoundValue _ku;
        public float ku
        {
            // Same fallback as Value: with no bound value for ku, the product uses the default
            // Single value.
            get { return
                _ku == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _ku.GetValue().AsSingle; }
            set { if (_ku != null) _ku.SetValue(new AttributeValue(value)); }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // An InvalidCastException here escapes to the caller if the module's client is not an
            // RtfText.
            Client = (RtfText)module.Client;
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e8bc38f0-b1a3-48c7-ac58-9ca6196a2b53"));
            _ku = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("83d3020d-3f59-4326-a3e6-0b2201bb151c"));
            // Keeping the proxy lets _Stop unsubscribe the identical delegate; a fresh proxy would
            // not match and would leave the handler attached.
            _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            // Runs only after the handler is attached; its exceptions are logged, not rethrown.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Throws NullReferenceException if _KrugScriptLoad never ran or _Stop is called a
            // second time, because Transformation_Text is then null.
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }
        private void OnOnTransformationText(Object sender, EventArgs e)
        {
            try
            {
                // Float product rounded to three decimals using the current culture: ku 2.5 and
                // Value 4 give "10.000", and ku 1 and Value 0.12345 give "0.123". Any exception is
                // logged as a warning and the previous text stays.
                Client.Text = (ku * Value).ToString("0.000");
            } catch (Exception ex) { Krug.Tools.Logging.Log.System.TraceData(
            TraceEventType.Warning, 0, ex); }
        }
        #region _StartUserCode, _StopUserCode

        private void _StartUserCode()
        {
            try {
            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
        private void _StopUserCode()
        {
            try {
            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
        #endregion
    }
}

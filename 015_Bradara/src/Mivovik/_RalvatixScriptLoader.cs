/*
 * Sets a rich-text primitive's text to the product of three host-bound floats, ki, ku and Value,
 * divided by 1000, on every "Transformation_Text" event. Loading fetches the three bound values by
 * GUID, subscribes a proxied handler and then calls the start hook; stopping calls the stop hook
 * and then removes that same proxy. The properties read the bound values at call time, so each
 * event uses the values current at that moment. Handler exceptions are logged as warnings.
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

namespace Mivovik
{
    /// <summary>
    /// Inheriting MarshalByRefObject lets cross-domain callers reach this instance by reference.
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
            // An unbound value reads as AsSingle of a fresh Single-typed AttributeValue, and
            // assignments to it are dropped.
            get { return
                _Value == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        private BoundValue _ki;
        public float ki
        {
            // With ki unbound, the formula uses that default Single value.
            get { return
                _ki == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _ki.GetValue().AsSingle; }
            set { if (_ki != null) _ki.SetValue(new AttributeValue(value)); }
        }

        private BoundValue _ku;
        public float ku
        {
            // ku falls back identically when no bound value was found.
            get { return
                _ku == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _ku.GetValue().AsSingle; }
            set { if (_ku != null) _ku.SetValue(new AttributeValue(value)); }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // Load fails with an uncaught InvalidCastException when the client is not an RtfText.
            Client = (RtfText)module.Client;
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e7f0c13f-aa4d-4a35-9914-0108d2bddee5"));
            _ki = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2a3a31bc-1f01-4ee3-a675-33474584646d"));
            _ku = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("90491e44-0087-4eca-ba3f-c9dc0b4575ed"));
            // Kept so _Stop can remove the identical delegate; a new proxy would not match and the
            // handler would stay subscribed.
            _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            // Called after every field and the subscription are set; its exceptions are logged,
            // not rethrown.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Needs a prior load and no prior stop, otherwise Transformation_Text is null and this
            // throws.
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }
        private void OnOnTransformationText(Object sender, EventArgs e)
        {
            try
            {
                // Float arithmetic left to right, then divided by 1000: ki 10, ku 200, Value 0.5
                // give 1000 / 1000 = 1, displayed "1.000"; ki 1, ku 1, Value 123.4567 give
                // 0.1234567, displayed "0.123". The current culture picks the decimal separator.
                Client.Text = (ki * ku * Value / 1000).ToString("0.000");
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

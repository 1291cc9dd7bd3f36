/*
 * Writes ki multiplied by Value, two host-bound floats, into a rich-text primitive whenever the
 * "Transformation_Text" transformation raises its event. Loading resolves both bound values by
 * GUID, attaches a proxied handler and then invokes the start hook; stopping invokes the stop hook
 * and detaches that proxy. The properties read the bound values at call time, so each event uses
 * the values current at that moment. Handler exceptions are logged as warnings and leave the
 * previous text in place.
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

namespace Garbetra
{
    /// <summary>
    /// Derives from MarshalByRefObject so a host in another application domain works with this
    /// object by reference.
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
            // If no bound value exists, reading gives AsSingle of a fresh Single-typed
            // AttributeValue and writing is a no-op.
            get { return
                _Value == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        private BoundValue _ki;
        public float ki
        {
            // Unbound ki falls back to that same default Single value.
            get { return
                _ki == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _ki.GetValue().AsSingle; }
            set { if (_ki != null) _ki.SetValue(new AttributeValue(value)); }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // Casting to RtfText throws InvalidCastException for any other client type, and it
            // propagates out of load.
            Client = (RtfText)module.Client;
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4664d38d-ecb6-44b7-88c8-940c29155a27"));
            _ki = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("7ab3ae50-4ed6-4115-b10a-45584714191e"));
            // _Stop needs this exact proxy to remove the subscription; a new one would fail to
            // match and the handler would keep firing.
            _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            // Start code runs after subscription; exceptions inside it are logged at warning
            // level.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Calling _Stop before load or twice throws, since Transformation_Text is null in both
            // cases.
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }
        private void OnOnTransformationText(Object sender, EventArgs e)
        {
            try
            {
                // ki 4 with Value 2.5 gives 10, rendered "10.000"; ki 1 with Value 0.98765 gives
                // "0.988" after rounding to three places in the current culture's format.
                Client.Text = (ki * Value).ToString("0.000");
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

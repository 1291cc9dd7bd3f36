/*
 * Rewrites a rich-text primitive's text through
 * AlgorithmBasicTransformString.FunctionExpressionDiscret each time the "Transformation_Text"
 * transformation fires, feeding it one host-bound value. _KrugScriptLoad caches the module and
 * client, resolves the bound value by GUID, subscribes a proxied handler and then runs the start
 * hook, while _Stop runs the stop hook and unsubscribes that proxy. The text the handler writes is
 * the input of the next event.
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

namespace Mellenix
{
    /// <summary>
    /// MarshalByRefObject makes a host in another application domain call this object by reference.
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
            // Returns AsSingle of a fresh Single-typed AttributeValue when unbound, and the setter
            // does nothing in that case.
            get { return
                _Value == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // If the client is not an RtfText, InvalidCastException propagates out of load.
            Client = (RtfText)module.Client;
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("9cf71b81-daa6-4573-b2eb-b12f78cf930f"));
            // _Stop removes the subscription through this same proxy; a different proxy's OnEvent
            // would not detach the handler.
            _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            // Throws if load never ran or stop already ran, because Transformation_Text is then
            // null.
            _StopUserCode();
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }
        private void OnOnTransformationText(Object sender, EventArgs e)
        {
            // Exceptions from the algorithm or the assignment are logged as warnings with id 0 and
            // do not reach the event's raiser.
            try
            {
                // A new, empty collection per event; nothing is shared between calls through it.
                InOutValuePairCollection io = new InOutValuePairCollection();

                // The BoundValue object itself is passed, not the float from Value, along with the
                // current text and the client.
                string outstring = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,
                    _Value, io, Client, new System.Guid("2100c1c5-2273-4883-b0ac-7c5412b791be"));

                // A null result throws here, which the catch logs, leaving the text unchanged.
                Client.Text = outstring.ToString();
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

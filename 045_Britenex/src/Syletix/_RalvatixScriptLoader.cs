/*
 * Connects two reactions of a group element to actions: one writes the value 2 into the binding
 * _ТЗ, and the other builds a presentation locator and calls AlgorithmCrossing.FunctionExpression
 * with Modal behavior. _KrugScriptLoad resolves the client, the binding and the two reaction
 * sources, wraps each handler in an EventProxy and subscribes it to ReactionStart. _Stop runs the
 * user stop hook and then removes those subscriptions. Handler exceptions are logged as warnings
 * and not rethrown.
 */
using System;
using System.Diagnostics;

namespace Syletix
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// This is the group that hosts the script, and the cast in _KrugScriptLoad fails with
        /// InvalidCastException for any other client type.
        /// </summary>
        private Krug.GraphicEngine.Group Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// The proxies are kept so that _Stop can remove the same ReactionStart subscriptions that
        /// loading added.
        /// </summary>
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction61167285d4754e888d054378e44f9680_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction29170aa2bd1d499bafc687b69147e169_Proxy;
        private Krug.GraphicEngine.Group _primitive;
        /// <summary>
        /// These reaction sources are looked up by name on the client, and their ReactionStart
        /// events trigger the two handlers.
        /// </summary>
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction61167285d4754e888d054378e44f9680;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction29170aa2bd1d499bafc687b69147e169;
        /// <summary>
        /// This binding is resolved by GUID in _KrugScriptLoad and may be null, in which case
        /// writes through ТЗ are ignored.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _ТЗ;
        
        /// <summary>
        /// Reads and writes go straight through _ТЗ, and the first reaction handler is what sets
        /// it.
        /// </summary>
        public double ТЗ
        {
            get
            {
                // An unbound ТЗ reads as AsDouble of a new Double-typed AttributeValue instead of
                // failing on null.
                if ((this._ТЗ == null)) {
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
                }
                else {
                    return this._ТЗ.GetValue().AsDouble;
                }
            }
            set
            {
                // Without a binding, the assignment is dropped silently.
                if ((this._ТЗ != null)) {
                    this._ТЗ.SetValue(new Krug.Tools.AttributeValue(value));
                }
            }
        }
        
        /// <summary>
        /// Load order matters here: the proxies and reaction sources must be assigned before the +=
        /// lines, and the user start hook runs last.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            this.Module = module;
            this.Client = ((Krug.GraphicEngine.Group)(module.Client));
            this._ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("7c70db8a-4ac1-472b-91d8-0f6056ee6dbc"));
            this._OnReaction61167285d4754e888d054378e44f9680_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(this.OnReaction61167285d4754e888d054378e44f9680));
            this._OnReaction29170aa2bd1d499bafc687b69147e169_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(this.OnReaction29170aa2bd1d499bafc687b69147e169));
            _primitive = ((Krug.GraphicEngine.Group)(module.Client.GetEventSourceInstance("_primitive")));
            this.Reaction61167285d4754e888d054378e44f9680 = ((Krug.GraphicEngine.Algorithms.Reactions.Reaction)(module.Client.GetEventSourceInstance("Reaction61167285d4754e888d054378e44f9680")));
            this.Reaction29170aa2bd1d499bafc687b69147e169 = ((Krug.GraphicEngine.Algorithms.Reactions.Reaction)(module.Client.GetEventSourceInstance("Reaction29170aa2bd1d499bafc687b69147e169")));
            // After these two lines, each ReactionStart of a reaction source calls its handler
            // through its proxy.
            this.Reaction61167285d4754e888d054378e44f9680.ReactionStart += new System.EventHandler(this._OnReaction61167285d4754e888d054378e44f9680_Proxy.OnEvent);
            this.Reaction29170aa2bd1d499bafc687b69147e169.ReactionStart += new System.EventHandler(this._OnReaction29170aa2bd1d499bafc687b69147e169_Proxy.OnEvent);
            _StartUserCode();
        }
        
        /// <summary>
        /// This requires a prior load, and afterwards the proxy and source fields are null, so
        /// another call throws NullReferenceException.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            // A new delegate around the same proxy's OnEvent equals the one added at load, so this
            // removes it, and it must come before the proxies are nulled.
            this.Reaction61167285d4754e888d054378e44f9680.ReactionStart -= new System.EventHandler(this._OnReaction61167285d4754e888d054378e44f9680_Proxy.OnEvent);
            this.Reaction29170aa2bd1d499bafc687b69147e169.ReactionStart -= new System.EventHandler(this._OnReaction29170aa2bd1d499bafc687b69147e169_Proxy.OnEvent);
            this._OnReaction61167285d4754e888d054378e44f9680_Proxy = null;
            this._OnReaction29170aa2bd1d499bafc687b69147e169_Proxy = null;
            _primitive = null;
            this.Reaction61167285d4754e888d054378e44f9680 = null;
            this.Reaction29170aa2bd1d499bafc687b69147e169 = null;
        }
        
        /// <summary>
        /// This sets ТЗ to 2 by way of a Double AttributeValue. With _ТЗ bound it ends in
        /// _ТЗ.SetValue with a new AttributeValue of 2.0, and with it unbound nothing changes.
        /// </summary>
        private void OnReaction61167285d4754e888d054378e44f9680(object sender, System.EventArgs e)
        {
            try {
                Krug.Tools.AttributeValue __ralvatixCode_value;
                __ralvatixCode_value = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double);
                __ralvatixCode_value.AsDouble = 2;
                ТЗ = __ralvatixCode_value.AsDouble;
            }
            catch (Exception exception) {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }
        
        /// <summary>
        /// This builds a PresentationLocator from a fixed encoded string and passes it to
        /// AlgorithmCrossing.FunctionExpression with Modal behavior, together with the client, this
        /// ReactionStart's event args and fixed layout values.
        /// </summary>
        private void OnReaction29170aa2bd1d499bafc687b69147e169(object sender, System.EventArgs e)
        {
            try {
                Krug.ObjectModel.Binding.PresentationLocator Algorithm_GraphicElementAttribute_BaseParameter;
                // The string is decoded on every event. If it cannot be turned into a locator, the
                // exception is caught below and FunctionExpression is not called.
                Algorithm_GraphicElementAttribute_BaseParameter = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LMlvQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LMgT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA4uLkVsbmV0X01DNV9LMgsAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
                // The point (200, 200) and the size 800 by 600 are fixed arguments, and the event
                // args e are forwarded unchanged.
                Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(this.Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Modal, new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), Algorithm_GraphicElementAttribute_BaseParameter, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch (Exception exception) {
                // A failure in either step is logged as a warning with event id 0 and swallowed.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }
        
        /// <summary>
        /// This hook runs after both subscriptions are active, and its exceptions are logged so
        /// loading still completes.
        /// </summary>
        private void _StartUserCode()
        {
            try {
            }
            catch (Exception exception) {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }
        
        /// <summary>
        /// This hook runs before unsubscribing, and its exceptions are logged so _Stop still
        /// removes both subscriptions.
        /// </summary>
        private void _StopUserCode()
        {
            try {
            }
            catch (Exception exception) {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }
    }
}

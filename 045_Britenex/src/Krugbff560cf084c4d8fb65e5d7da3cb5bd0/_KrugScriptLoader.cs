/*
 * Responds to two reactions starting on a Group. One writes 9 into the bound value ТЗ. The other
 * calls AlgorithmCrossing.FunctionExpression with the Window behavior and a presentation locator
 * built from a Base64 string. Loading stores the module and group, resolves the ТЗ binding by
 * Guid, fetches both reactions by name, subscribes a proxy to each ReactionStart event, and then
 * runs the start hook. _Stop runs the stop hook, unsubscribes, and clears the references. Each
 * handler logs and swallows its own exceptions.
 */
namespace Krugbff560cf084c4d8fb65e5d7da3cb5bd0 { using System.Diagnostics;

    public sealed class _KrugScriptLoader : global::System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// The scripted group, set once at load. The second handler passes it to AlgorithmCrossing.
        /// </summary>
        private Krug.GraphicEngine.Group Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactionf0fc75f9a4c94eba8c22d38b45459d03_Proxy;
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction03db9b081f0140d9b8ca84b87458153f_Proxy;
        private Krug.GraphicEngine.Group _primitive;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionf0fc75f9a4c94eba8c22d38b45459d03;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction03db9b081f0140d9b8ca84b87458153f;
        /// <summary>
        /// Binding resolved by Guid at load. It may be null, in which case the ТЗ property falls
        /// back.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _ТЗ;

        /// <summary>
        /// Double view of the binding. Unbound reads return the AsDouble of a fresh Double
        /// AttributeValue, and unbound writes are ignored.
        /// </summary>
        public double ТЗ
        {
            get
            {
                if (_ТЗ == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
                else return _ТЗ.GetValue().AsDouble;
            }
            set
            {
                if (_ТЗ != null) _ТЗ.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            // An explicit cast, so a client that is not a Group throws InvalidCastException before
            // anything is subscribed.
            Client = (Krug.GraphicEngine.Group)module.Client;
            // Throws if the argument engine is not an ArgumentEngineWithBoundValues. The Guid
            // picks the bound value behind ТЗ.
            _ТЗ = (Krug.Tools.Binding.BoundValue)((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new global::System.Guid("c1f4cb2e-5c7e-4d76-9cae-059af188986d"));
            _OnReactionf0fc75f9a4c94eba8c22d38b45459d03_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactionf0fc75f9a4c94eba8c22d38b45459d03);
            _OnReaction03db9b081f0140d9b8ca84b87458153f_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction03db9b081f0140d9b8ca84b87458153f);
            _primitive = (Krug.GraphicEngine.Group)Module.Client.GetEventSourceInstance("_primitive");
            Reactionf0fc75f9a4c94eba8c22d38b45459d03 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionf0fc75f9a4c94eba8c22d38b45459d03");
            Reaction03db9b081f0140d9b8ca84b87458153f = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction03db9b081f0140d9b8ca84b87458153f");
            // Each reaction's ReactionStart now reaches its handler through the kept proxy, which
            // _Stop needs in order to unsubscribe the same delegate.
            Reactionf0fc75f9a4c94eba8c22d38b45459d03.ReactionStart += _OnReactionf0fc75f9a4c94eba8c22d38b45459d03_Proxy.OnEvent;
            Reaction03db9b081f0140d9b8ca84b87458153f.ReactionStart += _OnReaction03db9b081f0140d9b8ca84b87458153f_Proxy.OnEvent;
            // Runs last, after every field is set and both handlers are attached.
            _StartUserCode();
        }

        /// <summary>
        /// Requires a prior successful load, since it dereferences the reactions and proxies. A
        /// second call throws NullReferenceException.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            // Must precede the nulling below, because each -= reads OnEvent from the proxy that
            // was added at load.
            Reactionf0fc75f9a4c94eba8c22d38b45459d03.ReactionStart -= _OnReactionf0fc75f9a4c94eba8c22d38b45459d03_Proxy.OnEvent;
            Reaction03db9b081f0140d9b8ca84b87458153f.ReactionStart -= _OnReaction03db9b081f0140d9b8ca84b87458153f_Proxy.OnEvent;
            _OnReactionf0fc75f9a4c94eba8c22d38b45459d03_Proxy = null;
            _OnReaction03db9b081f0140d9b8ca84b87458153f_Proxy = null;
            _primitive = null;
            Reactionf0fc75f9a4c94eba8c22d38b45459d03 = null;
            Reaction03db9b081f0140d9b8ca84b87458153f = null;
        }

        /// <summary>
        /// Runs on every ReactionStart of the first reaction. Neither sender nor e is read.
        /// </summary>
        private void OnReactionf0fc75f9a4c94eba8c22d38b45459d03(object sender, global::System.EventArgs e)
        {
            try
            {
            double var_0 = 9;

            Krug.Tools.AttributeValue acs = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double);
            acs.AsDouble = var_0;
            // The constant passes through a Double AttributeValue and then the ТЗ setter, which
            // wraps it again. With no binding, the 9 is dropped.
            ТЗ = acs.AsDouble;

            }
            catch(global::System.Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }



        /// <summary>
        /// Runs on every ReactionStart of the second reaction and forwards its event args e.
        /// </summary>
        private void OnReaction03db9b081f0140d9b8ca84b87458153f(object sender, global::System.EventArgs e)
        {
            try
            {
            // The Base64 text is converted into a PresentationLocator. If the conversion throws,
            // the catch logs it and the call below is skipped.
            Krug.ObjectModel.Binding.PresentationLocator var_0 = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LOVvQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LOQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA4uLkVsbmV0X01DNV9LOQsAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            // Passes the group, the Window behavior, three Guid arguments, the locator, a point of
            // 200,200, a size of 800 by 600, the event args e, and further string and bool
            // arguments, all fixed in the code.
            Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Window, new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), var_0, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
            }
            catch(global::System.Exception exc)
            {
                // The exception is logged as a warning with event id 0 and not rethrown.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }



        /// <summary>
        /// Start hook, called at the end of load. An exception thrown here is logged and does not
        /// fail the load.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                





            }
            catch (global::System.Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }

        /// <summary>
        /// Stop hook, called first in _Stop. An exception thrown here is logged, and unsubscribing
        /// still proceeds.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
                





            }
            catch (global::System.Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
    }
}

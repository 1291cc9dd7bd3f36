/*
 * Raises an alarm-service event on every change of its watched attributes. It picks the event
 * priority from the current active sub-condition name and sends Name and Value as arguments.
 * _KrugScriptLoad resolves three bound values by GUID from the module's argument engine and
 * subscribes to those flagged IsStartScript. OnAttributeChanged calls MySendEvent with no further
 * condition, and _Stop unsubscribes under the same tests. Properties read through the bound values
 * at call time, and exceptions are traced or logged instead of reaching the server.
 */
namespace Krug3222ba082846414bbbbea3c5f831c64e {
    using System;
    using Krug;
    using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.Tools.Logging;
    using System.Diagnostics;
    using Krug.ObjectModel.Trees;
    using Krug.ObjectModel.AlarmServiceInterfaces;
    using SMath=System.Math;
    
    
    /// <summary>
    /// Held by the server by reference through MarshalByRefObject. It gets load and stop calls
    /// through IStandartScript and change notifications through IValueChangedCallback.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {
        
        /// <summary>
        /// Descriptor from module.Client. MySendEvent takes the event source from two Owner levels
        /// above it.
        /// </summary>
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        
        /// <summary>
        /// Set in _KrugScriptLoad and read again by _Stop, so load must run first.
        /// </summary>
        private ScriptModule Module;
        
        /// <summary>
        /// Has a getter only. Its text selects the event priority in MySendEvent.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _ActiveSubCondition;
        
        private Krug.Tools.Binding.BoundValue _Value;
        
        private Krug.Tools.Binding.BoundValue _Name;
        /// <summary>
        ///Имя активного подсостояния. Изменяется при смене состояния.
        ///</summary>
        public System.String ActiveSubCondition {
            // When unbound, returns a fresh String-typed AttributeValue's value instead of
            // throwing.
            get {
                if ((_ActiveSubCondition == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                else {
                    return _ActiveSubCondition.GetValue().AsString;
                }
            }
        }
        /// <summary>
        ///Значение атрибута, по которому вычислялось состояние.
        ///</summary>
        public System.Single Value {
            // Sent as the second event argument. When unbound, it falls back to a fresh
            // Single-typed AttributeValue.
            get {
                if ((_Value == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                else {
                    return _Value.GetValue().AsSingle;
                }
            }
            // A write to an unbound Value is dropped without error.
            set {
                if ((_Value != null)) {
                    _Value.SetValue(new AttributeValue(value));
                }
            }
        }
        /// <summary>
        ///Имя состояния, которое привело к рассылке этой сообщения.
        ///</summary>
        public System.String Name {
            // Sent as the first event argument, with the same unbound fallback as the other
            // properties.
            get {
                if ((_Name == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                else {
                    return _Name.GetValue().AsString;
                }
            }
            // A write to an unbound Name is dropped without error.
            set {
                if ((_Name != null)) {
                    _Name.SetValue(new AttributeValue(value));
                }
            }
        }
        
        /// <summary>
        /// Sends at most one event per call. Nothing is sent when the owner of Client.Owner.Owner
        /// is a folder.
        /// </summary>
        private void MySendEvent() {
            try {
                // указываем группу.
                Krug.ObjectModel.Trees.ObjectTreeNode pOTN = ((Krug.ObjectModel.Trees.ObjectTreeNode)(this.Client.Owner.Owner));
                // A failed cast or a null owner throws, and the catch below handles it.
                Krug.ObjectModel.Trees.ObjectTreeNode pTopOTN = ((Krug.ObjectModel.Trees.ObjectTreeNode)(pOTN.Owner));
                // no filter if parent group selected
                if ((pTopOTN.IsFolder == false)) {
                    // The event source is the full path of the node two levels above the
                    // descriptor.
                    string sourceFullname = pOTN.FullName;
                    // Information is the priority for any sub-condition name not listed in the
                    // switch.
                    byte eventPriority = ((byte)(AlarmEventPriority.Information));
                    if ((ActiveSubCondition != null)) {
                        // The switch works on this single copy of the value, read through the
                        // bound value at this moment.
                        string s0 = ActiveSubCondition;
                        if ((s0 != null)) {
                            // Matching is exact and case-sensitive. For example, "ВАГ" gives Alarm
                            // and "Bad" gives Error, while "bad" or an empty string keeps
                            // Information.
                            switch (s0) {
                                case "НАГ":
                                    eventPriority = ((byte)(AlarmEventPriority.Critical));
                                    break;
                                case "НПГ":
                                    eventPriority = ((byte)(AlarmEventPriority.High));
                                    break;
                                case "ВПГ":
                                    eventPriority = ((byte)(AlarmEventPriority.Medium));
                                    break;
                                case "ВАГ":
                                    eventPriority = ((byte)(AlarmEventPriority.Alarm));
                                    break;
                                case "Uncertain":
                                    eventPriority = ((byte)(AlarmEventPriority.Warning));
                                    break;
                                case "Bad":
                                    eventPriority = ((byte)(AlarmEventPriority.Error));
                                    break;
                            }
                        }
                    }
                    // Arguments are passed as Name, then Value. The source text equals
                    // sourceFullname, or is empty when it is null.
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", sourceFullname), eventPriority, new object[] {
                                this.Name,
                                this.Value});
                }
            }
            catch (System.Exception x) {
                // Errors go only to the trace listeners, as timestamp, client full name and
                // message.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, this.Client.FullName, x.Message));
            }
        }
        /// <summary>
        ///Этот метод вызывается сервером один раз после загрузки объекта
        ///</summary>
        public void _KrugScriptLoad(ScriptModule module) {
            // Module and Client are assigned first, because all later steps and _Stop depend on
            // them.
            this.Module = module;
            this.Client = ((Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client));
            // The cast throws InvalidCastException if the engine is not an
            // ArgumentEngineWithBoundValues, ending the load before any subscription.
            this._ActiveSubCondition = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            this._Value = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            this._Name = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
            // Only bound arguments flagged IsStartScript are subscribed. Each one that is
            // subscribed can set off an event.
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && (this._ActiveSubCondition != null))) {
                this._ActiveSubCondition.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && (this._Value != null))) {
                this._Value.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && (this._Name != null))) {
                this._Name.Advise(this);
            }
            // Runs after subscribing. Its try body is empty here.
            this._StartUserCode();
        }
        /// <summary>
        ///Этот метод вызывается сервером при останове.
        ///</summary>
        public void _Stop() {
            // User stop code runs before the subscriptions are removed.
            this._StopUserCode();
            // Uses the same tests as _KrugScriptLoad, so each Unadvise pairs with an earlier
            // Advise.
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && (this._ActiveSubCondition != null))) {
                this._ActiveSubCondition.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && (this._Value != null))) {
                this._Value.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && (this._Name != null))) {
                this._Name.Unadvise(this);
            }
        }
        
        /// <summary>
        /// Empty hook. Any exception would be logged as a warning with event id 0.
        /// </summary>
        private void _StartUserCode() {
            try {
            }
            catch (System.Exception ex) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        
        /// <summary>
        /// Empty hook, guarded like _StartUserCode.
        /// </summary>
        private void _StopUserCode() {
            try {
            }
            catch (System.Exception ex) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        /// <summary>
        ///Этот метод вызывается сервером при изменении наблюдаемых атрибутов.
        ///</summary>
        public void OnAttributeChanged(BoundValue sender) {
            // There is no filter on the sender. A change of ActiveSubCondition, Value or Name each
            // produces its own event, with the priority read fresh each time.
            try {
                MySendEvent();
            }
            catch (System.Exception ex) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}

/*
 * Links a server script object to four bound attributes and raises a simple alarm-service event
 * carrying Name and Value. The event is raised when a watched attribute changes while the Active
 * and Acked flags both read true. The server calls _KrugScriptLoad once: it resolves each
 * attribute by GUID from the module's argument engine and subscribes this object to those marked
 * IsStartScript. OnAttributeChanged then runs on each notification, and _Stop removes the
 * subscriptions using the same tests. Properties read and write through the bound values at call
 * time, and exceptions are traced or logged, not passed back to the server.
 */
namespace Krug168b232fee19492c90fb293238ec35cf {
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
    /// Derives from MarshalByRefObject, so the server can hold it by reference across
    /// application-domain boundaries. The server reaches it through IValueChangedCallback for
    /// notifications and through IStandartScript for load and stop.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {
        
        /// <summary>
        /// Script descriptor cast from module.Client at load. MySendEvent climbs two Owner levels
        /// from it to find the event source, and the catch there prints its FullName.
        /// </summary>
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        
        /// <summary>
        /// Set in _KrugScriptLoad. _Stop reads its ArgumentEngine again, so calling _Stop before
        /// load would hit a null reference.
        /// </summary>
        private ScriptModule Module;
        
        /// <summary>
        /// Each bound-value field may be null when the engine gives no binding for its GUID. Every
        /// property accessor and every Advise or Unadvise step checks for that.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Name;
        
        private Krug.Tools.Binding.BoundValue _Value;
        
        private Krug.Tools.Binding.BoundValue _Acked;
        
        private Krug.Tools.Binding.BoundValue _Active;
        /// <summary>
        ///Имя состояния, которое привело к рассылке этой сообщения.
        ///</summary>
        public System.String Name {
            // When unbound, returns the value of a freshly built String-typed AttributeValue
            // instead of throwing, so MySendEvent still has a first argument.
            get {
                if ((_Name == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                else {
                    return _Name.GetValue().AsString;
                }
            }
            // A write to an unbound Name is silently dropped.
            set {
                if ((_Name != null)) {
                    _Name.SetValue(new AttributeValue(value));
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
            // A write to an unbound Value is silently dropped.
            set {
                if ((_Value != null)) {
                    _Value.SetValue(new AttributeValue(value));
                }
            }
        }
        /// <summary>
        ///Флаг "Квитировано"
        ///</summary>
        public System.Boolean Acked {
            // Has a getter only. This script reads the acknowledgement flag but never writes it.
            get {
                if ((_Acked == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                }
                else {
                    return _Acked.GetValue().AsBoolean;
                }
            }
        }
        /// <summary>
        ///Флаг "Активное"
        ///</summary>
        public System.Boolean Active {
            // Together with Acked, this decides in OnAttributeChanged whether an event is sent.
            get {
                if ((_Active == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                }
                else {
                    return _Active.GetValue().AsBoolean;
                }
            }
            // A write to an unbound Active is silently dropped.
            set {
                if ((_Active != null)) {
                    _Active.SetValue(new AttributeValue(value));
                }
            }
        }
        
        /// <summary>
        /// Sends at most one event per call. The source node is Client.Owner.Owner, and the event
        /// goes out only when that node's own owner is not a folder.
        /// </summary>
        private void MySendEvent() {
            try {
                // указываем группу.
                Krug.ObjectModel.Trees.ObjectTreeNode pOTN = ((Krug.ObjectModel.Trees.ObjectTreeNode)(this.Client.Owner.Owner));
                // If either owner is not an ObjectTreeNode the cast throws, and if an owner is
                // null the property access throws. Both end in the catch below.
                Krug.ObjectModel.Trees.ObjectTreeNode pTopOTN = ((Krug.ObjectModel.Trees.ObjectTreeNode)(pOTN.Owner));
                // no filter if parent group selected
                if ((pTopOTN.IsFolder == false)) {
                    Krug.ObjectModel.Trees.ITaggedObjectTreeNode tagNode = ((Krug.ObjectModel.Trees.ITaggedObjectTreeNode)(pTopOTN));
                    // The event source is named by the full path of the node two levels above the
                    // descriptor.
                    string sourceFullname = pOTN.FullName;
                    // Every event from this script has the fixed Message priority, passed as a
                    // byte.
                    byte eventPriority = ((byte)(AlarmEventPriority.Message));
                    // string.Format with a lone {0} returns sourceFullname's text, or an empty
                    // string if it is null. The argument array carries Name first, then Value.
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", sourceFullname), eventPriority, new object[] {
                                this.Name,
                                this.Value});
                }
            }
            catch (System.Exception x) {
                // Failures go only to the trace listeners, as timestamp, client full name and
                // exception message. OnAttributeChanged never sees them.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, this.Client.FullName, x.Message));
            }
        }
        /// <summary>
        ///Этот метод вызывается сервером один раз после загрузки объекта
        ///</summary>
        public void _KrugScriptLoad(ScriptModule module) {
            // Module and Client must be assigned first, because every later step and _Stop read
            // them.
            this.Module = module;
            this.Client = ((Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client));
            // The cast throws InvalidCastException if the engine is not an
            // ArgumentEngineWithBoundValues. That would abort the load before any subscription is
            // made.
            this._Name = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            this._Value = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            this._Acked = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            this._Active = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
            // Only arguments flagged IsStartScript that are also bound get subscribed, so only
            // their changes call OnAttributeChanged.
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && (this._Name != null))) {
                this._Name.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && (this._Value != null))) {
                this._Value.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && (this._Acked != null))) {
                this._Acked.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && (this._Active != null))) {
                this._Active.Advise(this);
            }
            // Runs after the subscriptions are in place. Its try body is empty here.
            this._StartUserCode();
        }
        /// <summary>
        ///Этот метод вызывается сервером при останове.
        ///</summary>
        public void _Stop() {
            // User stop code runs before any subscription is removed.
            this._StopUserCode();
            // Repeats the IsStartScript and null tests from _KrugScriptLoad, so each Unadvise
            // pairs with an earlier Advise.
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && (this._Name != null))) {
                this._Name.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && (this._Value != null))) {
                this._Value.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && (this._Acked != null))) {
                this._Acked.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && (this._Active != null))) {
                this._Active.Unadvise(this);
            }
        }
        
        /// <summary>
        /// Empty hook. Any exception thrown here would be logged as a warning through Log.System,
        /// with event id 0.
        /// </summary>
        private void _StartUserCode() {
            try {
            }
            catch (System.Exception ex) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        
        /// <summary>
        /// Empty hook, guarded the same way as _StartUserCode.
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
            // It does not matter which attribute sent the notification. The event is sent only
            // when Active and Acked both read true, so Active=true with Acked=false sends nothing.
            // If reading a flag throws, the exception is logged as a warning.
            try {
                if ((this.Active && this.Acked)) {
                    MySendEvent();
                }
            }
            catch (System.Exception ex) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}

/*
 * Keeps AbsValue equal to the product kI * kU * Value and recomputes it whenever a subscribed
 * attribute changes. _KrugScriptLoad resolves the four bound values by GUID from the module's
 * argument engine and subscribes to those flagged IsStartScript. _Stop unsubscribes them under the
 * same tests. Value and kI have getters only, AbsValue and kU also have setters, and AbsValue is
 * the only attribute the code here writes.
 */
namespace Krug77515d63fbe5493a85cb9dad3a49b868 {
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
    /// The server holds it by reference through MarshalByRefObject and drives it through
    /// IStandartScript and IValueChangedCallback.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {
        
        /// <summary>
        /// Descriptor from module.Client. Nothing else in this script uses it.
        /// </summary>
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        
        /// <summary>
        /// Set at load and read again by _Stop, so _Stop before load would fail on a null
        /// reference.
        /// </summary>
        private ScriptModule Module;
        
        /// <summary>
        /// Input. It is only read, as the third factor of the product.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Value;
        
        /// <summary>
        /// Output written by OnAttributeChanged.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _AbsValue;
        
        /// <summary>
        /// Factor read by OnAttributeChanged. It has no setter here.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _kI;
        
        /// <summary>
        /// Factor read by OnAttributeChanged. No code here calls its setter.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _kU;
        /// <summary>
        ///Измеренное смещение процесса от номинального, в еденице измерения параметра (вольт, ампер)
        ///</summary>
        public System.Single Value {
            // When unbound, returns a fresh Single-typed AttributeValue's value instead of
            // throwing.
            get {
                if ((_Value == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                else {
                    return _Value.GetValue().AsSingle;
                }
            }
        }
        /// <summary>
        ///Абсолютное значение измеренного смещения процесса от номинального в первичных единицах измерения
        ///</summary>
        public System.Single AbsValue {
            // Same unbound fallback as Value.
            get {
                if ((_AbsValue == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                else {
                    return _AbsValue.GetValue().AsSingle;
                }
            }
            // When unbound, the write is dropped, so OnAttributeChanged computes a product that is
            // never stored.
            set {
                if ((_AbsValue != null)) {
                    _AbsValue.SetValue(new AttributeValue(value));
                }
            }
        }
        /// <summary>
        ///Коэффициент преобразования измеренного значения этого измерения.
        ///</summary>
        public System.Single kI {
            // Same unbound fallback as the other Single properties.
            get {
                if ((_kI == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                else {
                    return _kI.GetValue().AsSingle;
                }
            }
        }
        /// <summary>
        ///Коэффициент преобразования процесса для одного измерения.
        ///</summary>
        public System.Single kU {
            // Same unbound fallback as the other Single properties.
            get {
                if ((_kU == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                else {
                    return _kU.GetValue().AsSingle;
                }
            }
            // A write to an unbound kU is dropped.
            set {
                if ((_kU != null)) {
                    _kU.SetValue(new AttributeValue(value));
                }
            }
        }
        /// <summary>
        ///Этот метод вызывается сервером один раз после загрузки объекта
        ///</summary>
        public void _KrugScriptLoad(ScriptModule module) {
            // Module and Client are assigned before the lookups that depend on them.
            this.Module = module;
            this.Client = ((Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client));
            // The cast throws InvalidCastException if the engine is not an
            // ArgumentEngineWithBoundValues, ending the load before any subscription.
            this._Value = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            this._AbsValue = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            this._kI = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            this._kU = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
            // Only bound arguments flagged IsStartScript are subscribed. Only those changes
            // recompute AbsValue.
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && (this._Value != null))) {
                this._Value.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && (this._AbsValue != null))) {
                this._AbsValue.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && (this._kI != null))) {
                this._kI.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && (this._kU != null))) {
                this._kU.Advise(this);
            }
            // Runs after subscribing. Its try body is empty, so AbsValue is not computed until the
            // first notification.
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
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && (this._Value != null))) {
                this._Value.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && (this._AbsValue != null))) {
                this._AbsValue.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && (this._kI != null))) {
                this._kI.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && (this._kU != null))) {
                this._kU.Unadvise(this);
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
            // Recomputes on every notification, whichever attribute sent it. For example, kI=2,
            // kU=10 and Value=0.5 give AbsValue=10. The product is computed in single precision,
            // so very large operands give infinity rather than an exception.
            try {
                this.AbsValue = ((this.kI * this.kU) 
                            * this.Value);
            }
            catch (System.Exception ex) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}

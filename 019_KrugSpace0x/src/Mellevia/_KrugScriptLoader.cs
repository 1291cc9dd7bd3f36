/*
 * Derives three integer phase angles, A, B and C, from pairs of active and reactive power
 * readings, offset by 0, 120 and 240 degrees. _KrugScriptLoad resolves nine bound values by GUID
 * and subscribes to those flagged IsStartScript, then _StartUserCode computes all three angles
 * once from the current readings. OnAttributeChanged recomputes only the angle whose P or Q input
 * sent the notification, found from the sender's name. _Stop unsubscribes under the same tests.
 * Each angle comes from SetAngle, which turns atan(Q/P) into whole degrees and adds the phase
 * offset.
 */
namespace Mellevia {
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
    /// Held by the server by reference through MarshalByRefObject and driven through
    /// IStandartScript and IValueChangedCallback.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {
        
        /// <summary>
        /// Descriptor from module.Client. Nothing else in this script uses it.
        /// </summary>
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        
        /// <summary>
        /// Set at load and read again by _Stop, so load must come first.
        /// </summary>
        private ScriptModule Module;
        
        /// <summary>
        /// A, B and C are output bindings. _StartUserCode and OnAttributeChanged write them.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _A;
        
        private Krug.Tools.Binding.BoundValue _B;
        
        private Krug.Tools.Binding.BoundValue _C;
        
        /// <summary>
        /// P1 to Q3 are input bindings with getters only. Each P/Q pair feeds one angle: 1 feeds A,
        /// 2 feeds B, 3 feeds C.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _P1;
        
        private Krug.Tools.Binding.BoundValue _Q1;
        
        private Krug.Tools.Binding.BoundValue _P2;
        
        private Krug.Tools.Binding.BoundValue _Q2;
        
        private Krug.Tools.Binding.BoundValue _P3;
        
        private Krug.Tools.Binding.BoundValue _Q3;
        /// <summary>
        ///Агрегированный угол для тока фазы А
        ///</summary>
        public System.Int32 A {
            // When unbound, returns a fresh Int32-typed AttributeValue's value instead of
            // throwing.
            get {
                if ((_A == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
                }
                else {
                    return _A.GetValue().AsInt32;
                }
            }
            // The write is dropped when A is unbound, so the computed angle is lost without error.
            set {
                if ((_A != null)) {
                    _A.SetValue(new AttributeValue(value));
                }
            }
        }
        
        /// <summary>
        ///Агрегированный угол для тока фазы В
        ///</summary>
        public System.Int32 B {
            // Same unbound fallback as A.
            get {
                if ((_B == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
                }
                else {
                    return _B.GetValue().AsInt32;
                }
            }
            // Dropped when B is unbound.
            set {
                if ((_B != null)) {
                    _B.SetValue(new AttributeValue(value));
                }
            }
        }
        
        /// <summary>
        ///Агрегированный угол для тока фазы С
        ///</summary>
        public System.Int32 C {
            // Same unbound fallback as A.
            get {
                if ((_C == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
                }
                else {
                    return _C.GetValue().AsInt32;
                }
            }
            // Dropped when C is unbound.
            set {
                if ((_C != null)) {
                    _C.SetValue(new AttributeValue(value));
                }
            }
        }
        /// <summary>
        ///Активная мощность выхода 1
        ///</summary>
        public System.Double P1 {
            // When unbound, returns a fresh Double-typed AttributeValue's value, and that value is
            // used in the angle.
            get {
                if ((_P1 == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                }
                else {
                    return _P1.GetValue().AsDouble;
                }
            }
        }
        /// <summary>
        ///Реактивная мощность выхода 1
        ///</summary>
        public System.Double Q1 {
            // Same unbound fallback as P1. It is the numerator in SetAngle for A.
            get {
                if ((_Q1 == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                }
                else {
                    return _Q1.GetValue().AsDouble;
                }
            }
        }
        /// <summary>
        ///Активная мощность выхода 2
        ///</summary>
        public System.Double P2 {
            get {
                if ((_P2 == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                }
                else {
                    return _P2.GetValue().AsDouble;
                }
            }
        }
        /// <summary>
        ///Реактивная мощность выхода 2
        ///</summary>
        public System.Double Q2 {
            get {
                if ((_Q2 == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                }
                else {
                    return _Q2.GetValue().AsDouble;
                }
            }
        }
        /// <summary>
        ///Активная мощность выхода 3
        ///</summary>
        public System.Double P3 {
            get {
                if ((_P3 == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                }
                else {
                    return _P3.GetValue().AsDouble;
                }
            }
        }
        /// <summary>
        ///Реактивная мощность выхода 3
        ///</summary>
        public System.Double Q3 {
            get {
                if ((_Q3 == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                }
                else {
                    return _Q3.GetValue().AsDouble;
                }
            }
        }
        
        /// <summary>
        /// Returns a0 plus the angle of Q/P in degrees. Atan gives radians in (-π/2, π/2),
        /// multiplying by 180 and dividing by π converts to degrees, and the int cast truncates
        /// toward zero. Example: P=100, Q=50 gives atan(0.5)≈0.4636 rad≈26.57°, truncated to 26, so
        /// a0=120 yields 146. P=-100, Q=50 gives a0-26. The result stays strictly between a0-90 and
        /// a0+90, so P=100, Q=50 and P=-100, Q=-50 give the same angle.
        /// </summary>
        private System.Int32 SetAngle(System.Int32 a0, System.Double P, System.Double Q) {
            try {
                // When P is exactly zero, no ratio is taken and the offset alone is returned. For
                // example, P=0 with a0=240 gives 240.
                if ((P != 0.0)) {
                    return ((System.Int32)(((SMath.Atan((Q 
                                    / P)) 
                                    * 180) / SMath.PI)) + a0);
                }
                else {
                    return a0;
                }
            }
            catch {
                // Any exception in the calculation also returns the bare offset.
                return a0;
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
            // ArgumentEngineWithBoundValues, ending the load before any subscription or angle
            // calculation.
            this._A = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("20178353-80dc-4b39-aa22-c2f42674899a"));
            this._B = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("b5f14b5e-5d54-4dbe-bad4-0d424825d7c2"));
            this._C = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("02ec54ee-ea62-4ad9-94a0-df7768ba4cd9"));
            this._P1 = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("c640a2f3-75a8-4706-9001-a9113216818e"));
            this._Q1 = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("46b27440-ccf8-4f96-9065-c8a0ed0aa73a"));
            this._P2 = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("5d584c18-1d8d-49fd-bc13-a448d2f551a7"));
            this._Q2 = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("49d7c02f-95d8-4fb3-bf10-bf9fa7231022"));
            this._P3 = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("9472d349-bfab-45fa-8dbe-88ad8e7b68cb"));
            this._Q3 = ((ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("535527be-d16c-4d7d-93fb-2c1762d40b1b"));
            // Bound arguments flagged IsStartScript are subscribed. A notification whose sender
            // name is not P1 to Q3 recomputes nothing.
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("20178353-80dc-4b39-aa22-c2f42674899a")).IsStartScript && (this._A != null))) {
                this._A.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b5f14b5e-5d54-4dbe-bad4-0d424825d7c2")).IsStartScript && (this._B != null))) {
                this._B.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("02ec54ee-ea62-4ad9-94a0-df7768ba4cd9")).IsStartScript && (this._C != null))) {
                this._C.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("c640a2f3-75a8-4706-9001-a9113216818e")).IsStartScript && (this._P1 != null))) {
                this._P1.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("46b27440-ccf8-4f96-9065-c8a0ed0aa73a")).IsStartScript && (this._Q1 != null))) {
                this._Q1.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("5d584c18-1d8d-49fd-bc13-a448d2f551a7")).IsStartScript && (this._P2 != null))) {
                this._P2.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("49d7c02f-95d8-4fb3-bf10-bf9fa7231022")).IsStartScript && (this._Q2 != null))) {
                this._Q2.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("9472d349-bfab-45fa-8dbe-88ad8e7b68cb")).IsStartScript && (this._P3 != null))) {
                this._P3.Advise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("535527be-d16c-4d7d-93fb-2c1762d40b1b")).IsStartScript && (this._Q3 != null))) {
                this._Q3.Advise(this);
            }
            // Fills A, B and C from the current readings right after subscribing, without waiting
            // for a change.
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
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("20178353-80dc-4b39-aa22-c2f42674899a")).IsStartScript && (this._A != null))) {
                this._A.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b5f14b5e-5d54-4dbe-bad4-0d424825d7c2")).IsStartScript && (this._B != null))) {
                this._B.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("02ec54ee-ea62-4ad9-94a0-df7768ba4cd9")).IsStartScript && (this._C != null))) {
                this._C.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("c640a2f3-75a8-4706-9001-a9113216818e")).IsStartScript && (this._P1 != null))) {
                this._P1.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("46b27440-ccf8-4f96-9065-c8a0ed0aa73a")).IsStartScript && (this._Q1 != null))) {
                this._Q1.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("5d584c18-1d8d-49fd-bc13-a448d2f551a7")).IsStartScript && (this._P2 != null))) {
                this._P2.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("49d7c02f-95d8-4fb3-bf10-bf9fa7231022")).IsStartScript && (this._Q2 != null))) {
                this._Q2.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("9472d349-bfab-45fa-8dbe-88ad8e7b68cb")).IsStartScript && (this._P3 != null))) {
                this._P3.Unadvise(this);
            }
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("535527be-d16c-4d7d-93fb-2c1762d40b1b")).IsStartScript && (this._Q3 != null))) {
                this._Q3.Unadvise(this);
            }
        }
        
        /// <summary>
        /// Offsets are 0 for A, 120 for B and 240 for C. All three assignments share one try, so if
        /// one throws, the later ones are skipped and a warning is logged.
        /// </summary>
        private void _StartUserCode() {
            try {
                this.A = this.SetAngle(0, this.P1, this.Q1);
                this.B = this.SetAngle(120, this.P2, this.Q2);
                this.C = this.SetAngle(240, this.P3, this.Q3);
            }
            catch (System.Exception ex) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        
        /// <summary>
        /// Empty hook. Any exception would be logged as a warning with event id 0.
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
            // The three ifs are independent, and each matches sender.Name exactly and
            // case-sensitively. A change of Q2 recomputes only B as SetAngle(120, P2, Q2). Any
            // other name leaves all angles unchanged, and a null sender throws, which is logged as
            // a warning.
            try {
                if (((sender.Name == "P1") 
                            || (sender.Name == "Q1"))) {
                    this.A = this.SetAngle(0, this.P1, this.Q1);
                }
                if (((sender.Name == "P2") 
                            || (sender.Name == "Q2"))) {
                    this.B = this.SetAngle(120, this.P2, this.Q2);
                }
                if (((sender.Name == "P3") 
                            || (sender.Name == "Q3"))) {
                    this.C = this.SetAngle(240, this.P3, this.Q3);
                }
            }
            catch (System.Exception ex) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}

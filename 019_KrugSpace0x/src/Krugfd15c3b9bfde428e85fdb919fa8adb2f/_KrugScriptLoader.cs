/*
 * Holds a measured parameter's name, unit, description, four limit values and a coefficient as
 * bound script arguments. It also offers helpers that derive the limits from a nominal value and
 * two percentages. _KrugScriptLoad binds all eight arguments by GUID, advises this object on those
 * flagged IsStartScript, and then runs SetName once through _StartUserCode. _Stop releases the
 * same subscriptions under the same checks. SetLimits writes through the HiHi, Hi, Low and LowLow
 * setters, so a limit reaches the model only when its argument is bound.
 */
namespace Krugfd15c3b9bfde428e85fdb919fa8adb2f {
    using System;
    using Krug.ObjectModel;
    using ScriptManaging = Krug.ObjectModel.ScriptManaging;
    using Trees = Krug.ObjectModel.Trees;
    using Krug.Tools;
    using Krug.Tools.Logging;
    using Krug.Tools.Scripting;
    using Krug.Tools.Security;
    using System.Diagnostics;
    using Krug.Tools.Binding;
    using Krug.Tools.Scripting.Arguments;
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
        /// <summary>
        /// Client and Module are assigned only in _KrugScriptLoad, and _Stop relies on that Module
        /// to look up the same arguments.
        /// </summary>
        private ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;
        /// <summary>
        /// One BoundValue per argument; any of them may be null, and each property checks for that
        /// before use.
        /// </summary>
        private BoundValue _Name;
        private BoundValue _MeasureUnit;
        private BoundValue _Description;
        private BoundValue _HiHi;
        private BoundValue _Hi;
        private BoundValue _Low;
        private BoundValue _LowLow;
        private BoundValue _kU;
        /// <summary>
        /// An unbound getter returns a new String AttributeValue's conversion, and an unbound
        /// setter drops the value without error. The float properties below follow the same pattern
        /// with type code Single.
        /// </summary>
        public string Name {
            get {
                if ((_Name == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                return _Name.GetValue().AsString;
            }
            set {
                if ((_Name != null)) {
                    _Name.SetValue(new AttributeValue(value));
                }
            }
        }
        public string MeasureUnit {
            get {
                if ((_MeasureUnit == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                return _MeasureUnit.GetValue().AsString;
            }
            set {
                if ((_MeasureUnit != null)) {
                    _MeasureUnit.SetValue(new AttributeValue(value));
                }
            }
        }
        public string Description {
            get {
                if ((_Description == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                return _Description.GetValue().AsString;
            }
            set {
                if ((_Description != null)) {
                    _Description.SetValue(new AttributeValue(value));
                }
            }
        }
        /// <summary>
        /// HiHi, Hi, Low and LowLow hold the limits that SetLimits computes, and each can also be
        /// written on its own.
        /// </summary>
        public float HiHi {
            get {
                if ((_HiHi == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                return _HiHi.GetValue().AsSingle;
            }
            set {
                if ((_HiHi != null)) {
                    _HiHi.SetValue(new AttributeValue(value));
                }
            }
        }
        public float Hi {
            get {
                if ((_Hi == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                return _Hi.GetValue().AsSingle;
            }
            set {
                if ((_Hi != null)) {
                    _Hi.SetValue(new AttributeValue(value));
                }
            }
        }
        public float Low {
            get {
                if ((_Low == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                return _Low.GetValue().AsSingle;
            }
            set {
                if ((_Low != null)) {
                    _Low.SetValue(new AttributeValue(value));
                }
            }
        }
        public float LowLow {
            get {
                if ((_LowLow == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                return _LowLow.GetValue().AsSingle;
            }
            set {
                if ((_LowLow != null)) {
                    _LowLow.SetValue(new AttributeValue(value));
                }
            }
        }
        /// <summary>
        /// kU is stored like the limits; SetLimits takes its coefficient as a parameter rather than
        /// reading kU.
        /// </summary>
        public float kU {
            get {
                if ((_kU == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                return _kU.GetValue().AsSingle;
            }
            set {
                if ((_kU != null)) {
                    _kU.SetValue(new AttributeValue(value));
                }
            }
        }
        /// <summary>
        /// Moves value by percent of itself: value 100 with percent 10 gives 110, or 90 when
        /// substract is true. The shift scales with value, so a negative value with a positive
        /// percent moves further below zero (-50, 10, false gives -55). A zero value stays zero for
        /// any percent.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract) {
            if (substract) {
                return (value - ((percent * value) / 100));
            }
            return (value + ((percent * value) / 100));
        }
        /// <summary>
        /// Each limit is the nominal value shifted by a percentage and then multiplied by coef. For
        /// nominal 50, warning 10, alarm 20 and coef 2: HiHi = 2*60 = 120, Hi = 2*55 = 110, Low =
        /// 2*45 = 90, LowLow = 2*40 = 80. The order HiHi ≥ Hi ≥ Low ≥ LowLow holds only when
        /// coef*nominal is positive, both percents are non-negative and alarm_percent ≥
        /// warning_percent.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef) {
            // The four writes happen in this order with no rollback; an unbound limit is skipped
            // while the others are still written.
            HiHi = (coef * ChangeOnPercent(nominal_value, alarm_percent, false));
            Hi = (coef * ChangeOnPercent(nominal_value, warning_percent, false));
            Low = (coef * ChangeOnPercent(nominal_value, warning_percent, true));
            LowLow = (coef * ChangeOnPercent(nominal_value, alarm_percent, true));
        }
        /// <summary>
        /// Every bound value is resolved and advised before _StartUserCode, so the code run from
        /// there can read and write every bound property.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module) {
            Module = module;
            Client = ((ScriptManaging.ScriptDescriptor)(module.Client));
            _Name = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
            _MeasureUnit = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
            _Description = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
            _HiHi = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
            _Hi = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
            _Low = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
            _LowLow = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
            _kU = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
            // Only arguments flagged IsStartScript that are actually bound get this object as
            // their change callback.
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && (_Name != null))) {
                _Name.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && (_MeasureUnit != null))) {
                _MeasureUnit.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && (_Description != null))) {
                _Description.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && (_HiHi != null))) {
                _HiHi.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && (_Hi != null))) {
                _Hi.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && (_Low != null))) {
                _Low.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && (_LowLow != null))) {
                _LowLow.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && (_kU != null))) {
                _kU.Advise(this);
            }
            this._StartUserCode();
        }
        /// <summary>
        /// _StopUserCode runs first. Each Advise from loading is then undone under the identical
        /// condition, so no subscription made at load is left behind.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && (_Name != null))) {
                _Name.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && (_MeasureUnit != null))) {
                _MeasureUnit.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && (_Description != null))) {
                _Description.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && (_HiHi != null))) {
                _HiHi.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && (_Hi != null))) {
                _Hi.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && (_Low != null))) {
                _Low.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && (_LowLow != null))) {
                _LowLow.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && (_kU != null))) {
                _kU.Unadvise(this);
            }
        }
        /// <summary>
        /// SetName is called once per load. If it throws, a warning is logged and loading still
        /// completes, because the exception does not leave this method.
        /// </summary>
        private void _StartUserCode() {
            try {
                SetName();
            }
            catch (System.Exception e) {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
        private void _StopUserCode() {
            try {
            }
            catch (System.Exception e) {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
        public void OnAttributeChanged(BoundValue sender) {
            try {
            }
            catch (System.Exception e) {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
    }
}

/*
 * Holds nine bound script arguments (three text fields, four limit values and two coefficients)
 * and offers helpers that compute limit values around a nominal value and write them out.
 * _KrugScriptLoad resolves each binding by GUID, subscribes those flagged IsStartScript, and then
 * calls SetName through _StartUserCode. _Stop releases the same set. SetLimits derives all four
 * limits from one nominal value with ChangeOnPercent and writes them through the property setters,
 * so each result lands in its binding.
 */
using System;

using System.Xml.XPath;
using System.Xml.Serialization;

using System.ServiceModel;

using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Exceptions;
using Krug.Tools.Binding;
using Krug.Tools.MTHelper;
using Krug.Tools.Guidance;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using System.ServiceModel.Description;

using Krug.ObjectModel;
using Krug.ObjectModel.License;
using Krug.ObjectModel.Core;
using Krug.ObjectModel.Extension;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Sources;
using Krug.ObjectModel.Versioning;
using Krug.ObjectModel.MessageIface;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.StockManaging;
using Krug.ObjectModel.Alerting;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ControlEngineering;
using Krug.ObjectModel.HiddenCollect;
using Krug.ObjectModel.Caching;
using Krug.ObjectModel.ReportSchedule;
using Krug.ObjectModel.ObjectServices;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krugec1692fdf1654aaa9eab9af32f4d6b88 {
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
        /// <summary>
        /// Set in _KrugScriptLoad and read by _Stop, so _Stop must only run after a load.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;
        
        /// <summary>
        /// One binding per script argument, resolved by GUID at load. Any of them can be null when
        /// the engine has no binding, and the matching property then reads a default and ignores
        /// writes.
        /// </summary>
        private BoundValue _Name;
        private BoundValue _MeasureUnit;
        private BoundValue _Description;
        private BoundValue _HiHi;
        private BoundValue _Hi;
        private BoundValue _Low;
        private BoundValue _LowLow;
        private BoundValue _kI;
        private BoundValue _kU;

        /// <summary>
        /// Each property goes to its binding on every access rather than caching, so reads reflect
        /// the binding's current value.
        /// </summary>
        public string Name {
            get => _Name == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Name.GetValue().AsString;
            set {
                if (_Name != null) _Name.SetValue(new AttributeValue(value));
            }
        }

        public string MeasureUnit {
            get => _MeasureUnit == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _MeasureUnit.GetValue().AsString;
            set {
                if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value));
            }
        }

        public string Description {
            get => _Description == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Description.GetValue().AsString;
            set {
                if (_Description != null) _Description.SetValue(new AttributeValue(value));
            }
        }

        /// <summary>
        /// The limits and coefficients are bound with the Double type code and exposed as float
        /// through AsSingle. Writes wrap the float in a new AttributeValue.
        /// </summary>
        public float HiHi {
            get => _HiHi == null ? (new AttributeValue(AttributeValue.TypeCode.Double)).AsSingle : _HiHi.GetValue().AsSingle;
            set {
                if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
            }
        }

        public float Hi {
            get => _Hi == null ? (new AttributeValue(AttributeValue.TypeCode.Double)).AsSingle : _Hi.GetValue().AsSingle;
            set {
                if (_Hi != null) _Hi.SetValue(new AttributeValue(value));
            }
        }

        public float Low {
            get => _Low == null ? (new AttributeValue(AttributeValue.TypeCode.Double)).AsSingle : _Low.GetValue().AsSingle;
            set {
                if (_Low != null) _Low.SetValue(new AttributeValue(value));
            }
        }

        public float LowLow {
            get => _LowLow == null ? (new AttributeValue(AttributeValue.TypeCode.Double)).AsSingle : _LowLow.GetValue().AsSingle;
            set {
                if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value));
            }
        }

        public float kI {
            get => _kI == null ? (new AttributeValue(AttributeValue.TypeCode.Double)).AsSingle : _kI.GetValue().AsSingle;
            set {
                if (_kI != null) _kI.SetValue(new AttributeValue(value));
            }
        }

        public float kU {
            get => _kU == null ? (new AttributeValue(AttributeValue.TypeCode.Double)).AsSingle : _kU.GetValue().AsSingle;
            set {
                if (_kU != null) _kU.SetValue(new AttributeValue(value));
            }
        }

        /// <summary>
        /// Shifts value by percent of itself: down when substract is true, up otherwise. For value
        /// 200 and percent 10 it returns 180 or 220. The shift follows the sign of value, so -100
        /// with 10 on the adding branch gives -110. A percent of 0 returns value unchanged.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract) {
            if (substract) {
                return value - (percent * value) / 100f;
            }
            else {
                return value + (percent * value) / 100f;
            }
        }

        /// <summary>
        /// Each limit is coef times the nominal shifted by a percentage: alarm_percent for HiHi and
        /// LowLow, warning_percent for Hi and Low. With nominal 100, warning 5, alarm 10 and coef
        /// 2, the limits are HiHi 220, Hi 210, Low 190 and LowLow 180. Descending order from HiHi
        /// to LowLow is guaranteed when alarm_percent is at least warning_percent, warning_percent
        /// is at least 0, and coef times nominal is positive.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef) {
            // The limits are written one after another through the setters, so each reaches its
            // binding separately. A limit whose binding is null is skipped without notice.
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
            Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }


        /// <summary>
        /// Bindings are resolved before any subscription so the null checks are meaningful. SetName
        /// runs only after all subscriptions are made.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

            // Only arguments flagged IsStartScript that have a found binding are subscribed, so
            // only they call OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Advise(this);
            
            _StartUserCode();
        }


        /// <summary>
        /// User stop code runs first. The same IsStartScript and null tests then release exactly
        /// the bindings the load subscribed.
        /// </summary>
        public void _Stop() {
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Unadvise(this);
            
        }


        private void _StartUserCode() {
            try {
                // Any exception from SetName is caught below and logged as a warning, so a failure
                // here does not abort the load.
                SetName();
			}
			catch (Exception e) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}

        }


        private void _StopUserCode() {
            try {
                
			}
			catch (Exception e) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}


        }

        /// <summary>
        /// Called on each change of a subscribed binding. Nothing in the body reacts, so such
        /// changes do not recalculate the limits or send anything.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender) {
            try {
                
            }
            catch (Exception e) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}

        }
    }
}

/*
 * Exposes nine bound script arguments as properties (three strings and six floats) and derives
 * four alarm limits from a nominal value. At load, the module supplies the client descriptor, and
 * each bound value is fetched by GUID. Values whose argument is marked IsStartScript get this
 * object registered as change callback, and SetName is then called inside a logged try. SetLimits
 * computes HiHi, Hi, Low and LowLow with ChangeOnPercent and writes them through the property
 * setters into the bound values. _Stop runs the stop hook and then removes the registrations under
 * the same checks.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.ObjectModel;
using Krug.ObjectModel.Alarms;
using Krug.ObjectModel.Controls;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Metasystem;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ChangeObjects;
using Krug.ObjectModel.Validation;
using Krug.Tools.Reports;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.ReportManaging;
using Krug.Tools.Imported;
using Krug.Tools.Logging;
using Krug.Tools.TimeScripting;
using Krug.Tools.Formatting;
using Krug.Tools.Calculating;
using Krug.Tools.Scripting.Arguments;
using ScriptType = Krug.ObjectModel.ScriptManaging.ScriptDescriptor;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Kruge49d698174914f89a230a4d3061fb809
{
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        public string Name
        {
            get
            {
                // When unbound, the getter returns the default text of a new String-typed
                // AttributeValue instead of throwing. MeasureUnit and Description follow the same
                // pattern.
                return _Name == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Name.GetValue().AsString;
            }
            set
            {
                // Writing to an unbound argument is silently ignored. Every setter in this class
                // follows this rule.
                if (_Name != null)
                    _Name.SetValue(new AttributeValue(value));
            }
        }

        public string MeasureUnit
        {
            get
            {
                return _MeasureUnit == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _MeasureUnit.GetValue().AsString;
            }
            set
            {
                if (_MeasureUnit != null)
                    _MeasureUnit.SetValue(new AttributeValue(value));
            }
        }

        public string Description
        {
            get
            {
                return _Description == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Description.GetValue().AsString;
            }
            set
            {
                if (_Description != null)
                    _Description.SetValue(new AttributeValue(value));
            }
        }

        public float HiHi
        {
            get
            {
                // For the float properties, an unbound argument reads as the default of a
                // Single-typed AttributeValue.
                return _HiHi == null ? (new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _HiHi.GetValue().AsSingle;
            }
            set
            {
                // The float is wrapped in a new AttributeValue before it is stored, so SetLimits
                // writes land in the bound value.
                if (_HiHi != null)
                    _HiHi.SetValue(new AttributeValue(value));
            }
        }

        public float Hi
        {
            get
            {
                return _Hi == null ? (new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _Hi.GetValue().AsSingle;
            }
            set
            {
                if (_Hi != null)
                    _Hi.SetValue(new AttributeValue(value));
            }
        }

        public float Low
        {
            get
            {
                return _Low == null ? (new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _Low.GetValue().AsSingle;
            }
            set
            {
                if (_Low != null)
                    _Low.SetValue(new AttributeValue(value));
            }
        }

        public float LowLow
        {
            get
            {
                return _LowLow == null ? (new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _LowLow.GetValue().AsSingle;
            }
            set
            {
                if (_LowLow != null)
                    _LowLow.SetValue(new AttributeValue(value));
            }
        }

        public float kI
        {
            get
            {
                return _kI == null ? (new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _kI.GetValue().AsSingle;
            }
            set
            {
                if (_kI != null)
                    _kI.SetValue(new AttributeValue(value));
            }
        }

        public float kU
        {
            get
            {
                return _kU == null ? (new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _kU.GetValue().AsSingle;
            }
            set
            {
                if (_kU != null)
                    _kU.SetValue(new AttributeValue(value));
            }
        }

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
        /// Moves value by percent of itself: down when substract is true, up otherwise. The product
        /// is computed before the division, all in float. For example, value 50 and percent 10 give
        /// 50 - 500/100 = 45, or 55 when adding. A percent of 0 returns value unchanged, and a
        /// negative percent reverses the direction.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            if (substract)
                return value - (percent * value / 100);
            else
                return value + (percent * value / 100);
        }

        /// <summary>
        /// Limits are symmetric around nominal_value: alarm_percent sets the outer pair and
        /// warning_percent the inner pair, and coef scales each result after the shift. For
        /// example, nominal 100, warning 5, alarm 10 and coef 2 give HiHi 220, Hi 210, Low 190 and
        /// LowLow 180. The order HiHi ≥ Hi ≥ Low ≥ LowLow holds when nominal and coef are positive
        /// and alarm_percent ≥ warning_percent ≥ 0; a negative coef inverts it.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
        {
		    // Each assignment goes through its own setter, so an unbound limit is skipped while
		    // the others are still written.
		    HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
		    Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
		    Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
		    LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;

            // Each GUID identifies one script argument. It must match the copy in the
            // IsStartScript check below and in _Stop.
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
            _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

            // A callback is attached only when the argument is flagged IsStartScript and its bound
            // value exists. Both conditions are repeated in _Stop.
            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
                _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
                _MeasureUnit.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
                _Description.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
                _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
                _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
                _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
                _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
                _kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
                _kU.Advise(this);

            // This runs after all registrations are in place.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
                _Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
                _MeasureUnit.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
                _Description.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
                _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
                _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
                _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
                _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
                _kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
                _kU.Unadvise(this);
        }

        void _StartUserCode()
        {
            try
            {
// Any exception from SetName is logged as a warning and does not abort loading.
SetName();                
            }
            catch (Exception ex)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// _Stop calls this before removing the callbacks. Its try block holds no statements.
        /// </summary>
        void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// Notifications from the advised values arrive here. The try block holds no statements, so
        /// a change triggers no action in this class.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}

/*
 * Exposes eight script arguments as properties, three text values, four Single alarm limits and a
 * coefficient, and provides helpers that compute the four limits from a nominal value and two
 * percentages. _KrugScriptLoad resolves each bound value by GUID, subscribes this object to those
 * whose argument is a start-script one, and then runs _StartUserCode, which calls SetName. _Stop
 * runs the empty stop hook first and then removes the same subscriptions. Change notifications
 * reach OnAttributeChanged but cause no action there.
 */
using System;
using Krug.Tools;
using Krug.Tools.Parameters;
using Krug.Tools.PCommon;
using Krug.Tools.Calendar.CalendarProvider;
using Krug.Tools.Binding;
using Krug.Tools.AttributeConvert;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Context;
using Krug.Tools.Scripting.ContextObjects;
using Krug.Tools.Logging;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Reports;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Quarazo {
   public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
			ScriptDescriptor Client;
			ScriptModule Module;


      BoundValue _Name;
      BoundValue _MeasureUnit;
      BoundValue _Description;
      BoundValue _HiHi;
      BoundValue _Hi;
      BoundValue _Low;
      BoundValue _LowLow;
      BoundValue _kI;
		public String Name {
			get {
				// With no resolved binding the getter returns the string of a fresh String-typed
				// AttributeValue instead of throwing.
				if(_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set {
				// The write is skipped silently when the binding was not resolved, so the value is
				// lost rather than stored.
				if(_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}

		public String MeasureUnit {
			get {
				if(_MeasureUnit == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _MeasureUnit.GetValue().AsString;
			}
			set {
				if(_MeasureUnit != null)
					_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}

		public String Description {
			get {
				if(_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
			set {
				if(_Description != null)
					_Description.SetValue(new AttributeValue(value));
			}
		}

		public Single HiHi {
			get {
				// A missing binding gives the Single of a fresh Single-typed AttributeValue, and
				// the setter below ignores writes; the other limit properties and kI follow the
				// same rule.
				if(_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set {
				if(_HiHi != null)
					_HiHi.SetValue(new AttributeValue(value));
			}
		}

		public Single Hi {
			get {
				if(_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
			set {
				if(_Hi != null)
					_Hi.SetValue(new AttributeValue(value));
			}
		}

		public Single Low {
			get {
				if(_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			set {
				if(_Low != null)
					_Low.SetValue(new AttributeValue(value));
			}
		}

		public Single LowLow {
			get {
				if(_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
			set {
				if(_LowLow != null)
					_LowLow.SetValue(new AttributeValue(value));
			}
		}

		public Single kI {
			get {
				if(_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kI.GetValue().AsSingle;
			}
			set {
				if(_kI != null)
					_kI.SetValue(new AttributeValue(value));
			}
		}

		#region Additional code



        /// <summary>
        /// Shifts value by percent of itself, down when substract is true and up otherwise.
        /// percent*value is formed before dividing by 100, so value 200 with percent 10 gives 220,
        /// or 180 when subtracting. A percent of 0 returns value unchanged, and a negative percent
        /// reverses the direction.
        /// </summary>
        public Single ChangeOnPercent(Single value, Single percent, Boolean substract)
        {
            if (substract)
                return value - (percent * value) / 100;
            else
                return value + (percent * value) / 100;
        }

        /// <summary>
        /// Writes each limit as coef times the nominal shifted by alarm_percent or warning_percent.
        /// With nominal 100, warning 5, alarm 10 and coef 2, the limits are HiHi 220, Hi 210, Low
        /// 190 and LowLow 180. The order HiHi ≥ Hi ≥ Low ≥ LowLow holds only while coef*nominal is
        /// non-negative and 0 ≤ warning_percent ≤ alarm_percent; a negative nominal flips it. Each
        /// value goes through its setter, so a limit without a binding is not written.
        /// </summary>
        public void SetLimits(Single nominal_value, Single warning_percent, Single alarm_percent, Single coef)
        {
            HiHi =    coef * ChangeOnPercent(nominal_value, alarm_percent,   false);
            Hi =      coef * ChangeOnPercent(nominal_value, warning_percent, false);
            Low =     coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow =  coef * ChangeOnPercent(nominal_value, alarm_percent,   true);
        }
		#endregion Additional code

		public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			// Each GUID selects one script argument; a null result leaves the matching property on
			// its default and turns its setter into a no-op.
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));


			// Subscribes only when the argument is a start-script one and its binding exists;
			// _Stop repeats these tests so the subscriptions are undone one for one.
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Advise(this);


			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();

			// Runs after the stop hook and mirrors the subscriptions made in _KrugScriptLoad.
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Unadvise(this);

		}

		void _StartUserCode() {
			try {
            // Runs after all bindings are resolved and subscribed, so SetName can use every
            // property; any exception it throws is logged as a warning and the load still
            // completes.
            SetName();
			} catch (System.Exception xx) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, xx);
			}
		}
		void _StopUserCode() {
			try {
			} catch (System.Exception xx) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, xx);
			}
		}

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender) {
			// Notifications from the subscribed bindings arrive here and trigger nothing.
			try {
			} catch (System.Exception xx) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, xx);
			}
		}
   }
}

/*
 * Binds nine screen attributes, names, a unit, a description, four limits and two coefficients, as
 * typed properties. It also offers helpers that derive the four limits from a nominal value and
 * two percentages. _KrugScriptLoad resolves each attribute by GUID, advises those flagged
 * IsStartScript, then runs the start hook, which calls SetName. _Stop runs the stop hook and
 * unadvises with the same test. OnAttributeChanged receives advised changes but its body does
 * nothing.
 */
#region Using directives

using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Security;
using Krug.Tools.Logging;
using Krug.Tools.AccessControl;
using Krug.Tools.Binding;
using Krug.Tools.Utilities;
using Files = Krug.Tools.Utilities.FileSystemOperations;
using Krug.Tools.Serialization;
using Krug.ObjectModel;
using Krug.ObjectModel.UserManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.CommonView;
using Krug.ObjectModel.Strings;
using Krug.ObjectModel.CommonStrings;
using Krug.ObjectModel.EventLog;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.DriverInterfaces;
using Krug.ObjectModel.ObjectManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Reports;

#endregion

namespace Welsara
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		// Fields
		#region Fields

		// Клиент скрипта
		private ScriptDescriptor Client;
		// Исполняемый модуль
		private ScriptModule Module;

		// Автокопии ссылок на атрибуты
		private BoundValue _Name;
		/// <summary>
		/// Each field stays null when its GUID has no bound value, and the matching property then
		/// reads a default and ignores writes.
		/// </summary>
		private BoundValue _MeasureUnit;
		private BoundValue _Description;
		private BoundValue _HiHi;
		private BoundValue _Hi;
		private BoundValue _Low;
		private BoundValue _LowLow;
		private BoundValue _kI;
		private BoundValue _kU;

		#endregion
	
		// Properties
		#region Properties

		public string Name
		{
			// Unbound string attributes read as the value of a new String-typed AttributeValue
			// rather than throwing.
			get { return _Name == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Name.GetValue().AsString; }
			set { if(_Name != null) _Name.SetValue(new AttributeValue(value)); }
		}

		public string MeasureUnit
		{
			get { return _MeasureUnit == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.String)).AsString : _MeasureUnit.GetValue().AsString; }
			set { if(_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value)); }
		}

		public string Description
		{
			get { return _Description == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Description.GetValue().AsString; }
			set { if(_Description != null) _Description.SetValue(new AttributeValue(value)); }
		}

		public float HiHi
		{
			// Unbound float attributes read as the value of a new Single-typed AttributeValue.
			get { return _HiHi == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _HiHi.GetValue().AsSingle; }
			// Writes to an unbound limit are dropped silently, so SetLimits can leave some limits
			// unchanged.
			set { if(_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); }
		}

		public float Hi
		{
			get { return _Hi == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _Hi.GetValue().AsSingle; }
			set { if(_Hi != null) _Hi.SetValue(new AttributeValue(value)); }
		}

		public float Low
		{
			get { return _Low == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _Low.GetValue().AsSingle; }
			set { if(_Low != null) _Low.SetValue(new AttributeValue(value)); }
		}

		public float LowLow
		{
			get { return _LowLow == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _LowLow.GetValue().AsSingle; }
			set { if(_LowLow != null) _LowLow.SetValue(new AttributeValue(value)); }
		}

		public float kI
		{
			get { return _kI == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _kI.GetValue().AsSingle; }
			set { if(_kI != null) _kI.SetValue(new AttributeValue(value)); }
		}

		public float kU
		{
			get { return _kU == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _kU.GetValue().AsSingle; }
			set { if(_kU != null) _kU.SetValue(new AttributeValue(value)); }
		}

        # endregion

        /// <summary>
        /// Moves value up or down by percent of itself, computed as (percent * value) / 100 in
        /// float. For example, value 220 and percent 10 give 242 with substract false and 198 with
        /// substract true. A negative percent reverses the direction, and a zero value stays zero.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            if (substract)
                return value - percent * value / 100;
            else
                return value + percent * value / 100;
        }

        /// <summary>
        /// Writes all four limits through their setters, scaling each result by coef. For example,
        /// nominal 100, warning 5, alarm 10 and coef 2 give HiHi 220, Hi 210, Low 190 and LowLow
        /// 180. That order HiHi ≥ Hi ≥ Low ≥ LowLow holds only when alarm_percent ≥ warning_percent
        /// ≥ 0 and coef * nominal_value is non-negative.
        /// </summary>
        public void SetLimits(
            float nominal_value,
            float warning_percent,
            float alarm_percent,
            float coef)
        {
            // Upper limits add the percentage; alarm_percent sets the outer HiHi and
            // warning_percent the inner Hi.
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);

            // Lower limits subtract the same percentages, so the band is symmetric around coef *
            // nominal_value.
            Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }

		# region Standart

		/// <summary>
		/// Инициализация скрипта
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Отмечаем модуль
			Module = module;
			// Берём значения клиента
			Client = (ScriptDescriptor) module.Client;

			// Берём ссылки на атрибуты экранa
			_Name = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			// The cast to ArgumentEngineWithBoundValues throws if the module's engine is another
			// type, aborting the load before any subscription.
			_MeasureUnit = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			_kU = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

			// Подписываемся, если нужно
			if(Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript
				&& _Name != null)
				_Name.Advise(this);
			// Each attribute is advised only when its argument is flagged IsStartScript and it is
			// bound.
			if(Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript
				&& _MeasureUnit != null)
				_MeasureUnit.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript
				&& _Description != null)
				_Description.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript
				&& _HiHi != null)
				_HiHi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript
				&& _Hi != null)
				_Hi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript
				&& _Low != null)
				_Low.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript
				&& _LowLow != null)
				_LowLow.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript
				&& _kI != null)
				_kI.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript
				&& _kU != null)
				_kU.Advise(this);

			// Пользовательский код
			_StartUserCode();
		}

		/// <summary>
		/// Останов скрипта
		/// </summary>
		public void _Stop()
		{
			// Пользовательский код
			_StopUserCode();

			// Отписываемся, если нужно
			if(Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript
				&& _Name != null)
                _Name.Unadvise(this);
			// Uses the same condition as the Advise step, so only advised values are unadvised.
			if(Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript
				&& _MeasureUnit != null)
                _MeasureUnit.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript
				&& _Description != null)
                _Description.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript
				&& _HiHi != null)
                _HiHi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript
				&& _Hi != null)
                _Hi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript
				&& _Low != null)
                _Low.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript
				&& _LowLow != null)
                _LowLow.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript
				&& _kI != null)
                _kI.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript
				&& _kU != null)
                _kU.Unadvise(this);
		}

		#endregion

		# region Пользовательский код

		/// <summary>
		/// Пользовательский код. Сработает при запуске скрипта.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{

                // SetName runs once per load; any exception it throws is logged below and does not
                // stop loading.
                SetName();
			}
			catch (Exception exc)
			{
				// Start-hook exceptions are logged as warnings after subscriptions are already in
				// place.
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		/// <summary>
		/// Пользовательский код. Сработает при останове скрипта.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{




			}
			catch (Exception exc)
			{
				// Stop-hook exceptions are logged, and _Stop still proceeds to unsubscribe.
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		/// <summary>
		/// Пользовательский код. Сработает при изменении связанного атрибута.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			// The try block is empty, so advised changes are accepted and produce no effect.
			try
			{




			}
			catch (Exception exc)
			{
				// Exceptions here would be logged as warnings rather than propagated to the
				// notifier.
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}

}

/*
 * Exposes three string and five float script arguments as properties backed by bound values. It
 * can also fill the four floats HiHi, Hi, Low and LowLow from a nominal value. _KrugScriptLoad
 * looks up the eight bound values by GUID, subscribes to those whose argument is flagged
 * IsStartScript, and then runs _StartUserCode, which calls SetName. _Stop runs _StopUserCode and
 * then removes the same subscriptions. SetLimits computes each limit with ChangeOnPercent and
 * writes it through the property setters. Change callbacks arrive in OnAttributeChanged, which
 * takes no action.
 */
using System;
using System.ComponentModel;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.PortableBoundValues;
using Krug.Tools.Expressions;
using Tools = Krug.Tools;
using ObjectModel = Krug.ObjectModel;

namespace Krugcf140d4d1b944774aeed64031c3d7c7d
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Assigned in _KrugScriptLoad. _Stop reads Module, so it needs load to have run first.
		/// </summary>
		ObjectModel.ScriptManaging.ScriptDescriptor Client;
		Tools.Scripting.ScriptModule Module;
		/// <summary>
		/// Each of these stays null when no binding exists for its GUID. Every property checks for
		/// that before reading or writing.
		/// </summary>
		Tools.Binding.BoundValue _Name;
		Tools.Binding.BoundValue _MeasureUnit;
		Tools.Binding.BoundValue _Description;
		Tools.Binding.BoundValue _HiHi;
		Tools.Binding.BoundValue _Hi;
		Tools.Binding.BoundValue _Low;
		Tools.Binding.BoundValue _LowLow;
		Tools.Binding.BoundValue _kU;
		public string Name
		{
			get
			{
				// An unbound argument reads as a newly built String AttributeValue, so the getter
				// doesn't throw.
				if (_Name == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.String).AsString;
				else
					return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new Tools.AttributeValue(value));
			}
		}
		public string MeasureUnit
		{
			get
			{
				if (_MeasureUnit == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.String).AsString;
				else
					return _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if (_MeasureUnit != null)
					_MeasureUnit.SetValue(new Tools.AttributeValue(value));
			}
		}
		public string Description
		{
			get
			{
				if (_Description == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.String).AsString;
				else
					return _Description.GetValue().AsString;
			}
			set
			{
				if (_Description != null)
					_Description.SetValue(new Tools.AttributeValue(value));
			}
		}
		public float HiHi
		{
			get
			{
				// The float properties follow the same pattern: an unbound argument reads as a
				// newly built Single AttributeValue.
				if (_HiHi == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _HiHi.GetValue().AsSingle;
			}
			set
			{
				// A write to an unbound limit is dropped without error, so SetLimits can leave
				// that limit unchanged and report nothing.
				if (_HiHi != null)
					_HiHi.SetValue(new Tools.AttributeValue(value));
			}
		}
		public float Hi
		{
			get
			{
				if (_Hi == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Hi.GetValue().AsSingle;
			}
			set
			{
				if (_Hi != null)
					_Hi.SetValue(new Tools.AttributeValue(value));
			}
		}
		public float Low
		{
			get
			{
				if (_Low == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Low.GetValue().AsSingle;
			}
			set
			{
				if (_Low != null)
					_Low.SetValue(new Tools.AttributeValue(value));
			}
		}
		public float LowLow
		{
			get
			{
				if (_LowLow == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _LowLow.GetValue().AsSingle;
			}
			set
			{
				if (_LowLow != null)
					_LowLow.SetValue(new Tools.AttributeValue(value));
			}
		}
		public float kU
		{
			get
			{
				if (_kU == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _kU.GetValue().AsSingle;
			}
			set
			{
				if (_kU != null)
					_kU.SetValue(new Tools.AttributeValue(value));
			}
		}
		/// <summary>
		/// Shifts value by percent percent of itself. For example, value 100 with percent 10 gives
		/// 110, or 90 when substract is true. Because the step scales with value, -100 with percent
		/// 10 and substract true gives -90. A percent of 0 returns value unchanged.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			if (substract)
				return value - (percent * value) / 100;
			else
				return value + (percent * value) / 100;
		}
		

		
		
		/// <summary>
		/// Builds a band around nominal_value, using alarm_percent for the outer pair and
		/// warning_percent for the inner pair, then multiplies each limit by coef. For example,
		/// nominal 50, warning 10, alarm 20 and coef 2 give HiHi 120, Hi 110, Low 90 and LowLow 80.
		/// The order HiHi ≥ Hi ≥ Low ≥ LowLow holds when alarm_percent ≥ warning_percent ≥ 0 and
		/// both nominal_value and coef are positive.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// The four limits are written one at a time through their setters, HiHi first and
			// LowLow last.
			HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}
		
		
		//Вызывается системой. Может быть использован для доступа к метасистеме, а также для выполнения служебных операций. Трогать не рекомендуется.
		public void _KrugScriptLoad(Tools.Scripting.ScriptModule module)
		{
			//Запоминаем в глобальной переменной модуль с аргументами.
			Module = module;
			//Запоминаем ссылку на ObjectModel.ScriptManaging.ScriptDescriptor объект.
			Client = (ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			//Инициализация аргументов
			_Name = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			// Each line casts the engine to ArgumentEngineWithBoundValues. Any other engine type
			// throws InvalidCastException out of load before any subscription is made.
			_MeasureUnit = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kU = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

			//Регистрация. Устанавливаем тот класс, который вызывается для событий измения значения аргументов.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if (_Name != null)
					_Name.Advise(this);
			// An argument gets this object as its change callback only if it is flagged
			// IsStartScript and actually bound.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if (_MeasureUnit != null)
					_MeasureUnit.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if (_Description != null)
					_Description.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if (_HiHi != null)
					_HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if (_Hi != null)
					_Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if (_Low != null)
					_Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if (_LowLow != null)
					_LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if (_kU != null)
					_kU.Advise(this);
			// Start code runs after every bound value is resolved and every subscription is in
			// place.
			_StartUserCode();
		}
		
		//Вызывается системой. Используется для остановки скрипта. Трогать не рекомендуется.
		public void _Stop()
		{
			// User stop code runs before unsubscribing. The checks below repeat those in load so
			// that each Unadvise matches an earlier Advise.
			_StopUserCode();
			//Отмена регистрации
			if (Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if (_Name != null)
					_Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if (_MeasureUnit != null)
					_MeasureUnit.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if (_Description != null)
					_Description.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if (_HiHi != null)
					_HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if (_Hi != null)
					_Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if (_Low != null)
					_Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if (_LowLow != null)
					_LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if (_kU != null)
					_kU.Unadvise(this);
		}
		
		//Вызывается системой. Используется для запуска выполнения скрипта. Здесь можно разместить свой код, который должен быть выполнен при старте.
		void _StartUserCode()
		{
			try
			{
				// If SetName throws, the exception is logged as a warning here and does not
				// propagate out of _KrugScriptLoad.
				SetName();
			}
			catch (Exception exception)
			{
				Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
			}
		}
		//Вызывается системой. Используется тогда, когда необходимо выполнить важные длительные операции при остановки скрипта.
		void _StopUserCode()
		{
			try
			{
			}
			catch (Exception exception)
			{
				Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
			}
		}

		/// <summary>
		/// The body is empty, so a change on any advised argument triggers no action in this
		/// script.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
			}
			catch (Exception exception)
			{
				Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
			}
		}
	}
}

/*
 * Exposes nine script arguments as typed properties over bound values fetched by fixed GUIDs, and
 * derives alarm and warning limits from a nominal value. The host calls _KrugScriptLoad first. It
 * fills every field, subscribes this object to change notifications for arguments flagged as
 * start-script, then runs the start user code. _Stop runs the stop user code and then removes
 * those subscriptions under the same conditions. Until load runs, or when a lookup yields null,
 * getters return a default value of the property's type and setters drop the write. SetLimits
 * writes its four results through the Single property setters into the bound values.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Primitives;
using Krug.Tools.Logging;

using Krug.ObjectModel.Core.Interfaces;
using Krug.ObjectModel.ScriptManaging;

namespace Evvito
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region Fields
		private ScriptDescriptor Client;
		private ScriptModule Module;		//The module of the user script


        #region StaticArguments fields
		private BoundValue _Name;		//Добавляется "ref Krug.Tools.Binding.BoundValue"-поле для каждого входного параметра, имеющего значение isStartScript==true. Наличие у таких выделенного поля, для которого создается дополнительноз Advise при запуске скрипта, обеспечивает существование статического аргумента, для которой вызывается Advise/Unadvise скриптом на запуск (для того, чтобы торговый уровень обновил этот динамический атрибут).

		private BoundValue _MeasureUnit;

		private BoundValue _Description;

		private BoundValue _HiHi;		//аргумент Аварийный верх (ПФ)

		private BoundValue _Hi;		//аргумент Предупредительный верх (ПФ)

		private BoundValue _Low;		//аргумент Предупредительный низ (ПФ)

		private BoundValue _LowLow;		//аргумент Аварийный низ (ПФ)

		private BoundValue _kI;		//аргумент Электрическое смещение (ПФ)

		private BoundValue _kU;		//аргумент Физическое смещение (ПФ)
        #endregion


		#endregion

		#region Properties on StaticArguments
		/// <summary>
		/// Every property follows one pattern: when the bound value is missing, a read returns the
		/// value of a freshly built AttributeValue of the property's type, and a write does
		/// nothing, so no property throws a null reference before load or after a failed lookup.
		/// </summary>
		public System.String Name
		{
			get
			{
				if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null) _Name.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Name"

		public System.String MeasureUnit
		{
			get
			{
				if (_MeasureUnit == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Единица измерения"

		public System.String Description
		{
			get
			{
				if (_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
			set
			{
				if (_Description != null) _Description.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Описание"

		/// <summary>
		/// The four limit properties starting here are what SetLimits writes; each assignment wraps
		/// the float in a new AttributeValue and hands it to SetValue.
		/// </summary>
		public System.Single HiHi
		{
			get
			{
				if (_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Аварийный верх (ПФ)"

		public System.Single Hi
		{
			get
			{
				if (_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
			set
			{
				if (_Hi != null) _Hi.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Предупредительный верх (ПФ)"

		public System.Single Low
		{
			get
			{
				if (_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			set
			{
				if (_Low != null) _Low.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Предупредительный низ (ПФ)"

		public System.Single LowLow
		{
			get
			{
				if (_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
			set
			{
				if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Аварийный низ (ПФ)"

		public System.Single kI
		{
			get
			{
				if (_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kI.GetValue().AsSingle;
			}
			set
			{
				if (_kI != null) _kI.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Электрическое смещение (ПФ)"

		public System.Single kU
		{
			get
			{
				if (_kU == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kU.GetValue().AsSingle;
			}
			set
			{
				if (_kU != null) _kU.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Физическое смещение (ПФ)"
		#endregion

		#region Properties on another Arguments

        #endregion
		#region Тело скрипта на языке C#
// Для генерируемых запросов недоступен интерфейс пользователя.

//nominal_value  номинал
//warning_percent процент для предупр. значения
//alarm_percent процент для аварийного значения
//coef коэффициент для перевода между пользовательской шкалой (в % от диап. изм.) и технической шкалой прибора
public float ChangeOnPercent(float value, float percent, bool substract)
{
	// The offset is a percent of value itself, not of a range: value 100 and percent 10 give 100 -
	// 10*100/100 = 90 here and 110 in the branch below. A zero percent returns value unchanged,
	// and for a negative value the adding branch moves further below zero (-100 gives -110).
	if (substract) return value - percent * value/100f;
	return value + percent * value/100f;
}

/// <summary>
/// Alarm percent feeds the outer pair and warning percent the inner pair, and each result is scaled
/// by coef after the offset. Example: nominal 100, warning 10, alarm 20 and coef 0.5 give HiHi 60,
/// Hi 55, Low 45 and LowLow 40. The order HiHi ≥ Hi ≥ Low ≥ LowLow holds when the percents are
/// non-negative, alarm_percent ≥ warning_percent and nominal_value times coef is positive. A
/// negative product reverses that order.
/// </summary>
public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
{
	// The four writes are separate SetValue calls, so an exception partway through leaves the
	// earlier limits updated and the later ones unchanged.
	HiHi = coef* ChangeOnPercent( nominal_value, alarm_percent, false);
	Hi = coef * ChangeOnPercent( nominal_value, warning_percent, false);
	Low = coef * ChangeOnPercent( nominal_value, warning_percent, true);
	LowLow = coef * ChangeOnPercent( nominal_value, alarm_percent, true);
}

		#endregion

		#region IStandartScript members (Вызываются для выполнения действий при запуске и остановке скриптов)
		//Вызывается торговым модулем для инициализации скрипта при его запуске
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Читаем все аргументы типа Advise
			Module = module;
			// This cast and the ArgumentEngineWithBoundValues casts below throw
			// InvalidCastException if the host supplies other types, which aborts load before any
			// subscription is made.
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
			// GetArgument's result is dereferenced before the field's null test, so each GUID must
			// resolve to an argument even when its bound value is null. A subscription is made
			// only when the argument is flagged IsStartScript and the bound value exists. _Stop
			// repeats the same test with the same GUIDs so that each Advise here is matched by an
			// Unadvise.
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Advise((IValueChangedCallback)this);

			// The start user code runs only after every field is filled and the subscriptions are
			// made, so it can read and write the properties.
			_StartUserCode();
		}

		//Вызывается торговым модулем для остановки скрипта при его выгрузке
		public void _Stop()
		{
			// The stop user code runs while the subscriptions are still active; the Unadvise calls
			// follow it.
			_StopUserCode();

			// Отменяем все Advise
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Unadvise((IValueChangedCallback)this);
		}

		//Пользовательский код при запуске скрипта
		private void _StartUserCode()
		{
			// Any exception from the start code is logged as a warning and swallowed, so
			// _KrugScriptLoad returns normally even when that code fails.
			try
			{
				// Тело скрипта выполняется с использованием интеллектуального тега.
				#region Тело скрипта на языке C#
                SetName();
				#endregion
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		//Пользовательский код при остановке скрипта
		private void _StopUserCode()
		{
			// The same log-and-swallow pattern keeps an exception in the stop code from skipping
			// the Unadvise calls in _Stop.
			try
			{
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		//Внешнее событие динамического атрибута
		public void OnAttributeChanged(BoundValue sender)
		{
			// This is called for each subscribed bound value; the sender is not examined and the
			// body does nothing, so a value change reaching this object has no further effect
			// here.
			try
			{
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		#endregion

	}	//class _KrugScriptLoader
}	//namespace Evvito

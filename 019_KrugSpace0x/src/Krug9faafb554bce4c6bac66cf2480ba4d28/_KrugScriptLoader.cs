/*
 * Holds four alarm limits computed from a nominal value and two percentages, plus signal name,
 * unit, description and scale, all as bound script arguments. _KrugScriptLoad stores Module and
 * Client, resolves eight bound values by fixed Guids, subscribes to those flagged IsStartScript,
 * and then calls SetName through the user start hook. SetLimits builds HiHi, Hi, Low and LowLow
 * from ChangeOnPercent scaled by a coefficient, and writes each one through its bound value. Every
 * property falls back to a type default when its binding is missing, and every setter then writes
 * nothing. _Stop runs the user stop hook before unsubscribing with the same checks used at load.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ScriptManaging.Mixins;
using Krug.ObjectModel;




using Krug.ObjectModel.ProjectManaging;

using Krug.Tools.Logging;

using System.Diagnostics;

namespace Krug9faafb554bce4c6bac66cf2480ba4d28
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		
				/// <summary>
				/// Stays null until _KrugScriptLoad assigns it from the module.
				/// </summary>
				internal ScriptDescriptor Client;
		
		#region - данные связанные с аргументами -

		internal ScriptModule Module;
		/************************************
		 * Служебные переменные для привязки
		 * **********************************/
		internal Krug.Tools.Binding.BoundValue _Name;
		/// <summary>
		/// Each bound value is null when the engine returns no binding for its Guid. Accessors and
		/// subscription code check this before use.
		/// </summary>
		internal Krug.Tools.Binding.BoundValue _MeasureUnit;
		internal Krug.Tools.Binding.BoundValue _Description;
		internal Krug.Tools.Binding.BoundValue _HiHi;
		internal Krug.Tools.Binding.BoundValue _Hi;
		internal Krug.Tools.Binding.BoundValue _Low;
		internal Krug.Tools.Binding.BoundValue _LowLow;
		internal Krug.Tools.Binding.BoundValue _kI;


		#region - Properties для аргументов и их запись для сценариев генерации -
		
		
			/// <summary>
			/// Имя сигнала
	/// </summary>
			
			public string Name
		{
			get
			{
				// A missing binding yields the default string of a String-typed AttributeValue
				// instead of an exception.
				if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				// Writes through the binding. When the binding is absent, the assignment is
				// silently lost.
				if (_Name != null) _Name.SetValue(new AttributeValue(value));
			}
		}
		
		
			/// <summary>
			/// Единица измерения
	/// </summary>
			
			public string MeasureUnit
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
		}
		
		
			/// <summary>
			/// Описание сигнала
	/// </summary>
			
			public string Description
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
		}
		
		
			/// <summary>
			/// Верхний аварийный порог
	/// </summary>
			
			public float HiHi
		{
			get
			{
				// A missing binding yields the default single of a Single-typed AttributeValue.
				if (_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set
			{
				// The threshold reaches the bound argument only if _HiHi was resolved at load.
				if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
			}
		}
		
		
			/// <summary>
			/// Верхний предупредительный порог
	/// </summary>
			
			public float Hi
		{
			get
			{
				if (_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
			set
			{
				// Like the other thresholds, a missing binding means a SetLimits result for Hi is
				// not stored anywhere.
				if (_Hi != null) _Hi.SetValue(new AttributeValue(value));
			}
		}
		
		
			/// <summary>
			/// Нижний предупредительный порог
	/// </summary>
			
			public float Low
		{
			get
			{
				if (_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			set
			{
				// Writes the lower warning threshold to its binding, if one exists.
				if (_Low != null) _Low.SetValue(new AttributeValue(value));
			}
		}
		
		
			/// <summary>
			/// Нижний аварийный порог
	/// </summary>
			
			public float LowLow
		{
			get
			{
				if (_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
			set
			{
				// Writes the lower alarm threshold to its binding, if one exists.
				if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value));
			}
		}
		
		
			/// <summary>
			/// Масштаб
	/// </summary>
			
			public float kI
		{
			get
			{
				if (_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kI.GetValue().AsSingle;
			}
			set
			{
				// Stores the scale only when a binding was found for its Guid.
				if (_kI != null) _kI.SetValue(new AttributeValue(value));
			}
		}
		
		#endregion

		#endregion
		
		
		/// <summary>
		/// Moves value by percent of itself, downward when substract is true and upward otherwise.
		/// Example: value 100, percent 10 gives 110, or 90 with substract true. Percent 0 returns
		/// value unchanged, and a negative percent reverses the direction.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			if (substract)
				return value-percent*value/100F;
			else
				return value+percent*value/100F;
		}
		
		
		
		/// <summary>
		/// Example: nominal 50, warning 10, alarm 20, coef 2 gives HiHi 2*60=120, Hi 2*55=110, Low
		/// 2*45=90 and LowLow 2*40=80. The order HiHi ≥ Hi ≥ Low ≥ LowLow holds only while nominal
		/// and coef are positive and alarm ≥ warning ≥ 0.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// The coefficient scales the limit after the percentage shift. Each assignment goes
			// through a property setter, so a missing binding drops that limit.
			HiHi = coef*ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef*ChangeOnPercent(nominal_value, warning_percent, false);
			Low = coef*ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef*ChangeOnPercent(nominal_value, alarm_percent, true);
		}

		#region - функции сценария - 
		
		#region - Функции загрузки и остановки - 
		

				/// <summary>
				/// The bindings are resolved before any Advise, and the user start hook runs last,
				/// once every subscription is in place.
				/// </summary>
				public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// The direct cast throws InvalidCastException if the engine is not an
			// ArgumentEngineWithBoundValues.
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));

			// Subscribes an argument only if it is flagged IsStartScript and bound. GetArgument's
			// result is dereferenced without a null check.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript &&
				 _Name != null) _Name.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript &&
				 _MeasureUnit != null) _MeasureUnit.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript &&
				 _Description != null) _Description.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript &&
				 _HiHi != null) _HiHi.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript &&
				 _Hi != null) _Hi.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript &&
				 _Low != null) _Low.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript &&
				 _LowLow != null) _LowLow.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript &&
				 _kI != null) _kI.Advise(this);
			
			_StartUserCode();
			
		}

		/// <summary>
		/// The user stop hook runs first. The checks below mirror those at load, so each Advise is
		/// paired with one Unadvise.
		/// </summary>
		public void _Stop() 
		{
			_StopUserCode();

			/****************************************
			 * Отписка от изменений привязки
			 * **************************************/
			if (Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript &&
				 _Name != null) _Name.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript &&
				 _MeasureUnit != null) _MeasureUnit.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript &&
				 _Description != null) _Description.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript &&
				 _HiHi != null) _HiHi.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript &&
				 _Hi != null) _Hi.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript &&
				 _Low != null) _Low.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript &&
				 _LowLow != null) _LowLow.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript &&
				 _kI != null) _kI.Unadvise(this);
			
		}
		
			
			
		
		#endregion

				/// <summary>
				/// Any exception from SetName is logged as a warning to Log.System instead of
				/// aborting the load.
				/// </summary>
				private void _StartUserCode()
		{
			try
			{
				SetName();
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		
		#region - мета функции для работы с сообщениями - 

		
		/// <summary>
		/// Receives change notifications for the subscribed arguments. Any exception thrown inside
		/// its try block is logged as a warning.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		
		#endregion
		#endregion
		
		
	}
}

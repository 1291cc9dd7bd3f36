/*
 * Exposes eight attributes of the owning object to script code as typed properties, and derives
 * alarm limits from a nominal value. _KrugScriptLoad must run first: it stores the module and
 * client, and fills the BoundValue fields by argument GUID. It then subscribes this object to
 * change notifications for arguments flagged IsStartScript, and finally calls SetName through
 * _StartUserCode. _Stop reverses this by running the user exit code first and then unsubscribing
 * with the same checks. Every property reads and writes through its BoundValue, falling back to a
 * default when the attribute is not bound.
 */
using System;
using System.Runtime;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.DisplayStates;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Historian;
using Krug.ObjectModel.IntranetFactory;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.ReportServiceInterfaces;
using Krug.ObjectModel.ScriptManaging;
using Reports = Krug.ObjectModel.Reports;

namespace Krug565f1487c31148749f7e10e837acdece
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, 	// Required for working in the remote environment
		// Требует наличия атрибута системы ОЯ "Имя"
		IValueChangedCallback, 				// Required for working scripts with "Произошло изменение" event
		IStandartScript						// Required for working scripts with standart event mechanism
	{
		
		// Требует наличия атрибута системы ОЯ "Имя"
		
		ScriptDescriptor Client; // Reference to a client that uses the script
		/// <summary>
		/// _Stop reads Module without a null check, so it relies on _KrugScriptLoad having assigned
		/// it first.
		/// </summary>
		ScriptModule Module; // Reference to the ScriptModule that is performing the execution
		public string Name
		{
			get
			{
				// When the attribute is unbound, the getter returns the string form of an
				// Empty-typed AttributeValue instead of throwing, and the setter silently drops
				// the write.
				if (_Name == null) return new AttributeValue( AttributeValue.TypeCode.Empty ).AsString; else return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null) _Name.SetValue(new AttributeValue(value));
			}
		}


		public string MeasureUnit
		{
			get
			{
				if (_MeasureUnit == null) return new AttributeValue( AttributeValue.TypeCode.Empty ).AsString; else return _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value));
			}
		}


		public string Description
		{
			get
			{
				if (_Description == null) return new AttributeValue( AttributeValue.TypeCode.Empty ).AsString; else return _Description.GetValue().AsString;
			}
			set
			{
				if (_Description != null) _Description.SetValue(new AttributeValue(value));
			}
		}


		public float HiHi
		{
			get
			{
				// An unbound limit reads as the AsSingle of a fresh Single-typed AttributeValue,
				// and writes to it are ignored, so SetLimits has no effect on a limit whose
				// attribute is missing.
				if (_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
			}
		}


		public float Hi
		{
			get
			{
				if (_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _Hi.GetValue().AsSingle;
			}
			set
			{
				if (_Hi != null) _Hi.SetValue(new AttributeValue(value));
			}
		}


		public float Low
		{
			get
			{
				if (_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _Low.GetValue().AsSingle;
			}
			set
			{
				if (_Low != null) _Low.SetValue(new AttributeValue(value));
			}
		}


		public float LowLow
		{
			get
			{
				if (_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _LowLow.GetValue().AsSingle;
			}
			set
			{
				if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value));
			}
		}


		/// <summary>
		/// Bound and guarded like the limit properties, but SetLimits never reads it; the scaling
		/// factor there comes from its coef parameter.
		/// </summary>
		public float kI
		{
			get
			{
				if (_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _kI.GetValue().AsSingle;
			}
			set
			{
				if (_kI != null) _kI.SetValue(new AttributeValue(value));
			}
		}

		/// <summary>
		/// These stay null until _KrugScriptLoad, and stay null afterwards if GetBoundValue returns
		/// nothing for a GUID; every accessor and subscription check tests for that.
		/// </summary>
		BoundValue _Name;
		BoundValue _MeasureUnit;
		BoundValue _Description;
		BoundValue _HiHi;
		BoundValue _Hi;
		BoundValue _Low;
		BoundValue _LowLow;
		BoundValue _kI;

		/// <summary>
		/// Moves value by percent of itself, e.g. value 200, percent 10 gives a step of 20, so 220
		/// when adding and 180 when substract is true. For a negative value the step has the same
		/// sign: -200, 10, false gives -220, which is further from zero. A percent of 0 returns
		/// value unchanged.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			if (substract)
				return value - (percent * value / 100);
			else
				return value + (percent * value / 100);
		}

		/// <summary>
		/// The percentage is applied first and coef scales the result. With nominal 100, warning
		/// 10, alarm 20 and coef 1 this gives HiHi 120, Hi 110, Low 90, LowLow 80, and with coef
		/// 0.5 it gives 60, 55, 45, 40. That descending order only holds when coef times nominal is
		/// positive and alarm_percent is at least warning_percent. Each line is a separate write to
		/// its own bound attribute.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}

		#region _KrugScriptLoad
		// DO NOT CHANGE THIS FUNCTION
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// The cast throws InvalidCastException if the module's argument engine is not an
			// ArgumentEngineWithBoundValues, and it does so before any field is bound.
			ArgumentEngineWithBoundValues argEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			
			// Connecting the argument variable and an attribute
			_Name = argEngine.GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			
			_MeasureUnit = argEngine.GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			
			_Description = argEngine.GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			
			// Each GUID here is repeated in the subscribe and unsubscribe checks below, so all
			// copies must change together or an Advise loses its matching Unadvise.
			_HiHi = argEngine.GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			
			_Hi = argEngine.GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			
			_Low = argEngine.GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			
			_LowLow = argEngine.GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			
			_kI = argEngine.GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			

			// Subscribing on arguments changing events
			// Otherwise script won't be stated automatically when arguments are changing!
			if (Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
				_Name.Advise(this);
			// Registers this object as the IValueChangedCallback for the attribute, but only if
			// the argument is flagged IsStartScript and actually bound. The GetArgument result is
			// dereferenced directly.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
				_MeasureUnit.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
				_Description.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
				_Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
				_Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
				_kI.Advise(this);
			
			// Calling user code entry function
			_StartUserCode();
		}
		// DO NOT CHANGE THIS FUNCTION
		public void _Stop()
		{
			// Stopping user code
			_StopUserCode();
			
			// Dealed with subscription on arguments changing events
			// Otherwise script will be stated automatically when arguments are changing!
			if (Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
				_Name.Unadvise(this);
			// These checks mirror the Advise block in _KrugScriptLoad so that each subscription
			// made at load is released here, after _StopUserCode has already run.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
				_MeasureUnit.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
				_Description.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
				_Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
				_kI.Unadvise(this);
		}
		#endregion
		// UserCodeEntry
		// Init function called on Script Loading
		private void _StartUserCode()
		{
			try
			{
				// Runs once per load, after the subscriptions are in place. Any exception is
				// logged as a warning rather than propagated, so the load itself still completes.
				SetName();
			}
			catch (Exception e)
			{
				// The exception object is traced as warning data under event id 0, and nothing is
				// rethrown.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
			}
		}

		// UserCodeExit
		// Called on script exit
		private void _StopUserCode()
		{
			// The exit body is empty, so stopping only releases the subscriptions made at load.
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
			}
		}

		// OnAttributeChanged
		// Called when any script argument(attribute bound) changing
		public void OnAttributeChanged(BoundValue sender)
		{
			// Notifications from every advised attribute arrive here, and the empty body accepts
			// and ignores them all.
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
			}
		}
	}
}

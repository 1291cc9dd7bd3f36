/*
 * Holds the alarm-limit and descriptive attributes of a measured parameter as bound values and
 * lets script code read and write them through typed properties. _KrugScriptLoad finds each
 * binding in the module's argument engine by a fixed Guid. It subscribes this object for change
 * callbacks on the arguments flagged IsStartScript, then runs the start code, which calls SetName.
 * SetLimits derives the four limits HiHi, Hi, Low and LowLow from a nominal value and two
 * percentages, and writes them through the property setters. _Stop runs the stop code and then
 * removes the subscriptions that the load made.
 */
namespace Krug008c3cc7502345408086477b7b900da8
{
  using System;
	using System.Diagnostics;
	using System.Reflection;

	using Krug;
	using Krug.Tools;
	using Krug.Tools.Adapters;
	using Krug.Tools.Binding;
	using Krug.Tools.Reporting;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Exceptions;
	using Krug.Tools.Attributes;
		
	using Krug.ObjectModel;
	using Krug.ObjectModel.History;
	using Krug.ObjectModel.ProjectManaging;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.Authorization;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.ObjectModel.DTO;
	using Krug.ObjectModel.DTS;
		
	using Krug.ObjectModel.Trends;
	using Krug.ObjectModel.Tags;
	using Krug.ObjectModel.Diagnostics;
	using Krug.ObjectModel.Reports;

	public sealed partial class _KrugScriptLoader :
		System.MarshalByRefObject,
		Krug.Tools.Binding.IValueChangedCallback,
		Krug.Tools.Scripting.IStandartScript
	{
		/// <summary>
		/// The script descriptor and the module are handed over in _KrugScriptLoad and stay null
		/// until then; _Stop dereferences Module, so it must follow a load.
		/// </summary>
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client = null;
		private ScriptModule Module = null;

		/// <summary>
		/// Bindings for the script's arguments, each filled from the argument engine by its Guid
		/// during load; a null binding makes the matching property return a default and drop
		/// writes.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Name = null;
		private Krug.Tools.Binding.BoundValue _MeasureUnit = null;
		private Krug.Tools.Binding.BoundValue _Description = null;
		private Krug.Tools.Binding.BoundValue _HiHi = null;
		private Krug.Tools.Binding.BoundValue _Hi = null;
		private Krug.Tools.Binding.BoundValue _Low = null;
		private Krug.Tools.Binding.BoundValue _LowLow = null;
		private Krug.Tools.Binding.BoundValue _kI = null;
		private Krug.Tools.Binding.BoundValue _kU = null;

//------------------------------ Атрибуты значений -----------------------------------

        public string Name
        {
            // With no binding the getter returns whatever a fresh String AttributeValue yields, so
            // a missing binding does not throw here; the setter silently drops the value in that
            // case.
            get { return (_Name == null)? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Name.GetValue().AsString; }
            set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }

        public string MeasureUnit
        {
            get { return (_MeasureUnit == null)? new AttributeValue(AttributeValue.TypeCode.String).AsString: _MeasureUnit.GetValue().AsString; }
            set { if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value)); }
        }

        public string Description
        {
            get { return (_Description == null)? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Description.GetValue().AsString; }
            set { if (_Description != null) _Description.SetValue(new AttributeValue(value)); }
        }

        public float HiHi
        {
            // The Single-typed limits follow the same pattern: a missing binding reads as a fresh
            // Single AttributeValue and ignores writes, so SetLimits can run even when some limits
            // are unbound.
            get { return (_HiHi == null)? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle: _HiHi.GetValue().AsSingle; }
            set { if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); }
        }

        public float Hi
        {
            get { return (_Hi == null)? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle: _Hi.GetValue().AsSingle; }
            set { if (_Hi != null) _Hi.SetValue(new AttributeValue(value)); }
        }

        public float Low
        {
            get { return (_Low == null)? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle: _Low.GetValue().AsSingle; }
            set { if (_Low != null) _Low.SetValue(new AttributeValue(value)); }
        }

        public float LowLow
        {
            get { return (_LowLow == null)? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle: _LowLow.GetValue().AsSingle; }
            set { if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value)); }
        }

        public float kI
        {
            get { return (_kI == null)? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle: _kI.GetValue().AsSingle; }
            set { if (_kI != null) _kI.SetValue(new AttributeValue(value)); }
        }

        public float kU
        {
            get { return (_kU == null)? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle: _kU.GetValue().AsSingle; }
            set { if (_kU != null) _kU.SetValue(new AttributeValue(value)); }
        }

//------------------------------------------------------------------------------------
      
public float ChangeOnPercent(float value, float percent, bool substract)
{
// Moves value by percent of itself, down when substract is true and up otherwise: value 200 with
// percent 10 gives 180 or 220. A percent of 0 returns value unchanged, and because the step
// percent * value / 100 carries the sign of value, a negative value moves the opposite way.
if(substract)
	return value - percent * value / 100;
else
	return value + percent * value / 100;
}

/// <summary>
/// Widens nominal_value by alarm_percent for HiHi and LowLow and by warning_percent for Hi and Low,
/// then scales each result by coef. Example: nominal 100, warning 5, alarm 10, coef 2 gives HiHi
/// 220, Hi 210, Low 190, LowLow 180. The order HiHi, Hi, Low, LowLow from high to low holds only
/// when coef times nominal is positive and alarm_percent is at least warning_percent, which is at
/// least 0.
/// </summary>
public void SetLimits(
		float nominal_value, 
		float warning_percent, 
		float alarm_percent, /* проценты за аларм */
		float coef)
{
	// Each assignment goes through a property setter, so a limit whose binding is missing is
	// skipped while the others are still written.
	HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
	Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
	Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
	LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
}

//----------------------------- Загрузка объекта ---------------------------------

        public void _KrugScriptLoad( ScriptModule module )
        {
            Module = module;
            
            // Module.Client is cast to ScriptDescriptor; if that cast throws, the load stops
            // before any binding is resolved.
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(Module.Client);

            // The cast assumes the argument engine supports bound values. The null checks below
            // and in the properties cover any binding that comes back null.
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
            _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
            
            // Only arguments marked IsStartScript get this object as a change listener, so only
            // their changes reach OnAttributeChanged; the flag is read from the argument, which is
            // looked up again by the same Guid.
            if( Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript )
                if( _Name != null ) _Name.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript )
                if( _MeasureUnit != null ) _MeasureUnit.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript )
                if( _Description != null ) _Description.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript )
                if( _HiHi != null ) _HiHi.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript )
                if( _Hi != null ) _Hi.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript )
                if( _Low != null ) _Low.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript )
                if( _LowLow != null ) _LowLow.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript )
                if( _kI != null ) _kI.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript )
                if( _kU != null ) _kU.Advise( this );
            
            // The start code runs last, so code it calls can use the properties with the bindings
            // and subscriptions already in place.
            _StartUserCode();
        }

        public void _Stop()
        {
           // The stop code runs before unsubscribing, so change callbacks can still arrive while
           // it runs.
           _StopUserCode();

            // The IsStartScript flags are read again, so the set of unsubscribed arguments matches
            // the set subscribed at load as long as the flags have not changed in between.
            if( Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript )
                if( _Name != null ) _Name.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript )
                if( _MeasureUnit != null ) _MeasureUnit.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript )
                if( _Description != null ) _Description.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript )
                if( _HiHi != null ) _HiHi.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript )
                if( _Hi != null ) _Hi.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript )
                if( _Low != null ) _Low.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript )
                if( _LowLow != null ) _LowLow.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript )
                if( _kI != null ) _kI.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript )
                if( _kU != null ) _kU.Unadvise( this );
        }

        private void _StartUserCode()
        {
            // Any exception from SetName is logged as a warning through the system trace instead
            // of propagating out of the load.
            try {
                SetName();
            }
            catch( Exception exc )
            {
                Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
            }
        }

        private void _StopUserCode()
        {
            // The try/log shell here and in OnAttributeChanged has an empty body; code added
            // inside gets the same warning-level logging.
            try {
            }
            catch( Exception exc )
            {
                Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
            }

        }

        /// <summary>
        /// Called by each subscribed binding when its value changes, with that binding as sender.
        /// </summary>
        public void OnAttributeChanged( BoundValue sender )
        {
            try {
            }
            catch( Exception exc )
            {
                Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
            }
        }
    }
}

/*
 * Holds one parameter's Name, MeasureUnit and Description, the HiHi, Hi, Low and LowLow limits,
 * and kI and kU as bound script arguments, and derives the four limits from a nominal value by
 * percentage. _KrugScriptLoad stores the module and client, fetches each bound value by a fixed
 * argument GUID, and subscribes those whose argument is flagged IsStartScript. It then runs
 * _StartUserCode, which calls SetName. _Stop runs the stop hook and removes the same
 * subscriptions, so it depends on Module from a prior load.
 */
using System;
using System.Xml.XPath;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.ObjectModel.History.Attributes;
using Krug.ObjectModel.History.Vars;
using Krug.Tools.Logging;
using System.Diagnostics;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Exceptions;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.AlarmService;
using Krug.ObjectModel.Proxing;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Trees;

public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
	#region AttributesDefinition
	/// <summary>
	/// Each property below forwards to its BoundValue field. An unbound field reads as the value of
	/// a new AttributeValue of the matching type code, and a write to an unbound field is dropped
	/// without error.
	/// </summary>
	public string Name
	{
		set
		{
			if ( _Name != null ) _Name.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _Name == null ) return ( new AttributeValue( AttributeValue.TypeCode.String ) ).AsString;
			return _Name.GetValue().AsString;
		}
	}


	public string MeasureUnit
	{
		set
		{
			if ( _MeasureUnit != null ) _MeasureUnit.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _MeasureUnit == null ) return ( new AttributeValue( AttributeValue.TypeCode.String ) ).AsString;
			return _MeasureUnit.GetValue().AsString;
		}
	}


	public string Description
	{
		set
		{
			if ( _Description != null ) _Description.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _Description == null ) return ( new AttributeValue( AttributeValue.TypeCode.String ) ).AsString;
			return _Description.GetValue().AsString;
		}
	}


	/// <summary>
	/// SetLimits writes the computed limits through these four setters, so a limit whose field is
	/// unbound simply receives nothing.
	/// </summary>
	public float HiHi
	{
		set
		{
			if ( _HiHi != null ) _HiHi.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _HiHi == null ) return ( new AttributeValue( AttributeValue.TypeCode.Single ) ).AsSingle;
			return _HiHi.GetValue().AsSingle;
		}
	}

	public float Hi
	{
		set
		{
			if ( _Hi != null ) _Hi.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _Hi == null ) return ( new AttributeValue( AttributeValue.TypeCode.Single ) ).AsSingle;
			return _Hi.GetValue().AsSingle;
		}
	}

	public float Low
	{
		set
		{
			if ( _Low != null ) _Low.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _Low == null ) return ( new AttributeValue( AttributeValue.TypeCode.Single ) ).AsSingle;
			return _Low.GetValue().AsSingle;
		}
	}

	public float LowLow
	{
		set
		{
			if ( _LowLow != null ) _LowLow.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _LowLow == null ) return ( new AttributeValue( AttributeValue.TypeCode.Single ) ).AsSingle;
			return _LowLow.GetValue().AsSingle;
		}
	}

	public float kI
	{
		set
		{
			if ( _kI != null ) _kI.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _kI == null ) return ( new AttributeValue( AttributeValue.TypeCode.Single ) ).AsSingle;
			return _kI.GetValue().AsSingle;
		}
	}

	public float kU
	{
		set
		{
			if ( _kU != null ) _kU.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _kU == null ) return ( new AttributeValue( AttributeValue.TypeCode.Single ) ).AsSingle;
			return _kU.GetValue().AsSingle;
		}
	}

	#endregion

    /// <summary>
    /// Scales value by a percentage of itself, giving value plus or minus percent*value/100. For
    /// example, value 200 with percent 10 gives 220, or 180 when substract is true. Percent 100
    /// with substract gives 0, and a negative percent reverses the direction.
    /// </summary>
    public float ChangeOnPercent(float value, float percent, bool substract)
    {
        if (substract)
            return value - percent * value / 100;
        else
            return value + percent * value / 100;

    }

    /// <summary>
    /// Builds a symmetric band around nominal_value and multiplies each bound by coef:
    /// alarm_percent sets HiHi and LowLow, and warning_percent sets Hi and Low. For example,
    /// nominal 100, warning 5, alarm 10 and coef 2 give HiHi 220, Hi 210, Low 190 and LowLow 180.
    /// </summary>
    public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
    {
        // The order HiHi >= Hi >= Low >= LowLow holds only when alarm_percent >= warning_percent
        // >= 0 and coef*nominal_value is not negative; a negative product flips the band, so
        // callers must keep these ranges.
        HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
        Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false); ;
        Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
        // Each assignment goes through a property setter, so four separate SetValue calls reach
        // the bound values in the order HiHi, Hi, Low, LowLow.
        LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
    }

	/// <summary>
	/// Client is the host's script descriptor cast from module.Client; both fields are set in
	/// _KrugScriptLoad and read again by _Stop.
	/// </summary>
	ScriptDescriptor Client;
	ScriptModule Module;


	//Создадим переменные для аргументов
	BoundValue _Name;
	BoundValue _MeasureUnit;
	BoundValue _Description;
	BoundValue _HiHi;
	BoundValue _Hi;
	BoundValue _Low;
	BoundValue _LowLow;
	BoundValue _kI;
	BoundValue _kU;

	/// <summary>
	/// Module and Client are set before any argument is fetched because every later step reads
	/// them. _StartUserCode comes last, so it sees all bound values already fetched and subscribed.
	/// </summary>
	public void _KrugScriptLoad( ScriptModule module )
	{
		//определим переменные в рамках скрипта
		Module = module;
		Client = (ScriptDescriptor)module.Client;
		//Запросим аргументы
		_Name = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "206a3f55-f462-4a67-b989-3acbc504b1d7" ) );
		_MeasureUnit = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "5067dbd1-e995-4ec8-8f8e-1c23417e9cc8" ) );
		_Description = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "2a773935-eb9e-46f6-9c76-9d7191cf8b90" ) );
		_HiHi = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "e098f128-1945-4a95-8ce2-c22cda52af12" ) );
		_Hi = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "4a4fd019-33bb-4521-a22f-2f80567c7737" ) );
		_Low = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "b1747d42-c9d4-45f9-b3d9-d39e7dd24326" ) );
		_LowLow = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "bcb7a7ce-a999-42c2-8263-42d74fe41cf8" ) );
		_kI = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "20a11ca3-a769-4eb3-b924-1d2425b586bc" ) );
		_kU = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "99347c52-5e01-48fa-971a-822420ee9c20" ) );
		//Добавим подписку если начало выполнения по умолчанию
		if ( Module.ArgumentEngine.GetArgument( new Guid( "206a3f55-f462-4a67-b989-3acbc504b1d7" ) ).IsStartScript && ( _Name != null ) ) _Name.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "5067dbd1-e995-4ec8-8f8e-1c23417e9cc8" ) ).IsStartScript && ( _MeasureUnit != null ) ) _MeasureUnit.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "2a773935-eb9e-46f6-9c76-9d7191cf8b90" ) ).IsStartScript && ( _Description != null ) ) _Description.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "e098f128-1945-4a95-8ce2-c22cda52af12" ) ).IsStartScript && ( _HiHi != null ) ) _HiHi.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "4a4fd019-33bb-4521-a22f-2f80567c7737" ) ).IsStartScript && ( _Hi != null ) ) _Hi.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "b1747d42-c9d4-45f9-b3d9-d39e7dd24326" ) ).IsStartScript && ( _Low != null ) ) _Low.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "bcb7a7ce-a999-42c2-8263-42d74fe41cf8" ) ).IsStartScript && ( _LowLow != null ) ) _LowLow.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "20a11ca3-a769-4eb3-b924-1d2425b586bc" ) ).IsStartScript && ( _kI != null ) ) _kI.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "99347c52-5e01-48fa-971a-822420ee9c20" ) ).IsStartScript && ( _kU != null ) ) _kU.Advise( this );

		_StartUserCode();
	}

	/// <summary>
	/// Stops user code first, then unadvises only the values that load advised, by repeating each
	/// IsStartScript and null test.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();

		if ( Module.ArgumentEngine.GetArgument( new Guid( "206a3f55-f462-4a67-b989-3acbc504b1d7" ) ).IsStartScript && ( _Name != null ) ) _Name.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "5067dbd1-e995-4ec8-8f8e-1c23417e9cc8" ) ).IsStartScript && ( _MeasureUnit != null ) ) _MeasureUnit.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "2a773935-eb9e-46f6-9c76-9d7191cf8b90" ) ).IsStartScript && ( _Description != null ) ) _Description.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "e098f128-1945-4a95-8ce2-c22cda52af12" ) ).IsStartScript && ( _HiHi != null ) ) _HiHi.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "4a4fd019-33bb-4521-a22f-2f80567c7737" ) ).IsStartScript && ( _Hi != null ) ) _Hi.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "b1747d42-c9d4-45f9-b3d9-d39e7dd24326" ) ).IsStartScript && ( _Low != null ) ) _Low.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "bcb7a7ce-a999-42c2-8263-42d74fe41cf8" ) ).IsStartScript && ( _LowLow != null ) ) _LowLow.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "20a11ca3-a769-4eb3-b924-1d2425b586bc" ) ).IsStartScript && ( _kI != null ) ) _kI.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "99347c52-5e01-48fa-971a-822420ee9c20" ) ).IsStartScript && ( _kU != null ) ) _kU.Unadvise( this );
	}

	/// <summary>
	/// SetName runs once per load inside the try, so its exceptions are logged as warnings and do
	/// not abort loading.
	/// </summary>
	void _StartUserCode()
	{
		try
		{
			SetName();
		}
		catch (Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	}

	void _StopUserCode()
	{
		try
		{
		}
		catch (Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	}

	public void OnAttributeChanged( Krug.Tools.Binding.BoundValue sender )
	{
		try
		{
		}
		catch (Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	}
}

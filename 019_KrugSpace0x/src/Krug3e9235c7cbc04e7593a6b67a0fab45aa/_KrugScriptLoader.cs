/*
 * Exposes nine script arguments of a Krug script module as typed properties, and derives four
 * limit values from a nominal value. _KrugScriptLoad looks up each argument's bound value by a
 * fixed GUID, subscribes this object to the ones flagged IsStartScript, and then runs the start
 * user code, which calls SetName. The properties read and write through those bound values, and
 * SetLimits writes HiHi, Hi, Low and LowLow through them. _Stop runs the stop user code first and
 * then drops the same subscriptions.
 */
using System;												// The namespace base of all .NET namespaces
using Krug.Common;
using Krug.ObjectModel;										// For access to Krug specific classes
using Krug.ObjectModel.Arguments;
using Krug.ObjectModel.Binding; 							// For access to Binding enumerators
using Krug.ObjectModel.Attributes; 							// For access to AttributeValue class
using Krug.ObjectModel.Scripting;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.ObjectLink;
using Krug.ObjectModel.History;
using Krug.ObjectModel.Faceplates;
using Krug.ObjectModel.VTreeExtensions;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using System.Diagnostics;


namespace Krug3e9235c7cbc04e7593a6b67a0fab45aa
{
	public sealed partial class _KrugScriptLoader: MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{			
		/// <summary>
		/// Set once in _KrugScriptLoad from the module. _Stop queries Module's ArgumentEngine
		/// again, so load must run before stop.
		/// </summary>
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		/// <summary>
		/// Each binding is filled by GUID in _KrugScriptLoad and may be null. A null binding makes
		/// its property return a default and ignore writes.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Name;
		private Krug.Tools.Binding.BoundValue _MeasureUnit;
		private Krug.Tools.Binding.BoundValue _Description;
		private Krug.Tools.Binding.BoundValue _HiHi;
		private Krug.Tools.Binding.BoundValue _Hi;
		private Krug.Tools.Binding.BoundValue _Low;
		private Krug.Tools.Binding.BoundValue _LowLow;
		private Krug.Tools.Binding.BoundValue _kI;
		private Krug.Tools.Binding.BoundValue _kU;

		public string Name
		{
			// With no binding, the getter returns AsString of a fresh AttributeValue built from
			// type code 10. Otherwise it reads the current bound value.
			get{return _Name == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10).AsString : _Name.GetValue().AsString;}
			// A write while the binding is null does nothing and raises no error.
			set{ if (_Name != null ) _Name.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public string MeasureUnit
		{
			get{return _MeasureUnit == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10).AsString : _MeasureUnit.GetValue().AsString;}
			set{ if (_MeasureUnit != null ) _MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public string Description
		{
			get{return _Description == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10).AsString : _Description.GetValue().AsString;}
			set{ if (_Description != null ) _Description.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public float HiHi
		{
			// The float limits follow the same pattern, with type code 5 and AsSingle.
			get{return _HiHi == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5).AsSingle : _HiHi.GetValue().AsSingle;}
			set{ if (_HiHi != null ) _HiHi.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public float Hi
		{
			get{return _Hi == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5).AsSingle : _Hi.GetValue().AsSingle;}
			set{ if (_Hi != null ) _Hi.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public float Low
		{
			get{return _Low == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5).AsSingle : _Low.GetValue().AsSingle;}
			set{ if (_Low != null ) _Low.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public float LowLow
		{
			get{return _LowLow == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5).AsSingle : _LowLow.GetValue().AsSingle;}
			set{ if (_LowLow != null ) _LowLow.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public float kI
		{
			get{return _kI == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5).AsSingle : _kI.GetValue().AsSingle;}
			set{ if (_kI != null ) _kI.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public float kU
		{
			get{return _kU == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5).AsSingle : _kU.GetValue().AsSingle;}
			set{ if (_kU != null ) _kU.SetValue(new Krug.Tools.AttributeValue(value));}
		}

		/// <summary>
		/// Returns value shifted by percent of itself. For value 200 and percent 10, it gives 180
		/// when substract is true and 220 otherwise. A percent of 0 returns value unchanged, and a
		/// negative percent moves it the other way.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			// The product percent * value is formed before the division by 100, all in float
			// arithmetic.
			if (substract) return value - (percent * value / 100);
			return value + (percent * value / 100);
		}

		/// <summary>
		/// Writes a band around nominal_value, scaled by coef. With nominal 100, warning 5, alarm
		/// 10 and coef 2: HiHi = 2 * 110 = 220, Hi = 2 * 105 = 210, Low = 2 * 95 = 190, LowLow = 2
		/// * 90 = 180. The order HiHi &gt; Hi &gt; Low &gt; LowLow holds only when alarm_percent
		/// &gt; warning_percent &gt; 0 and both nominal_value and coef are positive.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// Each assignment goes through a property setter. A limit whose binding is null is
			// skipped without error, and the other limits are still written.
			HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}

	/// <summary>
	/// Called with the owning module. It stores the module, resolves every binding and subscribes,
	/// and only then runs the user start code, so the properties already see their bindings.
	/// </summary>
	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		// Client is cast to ScriptDescriptor. A client of another type makes this cast throw
		// before any binding is resolved.
		Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor )module.Client;

		// Each GUID names one script argument. The engine is cast to ArgumentEngineWithBoundValues
		// to get that argument's live bound value.
		_Name		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
		_MeasureUnit		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
		_Description		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
		_HiHi		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
		_Hi		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
		_Low		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
		_LowLow		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
		_kI		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
		_kU		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

		// A binding is advised only when its argument is marked IsStartScript and the binding
		// exists. Changes to other arguments never reach OnAttributeChanged.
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
	/// Runs the user stop code while the subscriptions are still in place. It then unadvises using
	/// the same two tests as load, so each Advise has a matching Unadvise.
	/// </summary>
	public void _Stop()
	{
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

	void _StartUserCode()
	{
		try
		{
			// SetName runs inside the try, so an exception from it is logged as a warning and load
			// still returns normally.
			SetName();
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
		
	/// <summary>
	/// The stop hook has an empty try, so nothing runs here on stop.
	/// </summary>
	void _StopUserCode()
	{
		try
		{
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}

	/// <summary>
	/// Called for every advised binding change. The body is empty, so a change has no effect beyond
	/// the binding's own update.
	/// </summary>
	public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
	{
		try
		{
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
}
}

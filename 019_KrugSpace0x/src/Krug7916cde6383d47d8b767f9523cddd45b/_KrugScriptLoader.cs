/*
 * Holds the descriptive and limit arguments of a script object and derives four alarm limits from
 * a nominal value and percentages. _KrugScriptLoad stores the module and client. It then looks up
 * nine bound values by argument Guid: three strings and six Single values. It subscribes to each
 * value whose argument is flagged IsStartScript, and finally runs _StartUserCode, which calls
 * SetName. SetLimits computes HiHi, Hi, Low and LowLow through ChangeOnPercent and writes them
 * back through the property setters. _Stop reads Module, so it must follow a load.
 * OnAttributeChanged receives the subscribed changes but acts on none of them.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Contexts;
using Krug.Data;
using Krug.Data.Objects;
using Krug.ObjectModel;
using Krug.ObjectModel.Interfaces;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Documentation;
using Krug.Tools.Scripting.Formulas;
using Krug.Tools.Scripting.Program;
using Krug.Tools.Scripting.Program.Arguments;
using Krug.Tools.Scripting.Program.Arguments.BitStrings;
using Krug.Tools.Scripting.Program.Arguments.Enumerations;
using Krug.Tools.Scripting.Program.Formulas;
using Krug.Tools.Scripting.Program.Formulas.Helpers;
using Krug.Tools.Scripting.Program.Scripts;
using Krug.Tools.Scripting.Program.Scripts.UserUI;
using Krug.Tools.Scripting.Reports;
using Krug.Tools.Scripting.ScriptObjects;
using Krug.Tools.Logging;
using Krug.Tools.GuidGenerator;
using Krug.Tools.Binding;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Alarms;
using Krug.ObjectModel.Alarms.Sqlite;
using Krug.ObjectModel.DataAccess;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Reports.Messages;
using Krug.ObjectModel.Reports.Rules;
using Krug.ObjectModel.Reports.Events;
using Krug.ObjectModel.Tables;
using Krug.ObjectModel.Tasks;
using Krug.ObjectModel.ClusterSupport;
using Krug.ObjectModel.Archives;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.FormattedReports;
using Krug.ObjectModel.FormattedReports.Data;
using Krug.ObjectModel.FormattedReports.Dates;
using Krug.ObjectModel.FormattedReports.Formulas;
using Krug.ObjectModel.FormattedReports.Variables;
namespace Krug7916cde6383d47d8b767f9523cddd45b
{
	/// <summary>
	/// Класс обеспечивает привязку пользовательского скрипта к объекту Krug.
	/// </summary>
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Set from module.Client during load.
		/// </summary>
		private ScriptDescriptor Client = null;
		/// <summary>
		/// Kept after load so that _Stop can query the same arguments by Guid to decide which
		/// subscriptions to remove.
		/// </summary>
		private ScriptModule Module = null;
		#region Enums

		#endregion

		#region Argument Values

		/// <summary>
		/// Every backing BoundValue here is null until _KrugScriptLoad, and stays null if the
		/// engine has no binding for its Guid. Each property below handles null in the same way.
		/// </summary>
		private BoundValue _Name = null;
		public String Name
		{
			get
			{
				// An unbound read returns the AsString of a newly constructed String-typed
				// AttributeValue, so callers never see an exception for a missing binding.
				if (null == _Name) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				// An unbound write is silently dropped; callers cannot tell that the value was not
				// stored.
				if (null != _Name) _Name.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _MeasureUnit = null;
		public String MeasureUnit
		{
			get
			{
				if (null == _MeasureUnit) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if (null != _MeasureUnit) _MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _Description = null;
		public String Description
		{
			get
			{
				if (null == _Description) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
			set
			{
				if (null != _Description) _Description.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _HiHi = null;
		public Single HiHi
		{
			get
			{
				// An unbound Single read falls back to the AsSingle of a new Real32
				// AttributeValue.
				if (null == _HiHi) return new AttributeValue(AttributeValue.TypeCode.Real32).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set
			{
				// SetLimits writes through this setter, so a computed HiHi is lost without notice
				// when the binding is missing.
				if (null != _HiHi) _HiHi.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _Hi = null;
		public Single Hi
		{
			get
			{
				if (null == _Hi) return new AttributeValue(AttributeValue.TypeCode.Real32).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
			set
			{
				if (null != _Hi) _Hi.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _Low = null;
		public Single Low
		{
			get
			{
				if (null == _Low) return new AttributeValue(AttributeValue.TypeCode.Real32).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			set
			{
				if (null != _Low) _Low.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _LowLow = null;
		public Single LowLow
		{
			get
			{
				if (null == _LowLow) return new AttributeValue(AttributeValue.TypeCode.Real32).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
			set
			{
				if (null != _LowLow) _LowLow.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _kI = null;
		public Single kI
		{
			get
			{
				if (null == _kI) return new AttributeValue(AttributeValue.TypeCode.Real32).AsSingle;
				return _kI.GetValue().AsSingle;
			}
			set
			{
				if (null != _kI) _kI.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _kU = null;
		public Single kU
		{
			get
			{
				if (null == _kU) return new AttributeValue(AttributeValue.TypeCode.Real32).AsSingle;
				return _kU.GetValue().AsSingle;
			}
			set
			{
				if (null != _kU) _kU.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Shifts value by percent of itself in Single arithmetic. percent*value is computed before
		/// the division by 100. Example: value 200 and percent 10 give 200 + 2000/100 = 220, or 180
		/// when substract is true. A negative value moves the other way: -100 with percent 10 and
		/// substract false gives -100 + (-1000)/100 = -110. Zero percent returns value unchanged.
		/// </summary>
		public Single ChangeOnPercent(Single value, Single percent, bool substract)
		{
			if (substract)
				return value - percent * value / 100;
			return value + percent * value / 100;
		}
		/// <summary>
		/// Example: nominal 100, warning 5, alarm 10 and coef 2 give HiHi 2*110 = 220, Hi 2*105 =
		/// 210, Low 2*95 = 190 and LowLow 2*90 = 180. The order HiHi ≥ Hi ≥ Low ≥ LowLow holds only
		/// when nominal, coef and warning_percent are nonnegative and alarm_percent ≥
		/// warning_percent. A negative nominal or coef reverses it. Nothing checks the order.
		/// </summary>
		public void SetLimits(Single nominal_value, Single warning_percent, Single alarm_percent, Single coef)
		{
			// coef multiplies the result after the percentage shift, so it scales the whole band
			// and not just the offset.
			HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent,   false);
			Hi   = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low   = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			// The limits are written in the order HiHi, Hi, Low, LowLow. Each bound setter calls
			// SetValue as it runs, so the earlier limits are already stored when a later one is
			// written.
			LowLow   = coef * ChangeOnPercent(nominal_value, alarm_percent,   true);
		}
		#endregion

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// Each cast requires the engine to be an ArgumentEngineWithBoundValues; otherwise it
			// throws before any value is subscribed, and the load fails.
			_Name = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			_kU = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
			// A subscription needs both the IsStartScript flag and a non-null binding; an argument
			// without the flag is still readable and writable through its property but raises no
			// callback.
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Advise(this);

			// Called last, once all nine bindings have been fetched and subscribed.
			_StartUserCode();
		}

		public void _Stop()
		{
			// Stop code runs while the callbacks are still attached; unsubscribing happens
			// afterwards.
			_StopUserCode();
			// Each Unadvise uses the same flag and null check as its Advise in _KrugScriptLoad, so
			// only the subscriptions made there are removed.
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

		private void _StartUserCode()
		{
			try
			{

              // Any exception from SetName is caught and logged as a warning, so loading still
              // completes.
              SetName();
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}
		
		/// <summary>
		/// Called for each subscribed value when it changes. The try block holds no code, so the
		/// change and the sender are ignored.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{

			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}
	}
}

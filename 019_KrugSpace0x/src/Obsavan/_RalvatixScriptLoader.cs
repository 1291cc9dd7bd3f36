/*
 * Script object for a set of alarm limits. It binds name, unit and description strings, four
 * Single limits (HiHi, Hi, Low, LowLow) and two Single coefficients, kI and kU, and offers helpers
 * that derive the limits from a nominal value and two percentages. _KrugScriptLoad resolves every
 * bound value by GUID, subscribes to the arguments flagged IsStartScript and then runs
 * _StartUserCode, which calls SetName. SetLimits computes each limit through ChangeOnPercent and
 * writes it through the property setters into the bound values. Change callbacks reach
 * OnAttributeChanged, whose try block is empty, and _Stop releases the subscriptions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using System.Security.Cryptography;
using System.Security.Principal;
using System.Runtime.InteropServices;


using Krug.Tools;
using Krug.Tools.Diagnostics;
using Krug.Tools.Alarming;
using Krug.Tools.Authorization;
using Krug.Tools.Backup;
using Krug.Tools.Binding;
using Krug.Tools.Data;
using Krug.Tools.IO;
using Krug.Tools.Localization;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.OPC;
using Krug.Tools.OPC.DA;


using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Configuration;
using Krug.ObjectModel.DeviceManaging;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Alarming;
using Krug.ObjectModel.Archives;
using Krug.ObjectModel.BackupManaging;
using Krug.ObjectModel.DataBinding;
using Krug.ObjectModel.DiagnosticsManaging;
using Krug.ObjectModel.DigitalNotation;
using Krug.ObjectModel.MIMIC;
using Krug.ObjectModel.MIMIC.Arguments;
using Krug.ObjectModel.MIMIC.Attributes;
using Krug.ObjectModel.MIMIC.Dom;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.Reports;


using System.Reflection;

namespace Obsavan
{
	/// <summary>
	/// Содержит пользовательский код объекта "G1_SS1_U_AlarmLimits".
	/// </summary>
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Descriptor of the client, taken from the module during _KrugScriptLoad.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// Each handle stays null when the argument engine has no bound value for its GUID. The
		/// matching property then returns a default and ignores writes.
		/// </summary>
		private BoundValue _Name;
		private BoundValue _MeasureUnit;
		private BoundValue _Description;
		private BoundValue _HiHi;
		private BoundValue _Hi;
		private BoundValue _Low;
		private BoundValue _LowLow;
		/// <summary>
		/// These back the kI and kU properties. SetLimits does not read them; its coefficient
		/// arrives as a parameter.
		/// </summary>
		private BoundValue _kI;
		private BoundValue _kU;
		
		
		
		/// <summary>
		/// Gets or sets the G1_SS1_U_AlarmLimits.Name Value.
		/// </summary>
		public String Name
		{
			// When unbound, returns the value of a new String-typed AttributeValue. Otherwise it
			// reads the live bound value.
			get
			{
				if (_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			// A write is dropped without error while the attribute is unbound.
			set
			{
				if (_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets or sets the G1_SS1_U_AlarmLimits.MeasureUnit Value.
		/// </summary>
		public String MeasureUnit
		{
			get
			{
				if (_MeasureUnit == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if (_MeasureUnit != null)
					_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets or sets the G1_SS1_U_AlarmLimits.Description Value.
		/// </summary>
		public String Description
		{
			get
			{
				if (_Description == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
			set
			{
				if (_Description != null)
					_Description.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets or sets the G1_SS1_U_AlarmLimits.HiHi Value.
		/// </summary>
		public Single HiHi
		{
			// The limit properties are Single, so each value stored by SetLimits keeps only single
			// precision.
			get
			{
				if (_HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if (_HiHi != null)
					_HiHi.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets or sets the G1_SS1_U_AlarmLimits.Hi Value.
		/// </summary>
		public Single Hi
		{
			get
			{
				if (_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
			set
			{
				if (_Hi != null)
					_Hi.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets or sets the G1_SS1_U_AlarmLimits.Low Value.
		/// </summary>
		public Single Low
		{
			get
			{
				if (_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			set
			{
				if (_Low != null)
					_Low.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets or sets the G1_SS1_U_AlarmLimits.LowLow Value.
		/// </summary>
		public Single LowLow
		{
			get
			{
				if (_LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
			set
			{
				if (_LowLow != null)
					_LowLow.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets or sets the G1_SS1_U_AlarmLimits.kI Value.
		/// </summary>
		public Single kI
		{
			get
			{
				if (_kI == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kI.GetValue().AsSingle;
			}
			set
			{
				if (_kI != null)
					_kI.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets or sets the G1_SS1_U_AlarmLimits.kU Value.
		/// </summary>
		public Single kU
		{
			get
			{
				if (_kU == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kU.GetValue().AsSingle;
			}
			set
			{
				if (_kU != null)
					_kU.SetValue(new AttributeValue(value));
			}
		}
		
		/// <summary>
		/// Moves value by percent of itself: value - percent*value/100 when substract is true, and
		/// value + percent*value/100 otherwise. For example, value 200 with percent 10 gives 220,
		/// or 180 when subtracting. Percent 0 returns value unchanged, and a negative percent moves
		/// the result the other way. The product is formed before the division, all in Single
		/// arithmetic.
		/// </summary>
		public Single ChangeOnPercent(Single value, Single percent, Boolean substract)
		{
			if(substract)
				return value - percent*value/100f;
			return value + percent*value/100f;
		}
		
		/// <summary>
		/// Sets each limit to coef times the nominal value shifted by a percentage. alarm_percent
		/// is used for HiHi and LowLow, and warning_percent for Hi and Low. For example, nominal
		/// 100, warning 5, alarm 10 and coef 2 give HiHi 220, Hi 210, Low 190 and LowLow 180. The
		/// order HiHi ≥ Hi ≥ Low ≥ LowLow holds only when coef times nominal is non-negative and
		/// alarm_percent ≥ warning_percent ≥ 0; a negative product reverses it.
		/// </summary>
		public void SetLimits(Single nominal_value, Single warning_percent, Single alarm_percent, Single coef)
		{
			// Each assignment goes through its property setter, so it reaches the bound value
			// right away and in this order. An unbound limit is skipped silently.
			HiHi = coef*ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef*ChangeOnPercent(nominal_value, warning_percent, false);
			Low = coef*ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef*ChangeOnPercent(nominal_value, alarm_percent, true);
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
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
			// Subscribes only to arguments flagged IsStartScript, and only when they are bound.
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if (_Name != null)
					_Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if (_MeasureUnit != null)
					_MeasureUnit.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if (_Description != null)
					_Description.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if (_HiHi != null)
					_HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if (_Hi != null)
					_Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if (_Low != null)
					_Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if (_LowLow != null)
					_LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
				if (_kI != null)
					_kI.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if (_kU != null)
					_kU.Advise(this);
			// Runs after every subscription is set up.
			_StartUserCode();
		}

		public void _Stop()
		{
			// The user stop hook runs before the subscriptions are released. The flags are
			// re-tested so unadvising mirrors the advising done at load.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if (_Name != null)
					_Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if (_MeasureUnit != null)
					_MeasureUnit.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if (_Description != null)
					_Description.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if (_HiHi != null)
					_HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if (_Hi != null)
					_Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if (_Low != null)
					_Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if (_LowLow != null)
					_LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
				if (_kI != null)
					_kI.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if (_kU != null)
					_kU.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				// Any exception from SetName is caught below and logged as a warning, so
				// _KrugScriptLoad still returns normally.
				SetName();
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Subscribed changes arrive here and do nothing, because the try block is empty.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

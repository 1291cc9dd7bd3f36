/*
 * Holds the settings of one measured value: three text attributes, four float limits and two float
 * factors. Each is read and written through a bound value resolved by argument id. ChangeOnPercent
 * shifts a value up or down by a percentage of itself. SetLimits uses it to derive HiHi, Hi, Low
 * and LowLow from a nominal value, two percentages and a coefficient, writing them through the
 * limit setters. _KrugScriptLoad must run first: it stores the module, binds the nine arguments,
 * subscribes to those flagged IsStartScript, and then calls SetName through the start hook. _Stop
 * releases those subscriptions.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Routing;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Collections;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Units;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Authentification;
using Krug.ObjectModel.Historian;
using Krug.ObjectModel.Historian.Arguments;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Reports.Arguments;
using Krug.ObjectModel.HardwareManaging.Arguments;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ScriptManaging.Arguments;


namespace Krug64680c91b0fa41cc99c5bebcd9307a17
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		/// <summary>
		/// Both fields are assigned at the start of _KrugScriptLoad. _Stop reads
		/// Module.ArgumentEngine, so calling it before the load throws a NullReferenceException.
		/// </summary>
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;

		private Krug.Tools.Binding.BoundValue _Name;

		/// <summary>
		/// Name, MeasureUnit and Description share one pattern. An unbound field reads as the
		/// String value of a new String-typed AttributeValue, and a write to an unbound field is
		/// dropped without error.
		/// </summary>
		public string Name
		{
			get
			{
				if (_Name == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new Krug.Tools.AttributeValue((string)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _MeasureUnit;

		public string MeasureUnit
		{
			get
			{
				if (_MeasureUnit == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				return _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if (_MeasureUnit != null)
					_MeasureUnit.SetValue(new Krug.Tools.AttributeValue((string)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _Description;

		public string Description
		{
			get
			{
				if (_Description == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
			set
			{
				if (_Description != null)
					_Description.SetValue(new Krug.Tools.AttributeValue((string)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _HiHi;

		/// <summary>
		/// The four limits follow the same pattern with Single values. SetLimits computes HiHi and
		/// LowLow from the alarm percentage and Hi and Low from the warning percentage.
		/// </summary>
		public float HiHi
		{
			get
			{
				if (_HiHi == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if (_HiHi != null)
					_HiHi.SetValue(new Krug.Tools.AttributeValue((float)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _Hi;

		public float Hi
		{
			get
			{
				if (_Hi == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
			set
			{
				if (_Hi != null)
					_Hi.SetValue(new Krug.Tools.AttributeValue((float)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _Low;

		public float Low
		{
			get
			{
				if (_Low == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			set
			{
				if (_Low != null)
					_Low.SetValue(new Krug.Tools.AttributeValue((float)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _LowLow;

		public float LowLow
		{
			get
			{
				if (_LowLow == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
			set
			{
				if (_LowLow != null)
					_LowLow.SetValue(new Krug.Tools.AttributeValue((float)value));
			}
		}

		/// <summary>
		/// kI and kU follow the same Single pattern, so a write is dropped when the bound value did
		/// not resolve.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _kI;

		public float kI
		{
			get
			{
				if (_kI == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _kI.GetValue().AsSingle;
			}
			set
			{
				if (_kI != null)
					_kI.SetValue(new Krug.Tools.AttributeValue((float)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _kU;

		public float kU
		{
			get
			{
				if (_kU == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _kU.GetValue().AsSingle;
			}
			set
			{
				if (_kU != null)
					_kU.SetValue(new Krug.Tools.AttributeValue((float)value));
			}
		}

		/// <summary>
		/// Moves value by percent of itself. With substract true the result is value − value ×
		/// percent / 100; otherwise it is value + value × percent / 100. The multiplication happens
		/// before the division, in float arithmetic. A negative percent reverses the direction, and
		/// zero returns value unchanged.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			// For example, value 220 and percent 10 give 220 × 10 / 100 = 22, so the result is 198
			// when subtracting and 242 when adding.
			if (substract)
				return value - ((percent * value) / 100);
			else
				return value + ((percent * value) / 100);
		}

		/// <summary>
		/// Places the four limits symmetrically around nominal_value and multiplies each by coef
		/// after the percentage shift. Each write goes through a setter, so a limit whose bound
		/// value is missing is skipped while the others are still written.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// For example, nominal 220, warning 5, alarm 10 and coef 1 give HiHi 242, Hi 231, Low
			// 209 and LowLow 198. With coef 2 every limit doubles, so HiHi becomes 484.
			HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			// The limits come out ordered HiHi ≥ Hi ≥ Low ≥ LowLow only when alarm_percent ≥
			// warning_percent ≥ 0 and coef × nominal_value is positive. A negative product
			// reverses that order.
			Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}

		/// <summary>
		/// The order of steps matters. Module and Client come first, because every later step goes
		/// through Module.ArgumentEngine. Then the nine bound values are resolved, then the
		/// subscriptions that test them are made, and last the start hook runs, so SetName sees
		/// every property already bound.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client);

			// Each lookup casts the engine to ArgumentEngineWithBoundValues. A different engine
			// type throws InvalidCastException and aborts the load before any subscription is
			// made.
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			_kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

			// An argument is subscribed only if its IsStartScript flag is set and its bound value
			// resolved. Those arguments are the ones that call OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if (_Name != null)
					_Name.Advise(this);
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
			if (Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
				if (_kI != null)
					_kI.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if (_kU != null)
					_kU.Advise(this);

			_StartUserCode();
		}

		/// <summary>
		/// Runs the stop hook, then calls Unadvise under the same two checks used in the load, so
		/// each subscription made there is released once.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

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
			if (Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
				if (_kI != null)
					_kI.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if (_kU != null)
					_kU.Unadvise(this);

		}

		private void _StartUserCode()
		{
			try
			{
// SetName runs once per load, after all subscriptions are in place. An exception from it is logged
// as a warning and does not undo the load or the subscriptions.
SetName();
			}
			catch(Exception e)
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

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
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

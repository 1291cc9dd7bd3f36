/*
 * Keeps Device_Name in step with a numeric attribute. When OnAttributeChanged is called on this
 * object (the callback passed to Advise), it sets Device_Name to the prefix "Канал " followed by
 * вспомогательный_1_ТЗ. _KrugScriptLoad must run first. It stores the module, resolves the three
 * bound values by argument id, subscribes to those whose argument is flagged IsStartScript, and
 * then runs the start hook. _Stop releases the same subscriptions. Each property reads and writes
 * through its bound-value field and falls back to a fresh typed AttributeValue when that field is
 * null.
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


namespace Krug02d38427224d4eb48147ac3db01d685b
{
	/// <summary>
	/// Because it derives from MarshalByRefObject, code in another application domain reaches this
	/// instance by reference through a proxy, not through a copy.
	/// </summary>
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		/// <summary>
		/// Both fields are assigned at the start of _KrugScriptLoad. _Stop reads
		/// Module.ArgumentEngine, so calling it before the load throws a NullReferenceException.
		/// </summary>
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;

		private Krug.Tools.Binding.BoundValue _Device_Name;

		public string Device_Name
		{
			get
			{
				// A null field means the argument did not resolve. The getter then returns the
				// String reading of a new AttributeValue instead of throwing, and the setter below
				// drops the write without error.
				if (_Device_Name == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				return _Device_Name.GetValue().AsString;
			}
			set
			{
				if (_Device_Name != null)
					_Device_Name.SetValue(new Krug.Tools.AttributeValue((string)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _Serial_Value;

		/// <summary>
		/// This property is read-only here. If its argument is flagged IsStartScript, a change to
		/// it still reaches OnAttributeChanged and rebuilds Device_Name.
		/// </summary>
		public double Serial_Value
		{
			get
			{
				if (_Serial_Value == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
				return _Serial_Value.GetValue().AsDouble;
			}
		}

		private Krug.Tools.Binding.BoundValue _вспомогательный_1_ТЗ;

		public double вспомогательный_1_ТЗ
		{
			get
			{
				if (_вспомогательный_1_ТЗ == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
				return _вспомогательный_1_ТЗ.GetValue().AsDouble;
			}
			set
			{
				if (_вспомогательный_1_ТЗ != null)
					_вспомогательный_1_ТЗ.SetValue(new Krug.Tools.AttributeValue((double)value));
			}
		}

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// Both this cast and the ArgumentEngineWithBoundValues casts below throw
			// InvalidCastException if the module carries other types, which aborts the load before
			// any subscription is made.
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client);

			_Device_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1150dd3a-41f6-48a2-aed5-eb94d2cffb76"));
			_Serial_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("fa124588-bbbc-4086-97d4-5402bc86c58d"));
			_вспомогательный_1_ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("80ed9d3c-b0a7-4484-9f1c-3a9922976ceb"));

			// Only arguments that are flagged IsStartScript and have a resolved bound value get
			// subscribed. The start hook runs only after all subscriptions exist.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1150dd3a-41f6-48a2-aed5-eb94d2cffb76")).IsStartScript)
				if (_Device_Name != null)
					_Device_Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("fa124588-bbbc-4086-97d4-5402bc86c58d")).IsStartScript)
				if (_Serial_Value != null)
					_Serial_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("80ed9d3c-b0a7-4484-9f1c-3a9922976ceb")).IsStartScript)
				if (_вспомогательный_1_ТЗ != null)
					_вспомогательный_1_ТЗ.Advise(this);

			_StartUserCode();
		}

		/// <summary>
		/// Runs the stop hook first, then unsubscribes under exactly the same IsStartScript and
		/// null checks as the load, so each Advise is matched by one Unadvise.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid("1150dd3a-41f6-48a2-aed5-eb94d2cffb76")).IsStartScript)
				if (_Device_Name != null)
					_Device_Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("fa124588-bbbc-4086-97d4-5402bc86c58d")).IsStartScript)
				if (_Serial_Value != null)
					_Serial_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("80ed9d3c-b0a7-4484-9f1c-3a9922976ceb")).IsStartScript)
				if (_вспомогательный_1_ТЗ != null)
					_вспомогательный_1_ТЗ.Unadvise(this);

		}

		private void _StartUserCode()
		{
			try
			{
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
// The double is formatted with the current culture: 3 gives "Канал 3", and 2.5 gives "Канал 2.5"
// or "Канал 2,5" depending on the culture. If Device_Name is unbound, the write is dropped.
// Exceptions are logged as warnings.
Device_Name = "Канал " + вспомогательный_1_ТЗ;
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}

}

/*
 * Keeps AbsValue equal to the product of kI, kU and Value. Each call to OnAttributeChanged reads
 * the three factors through their properties and writes the product through the AbsValue setter.
 * _KrugScriptLoad must run first to store the module, resolve the four bound values by argument
 * id, and subscribe to those flagged IsStartScript. _Stop releases the same subscriptions. An
 * unbound factor reads as a fresh typed AttributeValue, and a write to an unbound AbsValue is
 * dropped.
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


namespace Krug51ac969c26e14b5a9e6fe26aed134807
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;

		private Krug.Tools.Binding.BoundValue _Value;

		/// <summary>
		/// This is an input factor and is read-only in this class. Together with kI and kU it forms
		/// the product written to AbsValue.
		/// </summary>
		public float Value
		{
			get
			{
				if (_Value == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			}
		}

		private Krug.Tools.Binding.BoundValue _AbsValue;

		/// <summary>
		/// The callback writes only this property. The setter wraps the float in a new
		/// AttributeValue and does nothing when the field is null.
		/// </summary>
		public float AbsValue
		{
			get
			{
				if (_AbsValue == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _AbsValue.GetValue().AsSingle;
			}
			set
			{
				if (_AbsValue != null)
					_AbsValue.SetValue(new Krug.Tools.AttributeValue((float)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _kI;

		/// <summary>
		/// kI and kU are read again on every callback, so a change to either takes effect at the
		/// next notification.
		/// </summary>
		public float kI
		{
			get
			{
				if (_kI == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _kI.GetValue().AsSingle;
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

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client);

			// The fields must be resolved before the Advise calls below, which test them for null.
			// An engine that is not ArgumentEngineWithBoundValues makes the cast throw and stops
			// the load.
			_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			_kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));

			// If AbsValue's own argument is flagged IsStartScript, a change to AbsValue also calls
			// the callback, which recomputes it from the factors.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
				if (_Value != null)
					_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
				if (_AbsValue != null)
					_AbsValue.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
				if (_kI != null)
					_kI.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
				if (_kU != null)
					_kU.Advise(this);

			_StartUserCode();
		}

		/// <summary>
		/// Mirrors the load: the stop hook runs first, then one Unadvise for each argument that
		/// passed the same checks at load time.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
				if (_Value != null)
					_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
				if (_AbsValue != null)
					_AbsValue.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
				if (_kI != null)
					_kI.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
				if (_kU != null)
					_kU.Unadvise(this);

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
// The float product is evaluated left to right. For example, kI = 2, kU = 10 and Value = 1.5 give
// 2 × 10 = 20, then 20 × 1.5 = 30. An overflowing product becomes infinity rather than throwing.
// Exceptions are logged as warnings.
AbsValue = kI * kU * Value;
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}

}

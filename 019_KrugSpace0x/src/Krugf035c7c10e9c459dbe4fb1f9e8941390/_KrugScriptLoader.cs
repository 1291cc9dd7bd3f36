/*
 * Holds a parameter's name, unit, description, four limit values and a coefficient as bound script
 * arguments, and computes the limits as percentage bands around a nominal value. _KrugScriptLoad
 * resolves the eight bindings by GUID and advises this object on those flagged as start-script
 * arguments. It then runs _StartUserCode, which calls SetName. SetLimits writes HiHi, Hi, Low and
 * LowLow through their bindings, using ChangeOnPercent for each band. _Stop runs the stop hook and
 * then unadvises under the same conditions used in load.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using Krug.Tools;
using Krug.Tools.Configuration;
using Krug.Tools.ConfigurationDeprecated;
using Krug.Tools.Focas;
using Krug.Tools.IosPci1212;
using Krug.Tools.Logging;
using Krug.Tools.MdbRuntime;
using Krug.Tools.OpcDa;
using Krug.Tools.OpcDe;
using Krug.Tools.OpcUa;
using Krug.Tools.OpcUa2;
using Krug.Tools.OpcDa20;
using Krug.Tools.PciDass20M;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.Configuration;
using Krug.ObjectModel.Scales;
using Krug.ObjectModel.History;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Energy;
using Krug.ObjectModel.Equipment;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.AuthorizationManaging;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.BusinessLogic;
using Krug.ObjectModel.Reports;


namespace Krugf035c7c10e9c459dbe4fb1f9e8941390
{
	public sealed partial class _KrugScriptLoader
		: MarshalByRefObject
		, IValueChangedCallback
		, IStandartScript
	{
		
		/// <summary>
		/// Set in _KrugScriptLoad. Module is kept so _Stop can re-read the IsStartScript flags for
		/// each argument.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;
		#region Arguments BoundValues
		/// <summary>
		/// Each property reads through its binding and falls back to a fresh AttributeValue of the
		/// matching type when unbound. Setters on unbound arguments are silently dropped, so
		/// SetLimits has no effect on a limit whose binding is missing.
		/// </summary>
		private BoundValue _Name;
		public string Name { get { if(_Name==null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;else return _Name.GetValue().AsString;} set { if(_Name!=null)_Name.SetValue(new AttributeValue(value));} }
		private BoundValue _MeasureUnit;
		public string MeasureUnit { get { if(_MeasureUnit==null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;else return _MeasureUnit.GetValue().AsString;} set { if(_MeasureUnit!=null)_MeasureUnit.SetValue(new AttributeValue(value));} }
		private BoundValue _Description;
		public string Description { get { if(_Description==null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;else return _Description.GetValue().AsString;} set { if(_Description!=null)_Description.SetValue(new AttributeValue(value));} }
		private BoundValue _HiHi;
		public float HiHi { get { if(_HiHi==null)return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;else return _HiHi.GetValue().AsSingle;} set { if(_HiHi!=null)_HiHi.SetValue(new AttributeValue(value));} }
		private BoundValue _Hi;
		public float Hi { get { if(_Hi==null)return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;else return _Hi.GetValue().AsSingle;} set { if(_Hi!=null)_Hi.SetValue(new AttributeValue(value));} }
		private BoundValue _Low;
		public float Low { get { if(_Low==null)return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;else return _Low.GetValue().AsSingle;} set { if(_Low!=null)_Low.SetValue(new AttributeValue(value));} }
		private BoundValue _LowLow;
		public float LowLow { get { if(_LowLow==null)return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;else return _LowLow.GetValue().AsSingle;} set { if(_LowLow!=null)_LowLow.SetValue(new AttributeValue(value));} }
		private BoundValue _kU;
		public float kU { get { if(_kU==null)return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;else return _kU.GetValue().AsSingle;} set { if(_kU!=null)_kU.SetValue(new AttributeValue(value));} }
		#endregion
		/// <summary>
		/// Moves value by percent of itself: down when substract is true, up otherwise. For
		/// example, (200, 10, false) gives 200 + 2000/100 = 220, and (200, 10, true) gives 180. The
		/// shift carries the value's sign, so (-100, 10, false) gives -100 + (-1000)/100 = -110.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			if (substract)
				return (value - (percent*value)/100);
			return (value + (percent * value) / 100);
		}
		/// <summary>
		/// alarm_percent sets the outer pair HiHi/LowLow, warning_percent sets the inner pair
		/// Hi/Low, and coef scales all four. For example, (100, 5, 10, 2) gives HiHi 220, Hi 210,
		/// Low 190 and LowLow 180. The order HiHi ≥ Hi ≥ Low ≥ LowLow holds only when alarm_percent
		/// ≥ warning_percent ≥ 0 and coef times nominal_value is not negative.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// Each line is a separate SetValue through a binding, written in the order HiHi, Hi,
			// Low, LowLow. A failure part-way leaves the earlier limits already written.
			HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}
		#region IStandartScript Members

		/// <summary>
		/// Must run before _Stop or any notification, because it sets Client and Module.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module = module;
			this.Client = (ScriptDescriptor)module.Client;
			// Every GUID here is repeated in the advise checks below and in _Stop. All three
			// places must change together to keep advise and unadvise paired.
			_Name = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kU = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
			// Only arguments that are flagged IsStartScript and bound are advised. Unbound ones
			// keep returning defaults without error.
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
				_Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
				_MeasureUnit.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
				_Description.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
				_Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
				_Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
				_kU.Advise(this);
			// Runs after the subscriptions, so SetName may execute while notifications are already
			// being delivered.
			this._StartUserCode();
		}

		public void _Stop()
		{
			// The stop hook runs first, while the subscriptions are still active. The checks then
			// remove what load added, provided the flags have not changed.
			this._StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
				_Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
				_MeasureUnit.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
				_Description.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
				_Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
				_kU.Unadvise(this);
		}

		#endregion

		private void _StartUserCode()
		{
			try
			{
				// Any exception from SetName is caught and logged as a warning, so loading still
				// completes.
				SetName();
			}
			catch (System.Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		#region IValueChangedCallback Members

		/// <summary>
		/// Called for every advised argument change. Exceptions raised here would be logged as
		/// warnings rather than returned to the binding that raised the notification.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
			}
			catch (System.Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Public parameterless constructor. Client, Module and all bindings stay null until the
		/// host calls _KrugScriptLoad.
		/// </summary>
		public _KrugScriptLoader()
		{ }

		#endregion
	}
}

/*
 * Keeps AbsValue equal to kU multiplied by Value. _KrugScriptLoad fetches the bound values for
 * Value, AbsValue and kU and subscribes this object to each argument flagged IsStartScript. It
 * then runs the empty user start code. Each change notification recomputes the product in
 * OnAttributeChanged and writes it through the AbsValue setter. _Stop runs the empty user stop
 * code, then removes the callbacks with the same checks.
 */
using System;
using System.Security;
using System.Security.Permissions;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel;


namespace Lorvabex
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region properties

		public float Value
		{
			// Read-only input. When Value has no bound value, it reads AsSingle of a fresh
			// Single-typed AttributeValue.
			get	{return _Value == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle;}
		}
		public float AbsValue
		{
			get	{return _AbsValue == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _AbsValue.GetValue().AsSingle;}
			// With no bound value for AbsValue, the product computed in OnAttributeChanged is
			// discarded.
			set	{ if (_AbsValue != null) _AbsValue.SetValue(new AttributeValue(value)); }
		}
		public float kU
		{
			// Read-only factor with the same unbound fallback as Value.
			get	{return _kU == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _kU.GetValue().AsSingle;}
		}

		#endregion properties

		#region properties ScriptLoader

		private ScriptDescriptor	Client;
		private ScriptModule		Module;
		private BoundValue	_Value;
		private BoundValue	_AbsValue;
		private BoundValue	_kU;

		#endregion

		#region events

		#endregion events

		#region methods

		#region user methods
		#endregion user methods

		#region service methods

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor) module.Client;
			// All three bound values are fetched before any Advise, because the checks below skip
			// arguments without one.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));

			// Each argument flagged IsStartScript and bound gets this object as its callback.
			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kU != null) _kU.Advise(this);
			
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// The callbacks are removed under the same conditions that added them.
			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kU != null) _kU.Unadvise(this);
		}

		#region UserStart
		
		/// <summary>
		/// Empty; the try/catch only logs an exception as a warning.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}

		#endregion UserStart

		#endregion service methods

		#region interfaces implementation

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				// Recomputes from the current values regardless of which argument fired. For
				// example, kU 2.5 and Value 4 write 10 to AbsValue. An unbound input reads as the
				// fresh Single-typed default.
				AbsValue = kU * Value;
			}
			catch (Exception ex)
			{
				// A failure is logged as a warning and AbsValue keeps its previous value.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		#endregion interfaces implementation

		#endregion methods
	}
}

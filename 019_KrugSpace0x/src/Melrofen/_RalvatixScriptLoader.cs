/*
 * Holds a tag's name, unit, description, four limit levels and two coefficients as bound script
 * arguments, and offers helpers that derive the limits from a nominal value. _KrugScriptLoad looks
 * up nine bound values by fixed GUIDs, subscribes to those whose arguments are IsStartScript, then
 * runs start code that calls SetName. SetLimits computes each limit through ChangeOnPercent and
 * writes it through the matching property, so a limit whose binding was not found is silently
 * skipped. _Stop runs the stop code and then removes the subscriptions made at load.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
namespace Melrofen
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		// Fields
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;

		/// <summary>
		/// Set once in _KrugScriptLoad and read again by _Stop, so _Stop must not run before a
		/// load.
		/// </summary>
		private Krug.Tools.Scripting.ScriptModule Module;

		private Krug.Tools.Binding.BoundValue _Name;

		private Krug.Tools.Binding.BoundValue _MeasureUnit;

		private Krug.Tools.Binding.BoundValue _Description;

		/// <summary>
		/// HiHi, Hi, Low and LowLow are written only through their properties, which SetLimits
		/// drives from a nominal value and two percentages.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _HiHi;

		private Krug.Tools.Binding.BoundValue _Hi;

		private Krug.Tools.Binding.BoundValue _Low;

		private Krug.Tools.Binding.BoundValue _LowLow;

		/// <summary>
		/// The two coefficients are exposed as bound floats with the same fallback and setter rules
		/// as the limits.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _kI;

		private Krug.Tools.Binding.BoundValue _kU;

		// Properties
		public string Name
		{
			get
			{
				// Getters read the binding live on each call. When the binding was not found at
				// load, they return the value of a new AttributeValue of the same type code
				// instead of throwing.
				return _Name == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString;
			}
			set
			{
				// Setters are no-ops on a missing binding, so a write cannot be used to create
				// one.
				if (_Name != null)
					_Name.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public string MeasureUnit
		{
			get
			{
				return _MeasureUnit == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if (_MeasureUnit != null)
					_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public string Description
		{
			get
			{
				return _Description == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _Description.GetValue().AsString;
			}
			set
			{
				if (_Description != null)
					_Description.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public float HiHi
		{
			get
			{
				// Float getters fall back the same way with the Single type code, so an unbound
				// limit reads as that default rather than failing.
				return _HiHi == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _HiHi.GetValue().AsSingle;
			}
			set
			{
				if (_HiHi != null)
					_HiHi.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public float Hi
		{
			get
			{
				return _Hi == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Hi.GetValue().AsSingle;
			}
			set
			{
				if (_Hi != null)
					_Hi.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public float Low
		{
			get
			{
				return _Low == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Low.GetValue().AsSingle;
			}
			set
			{
				if (_Low != null)
					_Low.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public float LowLow
		{
			get
			{
				return _LowLow == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _LowLow.GetValue().AsSingle;
			}
			set
			{
				if (_LowLow != null)
					_LowLow.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public float kI
		{
			get
			{
				return _kI == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _kI.GetValue().AsSingle;
			}
			set
			{
				if (_kI != null)
					_kI.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public float kU
		{
			get
			{
				return _kU == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _kU.GetValue().AsSingle;
			}
			set
			{
				if (_kU != null)
					_kU.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		// Methods
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			// Shifts value by percent of itself: up when substract is false, down when true. For
			// value 200 and percent 5 the shift is 10, giving 210 or 190. For value -200 the same
			// calls give -210 or -190, and percent 0 returns value unchanged.
			return substract ? value - ((percent * value) / 100.0f) : value + ((percent * value) / 100.0f);
		}

		/// <summary>
		/// Each shifted value is scaled by coef after the percent shift. With nominal 100, warning
		/// 10, alarm 20 and coef 2, this writes HiHi 240, Hi 220, Low 180 and LowLow 160. The order
		/// HiHi ≥ Hi ≥ Low ≥ LowLow holds when coef times nominal is positive and alarm_percent ≥
		/// warning_percent ≥ 0; a negative product reverses it.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// Each limit is stored through its own property in turn, so a missing binding skips
			// only that one limit.
			this.HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			this.Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			this.Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			this.LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// Each binding comes from the argument engine by a fixed GUID, and the cast requires
			// the engine to be an ArgumentEngineWithBoundValues. The null checks below cover a
			// lookup that returns no binding.
			this._Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			this._MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			this._Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			this._HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			this._Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			this._Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			this._LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			this._kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			this._kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
			// Subscription needs both the IsStartScript flag on the argument and a found binding;
			// the same pair of tests guards each removal in _Stop.
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if (_Name != null)
					this._Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if (_MeasureUnit != null)
					this._MeasureUnit.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if (_Description != null)
					this._Description.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if (_HiHi != null)
					this._HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if (_Hi != null)
					this._Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if (_Low != null)
					this._Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if (_LowLow != null)
					this._LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
				if (_kI != null)
					this._kI.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if (_kU != null)
					this._kU.Advise(this);
			// Start code runs only after all bindings are set, so anything it reads or writes
			// through the properties sees the bound values.
			_StartUserCode();
		}

		public void _Stop()
		{
			// Stop code runs while the subscriptions are still in place; then each one made at
			// load is removed.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if (_Name != null)
					this._Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if (_MeasureUnit != null)
					this._MeasureUnit.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if (_Description != null)
					this._Description.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if (_HiHi != null)
					this._HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if (_Hi != null)
					this._Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if (_Low != null)
					this._Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if (_LowLow != null)
					this._LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
				if (_kI != null)
					this._kI.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if (_kU != null)
					this._kU.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				// An exception from SetName is logged as a warning and does not stop the load from
				// completing.
				SetName();
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}
	}
}

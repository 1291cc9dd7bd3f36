/*
 * Exposes nine bound script arguments (three strings and six floats) as typed properties, and
 * derives four alarm limits from a nominal value. When the host loads the script, _KrugScriptLoad
 * finds each bound value by its argument Guid. It then subscribes this object to change callbacks
 * for the start-script arguments and runs _StartUserCode, which calls SetName. SetLimits writes
 * HiHi, Hi, Low and LowLow through the property setters, so a limit only reaches the host if its
 * bound value was resolved. _Stop removes the subscriptions under the same conditions used to make
 * them.
 */
namespace Brinotix
{
	using System;
	using Krug.ObjectModel;
	using Krug.ObjectModel.ScriptManaging;


	public sealed partial class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region Own data
		/// <summary>
		/// Client and Module are set once in _KrugScriptLoad, and every member that reaches the
		/// argument engine depends on that call having run first.
		/// </summary>
		private ScriptDescriptor Client = null;
		private Krug.Tools.Scripting.ScriptModule Module = null;

		/// <summary>
		/// Each BoundValue field stays null until _KrugScriptLoad resolves it. A null field makes
		/// the matching property read a default value and ignore writes.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Name = null;
		private Krug.Tools.Binding.BoundValue _MeasureUnit = null;
		private Krug.Tools.Binding.BoundValue _Description = null;
		private Krug.Tools.Binding.BoundValue _HiHi = null;
		private Krug.Tools.Binding.BoundValue _Hi = null;
		private Krug.Tools.Binding.BoundValue _Low = null;
		private Krug.Tools.Binding.BoundValue _LowLow = null;
		private Krug.Tools.Binding.BoundValue _kI = null;
		private Krug.Tools.Binding.BoundValue _kU = null;

		#endregion
		#region Attributes

		public string Name
		{
			get
			{
				// When no bound value exists, the getter returns AsString of a newly built
				// String-typed AttributeValue instead of throwing, so a caller always gets a
				// result.
				if (_Name == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				else return _Name.GetValue().AsString;
			}
			set
			{
				// A write to an unresolved argument is dropped silently, and no error reaches the
				// caller.
				if (_Name != null) _Name.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		public string MeasureUnit
		{
			get
			{
				if (_MeasureUnit == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				else return _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if (_MeasureUnit != null) _MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		public string Description
		{
			get
			{
				if (_Description == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				else return _Description.GetValue().AsString;
			}
			set
			{
				if (_Description != null) _Description.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		public float HiHi
		{
			get
			{
				// Uses the same fallback as the string properties, but with a Float-typed
				// AttributeValue read as a single.
				if (_HiHi == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
				else return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if (_HiHi != null) _HiHi.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		public float Hi
		{
			get
			{
				if (_Hi == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
				else return _Hi.GetValue().AsSingle;
			}
			set
			{
				if (_Hi != null) _Hi.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		public float Low
		{
			get
			{
				if (_Low == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
				else return _Low.GetValue().AsSingle;
			}
			set
			{
				if (_Low != null) _Low.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		public float LowLow
		{
			get
			{
				if (_LowLow == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
				else return _LowLow.GetValue().AsSingle;
			}
			set
			{
				if (_LowLow != null) _LowLow.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		public float kI
		{
			get
			{
				if (_kI == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
				else return _kI.GetValue().AsSingle;
			}
			set
			{
				if (_kI != null) _kI.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		public float kU
		{
			get
			{
				if (_kU == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
				else return _kU.GetValue().AsSingle;
			}
			set
			{
				if (_kU != null) _kU.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		#endregion
		#region ProgramModuleEvents

		#endregion
		#region MY_METHODS
		/// <summary>
		/// Returns value plus or minus percent of itself, computed as value ± value*percent/100.
		/// For value 100 and percent 10, substract false gives 100 + 1000/100 = 110 and true gives
		/// 90. A negative percent reverses the direction, and a zero percent returns value
		/// unchanged.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			if (substract) return value - (percent * value) / 100f;
			return value + (percent * value) / 100f;
		}


		/// <summary>
		/// Builds a band around nominal_value, using alarm_percent for the outer pair and
		/// warning_percent for the inner pair, then scales all four limits by coef. Example:
		/// nominal 50, warning 10, alarm 20 and coef 2 give HiHi 2*60=120, Hi 2*55=110, Low 2*45=90
		/// and LowLow 2*40=80. The order HiHi &gt;= Hi &gt;= Low &gt;= LowLow holds when
		/// nominal_value*coef &gt; 0 and alarm_percent &gt;= warning_percent &gt;= 0; a negative
		/// product inverts it.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// Each assignment goes through its property setter, so a limit whose bound value is
			// null is skipped while the other limits are still written.
			this.HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			this.Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			this.Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			this.LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}
		#endregion
		#region IStandartScript__TEMPLATE

		/// <summary>
		/// The script host calls this entry point. Module and Client are stored first because the
		/// resolve and subscribe steps read Module.ArgumentEngine. User code runs last, so it sees
		/// the bound values already resolved.
		/// </summary>
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			// The as-cast leaves Client null when the module's client is not a ScriptDescriptor.
			this.Client = module.Client as ScriptDescriptor;

            

			// This direct cast throws InvalidCastException if the engine is not an
			// ArgumentEngineWithBoundValues. Nothing in this method catches that exception, so the
			// load stops at this point.
			this._Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			this._MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			this._Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			this._HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			this._Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			this._Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			this._LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			this._kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			this._kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

			// A bound value is subscribed only when its argument is flagged IsStartScript and the
			// value was resolved. Only those arguments lead to OnAttributeChanged calls on this
			// object.
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && this._Name != null) this._Name.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && this._MeasureUnit != null) this._MeasureUnit.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && this._Description != null) this._Description.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && this._HiHi != null) this._HiHi.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && this._Hi != null) this._Hi.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && this._Low != null) this._Low.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && this._LowLow != null) this._LowLow.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && this._kI != null) this._kI.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && this._kU != null) this._kU.Advise(this);

			// Any exception from user code is logged inside _StartUserCode, so the load still
			// completes.
			this._StartUserCode();
		}
		/// <summary>
		/// Stops user code before unsubscribing. It then repeats the same IsStartScript and null
		/// tests used in _KrugScriptLoad, so Unadvise is called for exactly the set of bound values
		/// that were advised.
		/// </summary>
		public void _Stop()
		{
			this._StopUserCode();
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && this._Name != null) this._Name.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && this._MeasureUnit != null) this._MeasureUnit.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && this._Description != null) this._Description.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && this._HiHi != null) this._HiHi.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && this._Hi != null) this._Hi.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && this._Low != null) this._Low.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && this._LowLow != null) this._LowLow.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && this._kI != null) this._kI.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && this._kU != null) this._kU.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				
				SetName();
			}
			catch (Exception ex)
			{
				// Exceptions from start-up code are written as warnings to the system log and not
				// rethrown, so a failure in SetName does not abort the script load.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
		#region IValueChangedCallback_TEMPLATE

		/// <summary>
		/// Called when any advised bound value changes; sender identifies which one. Exceptions are
		/// logged as warnings and never reach the notifying bound value.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{

            }
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}



		#endregion
	}
}

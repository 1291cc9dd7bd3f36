/*
 * Holds a set of bound parameter attributes: Name, MeasureUnit, Description, the four limits HiHi,
 * Hi, Low and LowLow, and kU. It also offers helpers that compute and write alarm limits.
 * _KrugScriptLoad looks up each bound value by a fixed argument GUID and subscribes this object to
 * those whose argument is IsStartScript. It then calls SetName through _StartUserCode. _Stop runs
 * the stop hook and removes the same subscriptions. SetLimits derives all four limits from a
 * nominal value with ChangeOnPercent and writes them through the property setters. Exceptions from
 * the start and stop hooks are logged as warnings rather than thrown.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;


namespace Krugdfa303a82d3c41249e7ca4e15db45614
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region Properties

		/// <summary>
		/// Script descriptor and module, both set at the start of _KrugScriptLoad before any bound
		/// value is looked up.
		/// </summary>
		private ScriptDescriptor	Client;
		private ScriptModule		Module;
		/// <summary>
		/// Bound values set in _KrugScriptLoad. Each may be null, and then its property reads a
		/// type default and ignores writes.
		/// </summary>
		private BoundValue			_Name;
		private BoundValue			_MeasureUnit;
		private BoundValue			_Description;
		private BoundValue			_HiHi;
		private BoundValue			_Hi;
		private BoundValue			_Low;
		private BoundValue			_LowLow;
		private BoundValue			_kU;

		public String Name
		{
			get
			{
				if(_Name == null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if(_Name != null)_Name.SetValue(new AttributeValue(value));
			}
		}

		public String MeasureUnit
		{
			get
			{
				if(_MeasureUnit == null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if(_MeasureUnit != null)_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}

		public String Description
		{
			get
			{
				if(_Description == null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
			set
			{
				if(_Description != null)_Description.SetValue(new AttributeValue(value));
			}
		}

        /// <summary>
        /// SetLimits writes the limit properties. An unbound limit is not written, and no error is
        /// raised.
        /// </summary>
        public Single HiHi
        {
            get
            {
                // An unbound read returns the default of a new Single attribute instead of
                // throwing.
                if (_HiHi == null) return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
                return _HiHi.GetValue().AsSingle;
            }
            set
            {
                if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
            }
        }

        public Single Hi
        {
            get
            {
                if (_Hi == null) return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
                return _Hi.GetValue().AsSingle;
            }
            set
            {
                if (_Hi != null) _Hi.SetValue(new AttributeValue(value));
            }
        }

        public Single Low
        {
            get
            {
                if (_Low == null) return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
                return _Low.GetValue().AsSingle;
            }
            set
            {
                if (_Low != null) _Low.SetValue(new AttributeValue(value));
            }
        }

        public Single LowLow
        {
            get
            {
                if (_LowLow == null) return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
                return _LowLow.GetValue().AsSingle;
            }
            set
            {
                if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value));
            }
        }

        public Single kU
        {
            get
            {
                if (_kU == null) return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
                return _kU.GetValue().AsSingle;
            }
            set
            {
                if (_kU != null) _kU.SetValue(new AttributeValue(value));
            }
        }

		#endregion
		#region User's properties and methods

        /// <summary>
        /// Returns value plus or minus percent·value/100. For example, value 200 and percent 10
        /// give 220 when substract is false and 180 when it is true. A negative percent reverses
        /// the direction, and value 0 always returns 0. All arithmetic is in Single precision.
        /// </summary>
        public Single ChangeOnPercent(Single value, Single percent, Boolean substract)
        {
            if (substract)
                return value - percent * value / 100;
            else
                return value + percent * value / 100;
        }

        /// <summary>
        /// Computes the four limits in the order HiHi, Hi, Low, LowLow, each scaled by coef after
        /// the percent change. For example, nominal 100, warning 5, alarm 10 and coef 2 give HiHi
        /// 220, Hi 210, Low 190 and LowLow 180. The limits keep that descending order only when
        /// nominal·coef is positive and alarm_percent ≥ warning_percent ≥ 0. A negative product
        /// reverses the order.
        /// </summary>
        public void SetLimits(Single nominal_value, Single warning_percent, Single alarm_percent, Single coef)
        {
            // Each assignment goes through its property setter, so each limit is written to its
            // bound value at once, one after another, not as a group.
            HiHi      = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi        = coef * ChangeOnPercent(nominal_value, warning_percent, false);
            Low       = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow    = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }

		#endregion
		#region Interface IStandartScript implementation

		/// <summary>
		/// Sets Module and Client first. Then it looks up all eight bound values, subscribes, and
		/// runs _StartUserCode last.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			Client = (ScriptDescriptor)module.Client;
			// These GUIDs reappear in the IsStartScript checks below and in _Stop. Editing one
			// occurrence without the others would bind, subscribe and unsubscribe different
			// arguments.
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
			
			// Only arguments flagged IsStartScript subscribe this object to change notifications.
			if(Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if(_Name != null)_Name.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if(_MeasureUnit != null)_MeasureUnit.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if(_Description != null)_Description.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if(_HiHi != null)_HiHi.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if(_Hi != null)_Hi.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if(_Low != null)_Low.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if(_LowLow != null)_LowLow.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if(_kU != null)_kU.Advise((IValueChangedCallback)this);
			
			_StartUserCode();
		}


		/// <summary>
		/// Runs the stop hook, then removes exactly the subscriptions made at load, using the same
		/// IsStartScript tests.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			if(Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if(_Name != null)_Name.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if(_MeasureUnit != null)_MeasureUnit.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if(_Description != null)_Description.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if(_HiHi != null)_HiHi.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if(_Hi != null)_Hi.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if(_Low != null)_Low.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if(_LowLow != null)_LowLow.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				if(_kU != null)_kU.Unadvise((IValueChangedCallback)this);
		}

		/// <summary>
		/// Runs once per load, after all subscriptions. If SetName throws, the exception is logged
		/// as a warning and the load still completes.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
                SetName();
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		/// <summary>
		/// Receives change notifications for every argument subscribed in _KrugScriptLoad. Limits
		/// are recomputed only when SetLimits is called, not here.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		#endregion
	}
}

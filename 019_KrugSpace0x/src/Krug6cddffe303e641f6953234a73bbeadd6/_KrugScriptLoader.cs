/*
 * Exposes nine bound script arguments as typed properties: three strings, four limit values, and
 * the Single values kI and kU. It can also derive the four limits from a nominal value by
 * percentages. _KrugScriptLoad must run first: it stores the module and client, resolves each
 * bound value by its argument Guid, and subscribes this object to those flagged IsStartScript. It
 * then calls SetName through _StartUserCode. _Stop unsubscribes under the same conditions. Change
 * notifications are received, but OnAttributeChanged takes no action on them.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Converters;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ScriptManaging.SpecificClientContext;

namespace Krug6cddffe303e641f6953234a73bbeadd6
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _Name;
		private BoundValue _MeasureUnit;
		private BoundValue _Description;
		private BoundValue _HiHi;
		private BoundValue _Hi;
		private BoundValue _Low;
		private BoundValue _LowLow;
		private BoundValue _kI;
		private BoundValue _kU;


		/// <summary>
		/// Every property follows one pattern. Reading an unbound argument returns the value of a
		/// fresh AttributeValue of the property's type instead of throwing, and writing to an
		/// unbound argument does nothing.
		/// </summary>
		public String Name
		{
			get
			{
				if(_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if(_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}

		public String MeasureUnit
		{
			get
			{
				if(_MeasureUnit == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _MeasureUnit.GetValue().AsString;
			}
			set
			{
				if(_MeasureUnit != null)
					_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}

		public String Description
		{
			get
			{
				if(_Description == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
			set
			{
				if(_Description != null)
					_Description.SetValue(new AttributeValue(value));
			}
		}

		/// <summary>
		/// SetLimits writes the four limits through these setters, so each result reaches its bound
		/// value only if that argument is bound.
		/// </summary>
		public Single HiHi
		{
			get
			{
				if(_HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if(_HiHi != null)
					_HiHi.SetValue(new AttributeValue(value));
			}
		}

		public Single Hi
		{
			get
			{
				if(_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
			set
			{
				if(_Hi != null)
					_Hi.SetValue(new AttributeValue(value));
			}
		}

		public Single Low
		{
			get
			{
				if(_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			set
			{
				if(_Low != null)
					_Low.SetValue(new AttributeValue(value));
			}
		}

		public Single LowLow
		{
			get
			{
				if(_LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
			set
			{
				if(_LowLow != null)
					_LowLow.SetValue(new AttributeValue(value));
			}
		}

		public Single kI
		{
			get
			{
				if(_kI == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kI.GetValue().AsSingle;
			}
			set
			{
				if(_kI != null)
					_kI.SetValue(new AttributeValue(value));
			}
		}

		public Single kU
		{
			get
			{
				if(_kU == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kU.GetValue().AsSingle;
			}
			set
			{
				if(_kU != null)
					_kU.SetValue(new AttributeValue(value));
			}
		}





		/// <summary>
		/// Shifts value by percent of itself: down when substract is true, up otherwise.
		/// percent*value is computed before the division by 100. Example: value 220 and percent 10
		/// give 220 - 22 = 198, or 220 + 22 = 242. A percent of 0 returns value unchanged, and a
		/// negative percent reverses the direction.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			if(substract)
				return value - percent * value / 100;
			else
				return value + percent * value / 100;
		}

		/// <summary>
		/// Derives all four limits from one nominal value: alarm_percent gives the outer pair
		/// HiHi/LowLow, warning_percent the inner pair Hi/Low, and each result is then scaled by
		/// coef. Example: nominal 220, warning 5, alarm 10 and coef 1 give HiHi 242, Hi 231, Low
		/// 209 and LowLow 198; coef 2 doubles each. The order HiHi &gt; Hi &gt; Low &gt; LowLow
		/// holds only when alarm_percent exceeds warning_percent and nominal times coef is
		/// positive; the inputs are not checked.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// Each assignment goes through a property setter, so a limit whose argument is unbound
			// is skipped without error while the others are still written.
			HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}






		public void _KrugScriptLoad(ScriptModule module)
		{
			// Module and Client are set first because every later lookup goes through
			// Module.ArgumentEngine.
			Module = module;
			Client = (ScriptDescriptor)module.Client;

            // If the engine is not an ArgumentEngineWithBoundValues, the cast throws and loading
            // stops before any subscription is made. A null lookup result leaves the matching
            // property on its default.
            this._Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
            this._MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
            this._Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
            this._HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
            this._Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
            this._Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
            this._LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
            this._kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
            this._kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

            // Each argument is subscribed only when flagged IsStartScript and bound; _Stop
            // re-evaluates the same flag and null check so that subscriptions and removals pair
            // up.
            if(Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
                if(this._Name != null)
                        this._Name.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
                if(this._MeasureUnit != null)
                        this._MeasureUnit.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
                if(this._Description != null)
                        this._Description.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
                if(this._HiHi != null)
                        this._HiHi.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
                if(this._Hi != null)
                        this._Hi.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
                if(this._Low != null)
                        this._Low.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
                if(this._LowLow != null)
                        this._LowLow.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
                if(this._kI != null)
                        this._kI.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
                if(this._kU != null)
                        this._kU.Advise(this);

			// Called last, after all subscriptions, so SetName runs with every bound value already
			// resolved.
			_StartUserCode();
		}

		public void _Stop()
		{
			// User code is stopped before the subscriptions are removed, reversing the load order.
			_StopUserCode();

            if(Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
                if(this._Name != null)
                        this._Name.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
                if(this._MeasureUnit != null)
                        this._MeasureUnit.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
                if(this._Description != null)
                        this._Description.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
                if(this._HiHi != null)
                        this._HiHi.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
                if(this._Hi != null)
                        this._Hi.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
                if(this._Low != null)
                        this._Low.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
                if(this._LowLow != null)
                        this._LowLow.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
                if(this._kI != null)
                        this._kI.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
                if(this._kU != null)
                        this._kU.Unadvise(this);


		}

		private void _StartUserCode()
		{
            try
            {
                // A failure in SetName is logged as a warning and does not abort the
                // _KrugScriptLoad call that got here.
                SetName();
            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

		private void _StopUserCode()
		{
                        try{
               

            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }

		}

        /// <summary>
        /// Every subscribed change lands here, but the try block is empty, so notifications cause
        /// no action.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {


            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
    }
}

/*
 * Holds nine bound arguments for a measured parameter: name, unit, description, four limit levels
 * and two factors named kI and kU. It also derives the four limits from a nominal value through
 * percentage offsets. _KrugScriptLoad stores the module and client, resolves each argument by
 * GUID, subscribes this object to those flagged IsStartScript, and then runs the start hook, which
 * calls SetName. _Stop runs the stop hook and removes the subscriptions. Change notifications
 * reach OnAttributeChanged, whose try block takes no action. Defining TRACE keeps
 * System.Diagnostics.Trace calls compiled in.
 */
#define TRACE

using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Units;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Events;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Resources;
using Krug.ObjectModel.Parameters;
using Krug.ObjectModel.Variables;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Logging;
using Krug.ObjectModel.Persistence;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Rentalia
{
    public sealed partial class _KrugScriptLoader : MarshalByRefObject
        , IValueChangedCallback, IStandartScript
    {
    	/// <summary>
    	/// Assigned by _KrugScriptLoad; _Stop reads Module, so it must only be called after
    	/// loading.
    	/// </summary>
    	private ScriptDescriptor Client;
        private ScriptModule Module;


            /// <summary>
            /// Each is null when the argument engine returns no bound value for its GUID; every
            /// property below checks for null before touching it.
            /// </summary>
            private BoundValue _Name;
            private BoundValue _MeasureUnit;
            private BoundValue _Description;
            private BoundValue _HiHi;
            private BoundValue _Hi;
            private BoundValue _Low;
            private BoundValue _LowLow;
            private BoundValue _kI;
            private BoundValue _kU;


        public string Name
        {
            get
            {
                // Reads go straight to the bound value each time, so no value is cached; when
                // unbound the getter returns the default of a fresh String-typed AttributeValue.
                return _Name == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : this._Name.GetValue().AsString;
            }
            
            set
            {
                // A write to an unbound argument is silently ignored.
                if(_Name != null)
                    this._Name.SetValue(new AttributeValue(value));
            }
        }

        public string MeasureUnit
        {
            get
            {
                return _MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : this._MeasureUnit.GetValue().AsString;
            }
            
            set
            {
                if(_MeasureUnit != null)
                    this._MeasureUnit.SetValue(new AttributeValue(value));
            }
        }

        public string Description
        {
            get
            {
                return _Description == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : this._Description.GetValue().AsString;
            }
            
            set
            {
                if(_Description != null)
                    this._Description.SetValue(new AttributeValue(value));
            }
        }

        /// <summary>
        /// All float properties follow the same rule: an unbound getter yields the Single-typed
        /// AttributeValue default, and an unbound setter does nothing.
        /// </summary>
        public float HiHi
        {
            get
            {
                return _HiHi == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : this._HiHi.GetValue().AsSingle;
            }
            
            set
            {
                if(_HiHi != null)
                    this._HiHi.SetValue(new AttributeValue(value));
            }
        }

        public float Hi
        {
            get
            {
                return _Hi == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : this._Hi.GetValue().AsSingle;
            }
            
            set
            {
                if(_Hi != null)
                    this._Hi.SetValue(new AttributeValue(value));
            }
        }

        public float Low
        {
            get
            {
                return _Low == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : this._Low.GetValue().AsSingle;
            }
            
            set
            {
                if(_Low != null)
                    this._Low.SetValue(new AttributeValue(value));
            }
        }

        public float LowLow
        {
            get
            {
                return _LowLow == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : this._LowLow.GetValue().AsSingle;
            }
            
            set
            {
                if(_LowLow != null)
                    this._LowLow.SetValue(new AttributeValue(value));
            }
        }

        public float kI
        {
            get
            {
                return _kI == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : this._kI.GetValue().AsSingle;
            }
            
            set
            {
                if(_kI != null)
                    this._kI.SetValue(new AttributeValue(value));
            }
        }

        public float kU
        {
            get
            {
                return _kU == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : this._kU.GetValue().AsSingle;
            }
            
            set
            {
                if(_kU != null)
                    this._kU.SetValue(new AttributeValue(value));
            }
        }
        
        /// <summary>
        /// The offset is percent of value, subtracted when substract is true and added otherwise;
        /// for example, value 200 with percent 10 gives 180 when subtracting and 220 when adding.
        /// The product is formed before dividing by 100, in float arithmetic.
        /// </summary>
        public float ChangeOnPercent( float value, float percent, bool substract )
        {
            if (substract)
                return value - percent * value / 100;
            else
                return value + percent * value / 100;
            
        }
        
        /// <summary>
        /// Example: nominal 100, warning 5, alarm 10 and coef 2 give HiHi 2*110=220, Hi 2*105=210,
        /// Low 2*95=190 and LowLow 2*90=180. With a negative nominal value or a negative coef the
        /// order reverses, so HiHi ends up below LowLow.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef )
        {
            // Each limit is written through its property setter, so an unbound limit is skipped
            // while the other three are still written.
            HiHi = coef*ChangeOnPercent( nominal_value, alarm_percent, false );
            Hi = coef*ChangeOnPercent( nominal_value, warning_percent, false );
            Low = coef*ChangeOnPercent( nominal_value, warning_percent, true );
            LowLow = coef*ChangeOnPercent( nominal_value, alarm_percent, true );
        }
        /// <summary>
        /// Module and Client must be set before the GUID lookups, and every field must be resolved
        /// before the Advise calls, so any callback sees all nine arguments bound.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (ScriptDescriptor)module.Client;

                _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
                _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
                _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
                _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
                _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
                _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
                _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
                _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
                _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
                // Subscribes only arguments flagged IsStartScript that resolved to a bound value;
                // every other argument can change without calling OnAttributeChanged.
                if (Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
                    _Name.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
                    _MeasureUnit.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
                    _Description.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
                    _HiHi.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
                    _Hi.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
                    _Low.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
                    _LowLow.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
                    _kI.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
                    _kU.Advise(this);

            _StartUserCode();
        }

        /// <summary>
        /// The stop hook runs first, while the subscriptions are still in place.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

                // The condition must stay identical to the one in _KrugScriptLoad. If it
                // differs, a subscription can be left behind or a missing one removed.
                if (Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
                    _Name.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
                    _MeasureUnit.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
                    _Description.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
                    _HiHi.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
                    _Hi.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
                    _Low.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
                    _LowLow.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
                    _kI.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
                    _kU.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {

            	// Because this call is inside the try block, any exception it throws is logged as
            	// a warning and _KrugScriptLoad still returns normally; it runs only after all
            	// arguments are bound and subscribed.
            	SetName();

            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
        }

        private void _StopUserCode()
        {
        	try
            {
                #pragma warning disable

            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
        }


        /// <summary>
        /// Called for every subscribed argument that changes; the try block holds no statements, so
        /// a change leads to no further action here.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
    }
}

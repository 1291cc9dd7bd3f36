/*
 * Exposes nine script arguments, three text and six real, as typed properties, and derives four
 * limits from a nominal value. Load resolves each argument by GUID into a BoundValue, subscribes
 * this object to those flagged to start the script, then runs SetName through the start hook.
 * _Stop runs the stop hook and unsubscribes under the same tests. SetLimits shifts the nominal
 * value up and down by warning and alarm percentages through ChangeOnPercent, scales the result by
 * a coefficient and writes it through the limit setters. Each property falls back to a default
 * AttributeValue when its argument is unbound and drops writes in that case.
 */
namespace Teltalin
{
	using System;
	using System.Diagnostics;
    
    // KrugTypes
    using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.Tools.Scripting;
        
	// Tools
	using Krug.Tools.TreeStuff;
	using Krug.Tools.Logging;
    
    // Object model types
    using Krug.ObjectModel.ScriptManaging;
    using Krug.ObjectModel.Attributes;
    using Krug.ObjectModel.Trees;
	
	/// <summary>
	/// Сценарий
	/// </summary>
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
        {
            /// <summary>
            /// Owner descriptor taken from module.Client at load.
            /// </summary>
            private ScriptDescriptor Client;
            /// <summary>
            /// Kept so that _Stop can ask its ArgumentEngine the same IsStartScript questions that
            /// load asked.
            /// </summary>
            private ScriptModule Module;

            /// <summary>
            /// Each BoundValue below is resolved once at load by a fixed argument GUID and may stay
            /// null. Every property checks for null before reading or writing.
            /// </summary>
            private BoundValue _Name;

            private BoundValue _MeasureUnit;

            private BoundValue _Description;

            /// <summary>
            /// The four limits written by SetLimits run from highest (HiHi) to lowest (LowLow) when
            /// the nominal value and coefficient are positive and the alarm percent is at least the
            /// warning percent.
            /// </summary>
            private BoundValue _HiHi;

            private BoundValue _Hi;

            private BoundValue _Low;

            private BoundValue _LowLow;
            
            /// <summary>
            /// Two more real arguments, exposed as kI and kU; no method here derives them.
            /// </summary>
            private BoundValue _kI;
            
            private BoundValue _kU;

            
        public string Name
        {
            get
            {
                // When unbound, the getter returns the text of a fresh String AttributeValue
                // instead of throwing.
                return (_Name == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString;
            }
            set
            {
                // The setter does nothing while the value is unbound, so callers get no sign that
                // the write was lost.
                if(_Name != null)
                    _Name.SetValue(new AttributeValue(value));
            }
        }
        
        public string MeasureUnit
        {
            get
            {
                return (_MeasureUnit == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _MeasureUnit.GetValue().AsString;
            }
            set
            {
                if(_MeasureUnit != null)
                    _MeasureUnit.SetValue(new AttributeValue(value));
            }
        }
        
        public string Description
        {
            get
            {
                return (_Description == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Description.GetValue().AsString;
            }
            set
            {
                if(_Description != null)
                    _Description.SetValue(new AttributeValue(value));
            }
        }
        
        public float HiHi
        {
            get
            {
                // Real properties fall back to a fresh Real AttributeValue read as Single.
                return (_HiHi == null) ? new AttributeValue(AttributeValue.TypeCode.Real).AsSingle : _HiHi.GetValue().AsSingle;
            }
            set
            {
                // Writes reach the bound argument only if it was resolved at load. SetLimits
                // relies on this path for all four limits.
                if(_HiHi != null)
                    _HiHi.SetValue(new AttributeValue(value));
            }
        }
        
        public float Hi
        {
            get
            {
                return (_Hi == null) ? new AttributeValue(AttributeValue.TypeCode.Real).AsSingle : _Hi.GetValue().AsSingle;
            }
            set
            {
                if(_Hi != null)
                    _Hi.SetValue(new AttributeValue(value));
            }
        }
        
        public float Low
        {
            get
            {
                return (_Low == null) ? new AttributeValue(AttributeValue.TypeCode.Real).AsSingle : _Low.GetValue().AsSingle;
            }
            set
            {
                if(_Low != null)
                    _Low.SetValue(new AttributeValue(value));
            }
        }
        
        public float LowLow
        {
            get
            {
                return (_LowLow == null) ? new AttributeValue(AttributeValue.TypeCode.Real).AsSingle : _LowLow.GetValue().AsSingle;
            }
            set
            {
                if(_LowLow != null)
                    _LowLow.SetValue(new AttributeValue(value));
            }
        }
        
        public float kI
        {
            get
            {
                return (_kI == null) ? new AttributeValue(AttributeValue.TypeCode.Real).AsSingle : _kI.GetValue().AsSingle;
            }
            set
            {
                if(_kI != null)
                    _kI.SetValue(new AttributeValue(value));
            }
        }
        
        public float kU
        {
            get
            {
                return (_kU == null) ? new AttributeValue(AttributeValue.TypeCode.Real).AsSingle : _kU.GetValue().AsSingle;
            }
            set
            {
                if(_kU != null)
                    _kU.SetValue(new AttributeValue(value));
            }
        }

            
        
        /// <summary>
        /// Moves value by percent of itself. For value 200 and percent 10 the result is 220, or 180
        /// with substract set. Because the shift is proportional, a negative value moves the
        /// opposite way, and percent 100 with substract gives 0.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            // Меняем значение value на percent%
            if(substract)
                return value - (percent * value) / 100f;
            else
                return value + (percent * value) / 100f;
        }
        
		/// <summary>
		/// Example: nominal 100, warning 5, alarm 10, coef 2 gives HiHi 2×110=220, Hi 2×105=210,
		/// Low 2×95=190 and LowLow 2×90=180.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
            // Each limit goes straight through its setter in the order HiHi, Hi, Low, LowLow. An
            // unbound limit is skipped silently while the others are still written.
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
            Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}		

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;			
			// A direct cast, so a client of another type throws before any argument is bound.
			Client = (ScriptDescriptor)module.Client;
            
            // All nine arguments are resolved before any subscription, so the advise step below
            // can test each one for null.
            _Name = Module.ArgumentEngine.GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
            _MeasureUnit = Module.ArgumentEngine.GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
            _Description = Module.ArgumentEngine.GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
            _HiHi = Module.ArgumentEngine.GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
            _Hi = Module.ArgumentEngine.GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
            _Low = Module.ArgumentEngine.GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
            _LowLow = Module.ArgumentEngine.GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
            _kI = Module.ArgumentEngine.GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
            _kU = Module.ArgumentEngine.GetBoundValue(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

            
            // Subscribe only arguments that are flagged IsStartScript and actually bound. _Stop
            // repeats this pair of tests, keeping Advise and Unadvise matched one to one.
            if(Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
                if(_Name != null) _Name.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
                if(_MeasureUnit != null) _MeasureUnit.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
                if(_Description != null) _Description.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
                if(_HiHi != null) _HiHi.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
                if(_Hi != null) _Hi.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
                if(_Low != null) _Low.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
                if(_LowLow != null) _LowLow.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
                if(_kI != null) _kI.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
                if(_kU != null) _kU.Advise(this);

			// The start hook runs only after all subscriptions are in place.
			_StartUserCode();
		}
		
		public void _Stop()
		{
			// The stop hook runs before subscriptions are released, the reverse of load.
			_StopUserCode();
            if(Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
                if(_Name != null) _Name.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
                if(_MeasureUnit != null) _MeasureUnit.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
                if(_Description != null) _Description.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
                if(_HiHi != null) _HiHi.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
                if(_Hi != null) _Hi.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
                if(_Low != null) _Low.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
                if(_LowLow != null) _LowLow.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
                if(_kI != null) _kI.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
                if(_kU != null) _kU.Unadvise(this);

		}

		private void _StartUserCode()
		{
			try
			{
		// Calls SetName. Any exception from it is caught below rather than failing the load.
		SetName();
			}
			catch(Exception e)
			{
				// Logged at Warning level with id 0, and load still returns normally.
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

        /// <summary>
        /// Событие изменения значения атрибута
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                    
            }
            catch(Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);                
            }
        } // OnAttributeChanged
        
    } // class _KrugScriptLoader
} // namespace Teltalin

/*
 * Holds a set of tag properties: name, unit, description, four limits and two factors, kI and kU.
 * It also provides helpers that derive the four limits from a nominal value and two percentages.
 * On load it binds nine arguments by GUID, subscribes to those flagged IsStartScript and runs
 * SetName once. OnAttributeChanged is empty here, so change notifications do nothing beyond being
 * received. _Stop removes the subscriptions, which requires that load already set Module.
 */
namespace Krugdac7299c5bc244d0b6ab6151494d2b6a {
    using System;
    using System.Diagnostics;
    using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.ObjectModel.Trees;
    using Krug.ObjectModel.ProjectManaging;
    using Krug.ObjectModel.ScriptManaging;
    using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.ObjectModel.Values;
    using Krug.ObjectModel.Historian.BinarySearch;
    using Krug.ObjectModel.Reports;
    using Krug.ObjectModel.Graphics.Animated;
    using Krug.ObjectModel.Value;
    using Krug.ObjectModel.Projects.Tags;


    public sealed partial class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, IStandartScript {
        /// <summary>
        /// Filled in from the module in _KrugScriptLoad. None of the code shown reads it after
        /// that.
        /// </summary>
        ScriptDescriptor Client;
        ScriptModule Module;
        /// <summary>
        /// Each binding stays null when the engine has none for its GUID. Its property then returns
        /// a value built from a bare type code, and its setter does nothing.
        /// </summary>
        BoundValue _Name;
        BoundValue _MeasureUnit;
        BoundValue _Description;
        BoundValue _HiHi;
        BoundValue _Hi;
        BoundValue _Low;
        BoundValue _LowLow;
        BoundValue _kI;
        BoundValue _kU;
        public string Name { 
            get { if (_Name == null) return new AttributeValue((AttributeValue.TypeCode)10).AsString ; else return _Name.GetValue().AsString; } 
            set { if (_Name != null) _Name.SetValue(new AttributeValue((string)value)); }
        }

        public string MeasureUnit { 
            get { if (_MeasureUnit == null) return new AttributeValue((AttributeValue.TypeCode)10).AsString ; else return _MeasureUnit.GetValue().AsString; } 
            set { if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue((string)value)); }
        }

        public string Description { 
            get { if (_Description == null) return new AttributeValue((AttributeValue.TypeCode)10).AsString ; else return _Description.GetValue().AsString; } 
            set { if (_Description != null) _Description.SetValue(new AttributeValue((string)value)); }
        }

        /// <summary>
        /// SetLimits writes through this setter. If the argument is unbound, the computed limit is
        /// lost silently.
        /// </summary>
        public float HiHi { 
            get { if (_HiHi == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _HiHi.GetValue().AsSingle; } 
            set { if (_HiHi != null) _HiHi.SetValue(new AttributeValue((float)value)); }
        }

        public float Hi { 
            get { if (_Hi == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _Hi.GetValue().AsSingle; } 
            set { if (_Hi != null) _Hi.SetValue(new AttributeValue((float)value)); }
        }

        public float Low { 
            get { if (_Low == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _Low.GetValue().AsSingle; } 
            set { if (_Low != null) _Low.SetValue(new AttributeValue((float)value)); }
        }

        public float LowLow { 
            get { if (_LowLow == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _LowLow.GetValue().AsSingle; } 
            set { if (_LowLow != null) _LowLow.SetValue(new AttributeValue((float)value)); }
        }

        /// <summary>
        /// A scale factor with getter and setter. Callers pass it to SetLimits as coef when they
        /// want limits in scaled units.
        /// </summary>
        public float kI { 
            get { if (_kI == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _kI.GetValue().AsSingle; } 
            set { if (_kI != null) _kI.SetValue(new AttributeValue((float)value)); }
        }

        public float kU { 
            get { if (_kU == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _kU.GetValue().AsSingle; } 
            set { if (_kU != null) _kU.SetValue(new AttributeValue((float)value)); }
        }

        /// <summary>
        /// Moves value by percent of itself, up or down. For value 100, percent 10 and substract
        /// true, the result is 100 - 10*100/100 = 90; with substract false it is 110. A negative
        /// percent reverses the direction, and zero returns value unchanged.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            // Multiplying before dividing keeps the whole calculation in float; it does not lose
            // the fraction the way integer division would.
            if (substract)
            return value - percent*value/100;
            return value + percent*value/100;
        }
        /// <summary>
        /// Sets all four limits symmetrically around nominal_value and then scales each by coef.
        /// Example: nominal 100, warning 5, alarm 10, coef 2 gives HiHi 2*110=220, Hi 2*105=210,
        /// Low 2*95=190 and LowLow 2*90=180. The order HiHi ≥ Hi ≥ Low ≥ LowLow holds only when
        /// nominal and coef are positive and alarm_percent ≥ warning_percent.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
        {
            // Each limit is written as soon as it is computed. An exception partway through leaves
            // the earlier limits updated and the later ones unchanged.
            HiHi = coef*ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef*ChangeOnPercent(nominal_value, warning_percent, false);
            Low = coef*ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow = coef*ChangeOnPercent(nominal_value, alarm_percent, true);
        }
        /// <summary>
        /// Module must be set before the lookups, since each one goes through
        /// Module.ArgumentEngine. The cast throws if the engine is not an
        /// ArgumentEngineWithBoundValues.
        /// </summary>
        public void _KrugScriptLoad( ScriptModule module ) {
            Module = module;
            this.Client = (ScriptDescriptor)module.Client;
            _Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("206a3f55-f462-4a67-b989-3acbc504b1d7") );
            _MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8") );
            _Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90") );
            _HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("e098f128-1945-4a95-8ce2-c22cda52af12") );
            _Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("4a4fd019-33bb-4521-a22f-2f80567c7737") );
            _Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326") );
            _LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8") );
            _kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc") );
            _kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("99347c52-5e01-48fa-971a-822420ee9c20") );

            // Only arguments that are both flagged IsStartScript and bound are subscribed. Their
            // changes arrive at the empty OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument( new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Advise(this);

            _StartUserCode();
        }

        /// <summary>
        /// Stop user code runs first, then the subscriptions are removed under the same tests used
        /// at load, so every Advise is paired with an Unadvise.
        /// </summary>
        public void _Stop() {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Unadvise(this);
        }

        private void _StartUserCode() {
            try { 
                // Runs once, after all bindings and subscriptions exist, so it can read and write
                // every property. An exception is logged as a warning and does not stop the load.
                this.SetName();
            }
            catch (Exception e) { 
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e); 
            }
        }

        private void _StopUserCode() {
            try { 
            }
            catch (Exception e) { 
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e); 
            }
        }

        /// <summary>
        /// Receives every change from a subscribed argument but takes no action. Limits change only
        /// through explicit calls to SetLimits or the setters.
        /// </summary>
        public void OnAttributeChanged (Krug.Tools.Binding.BoundValue sender) {
            try { 
            }
            catch (Exception e) { 
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e); 
            }
        }
    }

}

/*
 * Keeps AbsValue equal to the product of Value, kI and kU. On load it binds four arguments by GUID
 * and subscribes to those flagged IsStartScript. After that, each change to a subscribed argument
 * reaches OnAttributeChanged, which recomputes the product and writes it to AbsValue. _Stop
 * removes the same subscriptions and needs load to have set Module first.
 */
namespace Krugf751ae01a9564327a217381dd22b663a {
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


    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, IStandartScript {
        ScriptDescriptor Client;
        ScriptModule Module;
        /// <summary>
        /// A binding stays null when the engine has none for its GUID. Its property then returns a
        /// value built from a bare type code, and writes to it are ignored.
        /// </summary>
        BoundValue _Value;
        BoundValue _AbsValue;
        BoundValue _kI;
        BoundValue _kU;
        /// <summary>
        /// Value and kI have no setter, so the script only reads them. kU and AbsValue can be
        /// written.
        /// </summary>
        public float Value { 
            get { if (_Value == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _Value.GetValue().AsSingle; } 
        }

        public float AbsValue { 
            get { if (_AbsValue == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _AbsValue.GetValue().AsSingle; } 
            // The product is stored only when AbsValue is bound. Otherwise the result of
            // OnAttributeChanged is discarded without error.
            set { if (_AbsValue != null) _AbsValue.SetValue(new AttributeValue((float)value)); }
        }

        public float kI { 
            get { if (_kI == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _kI.GetValue().AsSingle; } 
        }

        public float kU { 
            get { if (_kU == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _kU.GetValue().AsSingle; } 
            set { if (_kU != null) _kU.SetValue(new AttributeValue((float)value)); }
        }

        /// <summary>
        /// Module must be assigned before the lookups, since each one reads Module.ArgumentEngine.
        /// The engine must be an ArgumentEngineWithBoundValues, or the cast throws.
        /// </summary>
        public void _KrugScriptLoad( ScriptModule module ) {
            Module = module;
            this.Client = (ScriptDescriptor)module.Client;
            _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("b715b04d-21bb-4212-9394-c4cea9224c78") );
            _AbsValue = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae") );
            _kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d") );
            _kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("6e1473c6-04df-4047-84ec-200b93cd10ff") );

            // Only arguments that are both flagged IsStartScript and bound trigger a recomputation
            // when they change. A change to an unsubscribed argument takes effect on the next
            // triggering change.
            if (Module.ArgumentEngine.GetArgument( new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Advise(this);

            _StartUserCode();
        }

        /// <summary>
        /// User stop code runs before unsubscribing. The tests match those at load, so each Advise
        /// has a matching Unadvise.
        /// </summary>
        public void _Stop() {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Unadvise(this);
        }

        private void _StartUserCode() {
            try { 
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

        public void OnAttributeChanged (Krug.Tools.Binding.BoundValue sender) {
            try
            {
              // All three inputs are read fresh, whichever argument raised the call. For kI 2, kU
              // 3 and Value 1.5 the result is 2*3*1.5 = 9. An unbound input contributes the value
              // built from its bare type code instead of a live reading.
              AbsValue = kI * kU * Value;
            }
            catch (Exception e) { 
                // A failed read or write is logged as a warning, and AbsValue keeps its previous
                // value.
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e); 
            }
        }
    }

}

/*
 * Keeps a device-name argument in step with a numeric argument. On load it binds three arguments
 * by GUID and subscribes to those flagged IsStartScript. From then on, any change to a subscribed
 * argument rebuilds Device_Name from the fixed text "Канал " followed by вспомогательный_1_ТЗ.
 * _Stop removes the same subscriptions that load added, and it needs _KrugScriptLoad to have run
 * first so Module is set.
 */
namespace Krugd4f10379fd3541fa9ba68182afbdaeec {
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


    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, IStandartScript {
        ScriptDescriptor Client;
        ScriptModule Module;
        /// <summary>
        /// A binding stays null when the engine has none for its GUID. Its property then reads as a
        /// value built from a bare type code, and writes to it are dropped.
        /// </summary>
        BoundValue _Device_Name;
        BoundValue _Serial_Value;
        BoundValue _вспомогательный_1_ТЗ;
        public string Device_Name { 
            get { if (_Device_Name == null) return new AttributeValue((AttributeValue.TypeCode)10).AsString ; else return _Device_Name.GetValue().AsString; } 
            set { if (_Device_Name != null) _Device_Name.SetValue(new AttributeValue((string)value)); }
        }

        /// <summary>
        /// Read-only here, with no setter. It is bound and may be subscribed, so a change to it
        /// also reaches OnAttributeChanged.
        /// </summary>
        public double Serial_Value { 
            get { if (_Serial_Value == null) return new AttributeValue((AttributeValue.TypeCode)6).AsDouble ; else return _Serial_Value.GetValue().AsDouble; } 
        }

        public double вспомогательный_1_ТЗ { 
            get { if (_вспомогательный_1_ТЗ == null) return new AttributeValue((AttributeValue.TypeCode)6).AsDouble ; else return _вспомогательный_1_ТЗ.GetValue().AsDouble; } 
            // The value is written back only when bound. An unbound argument ignores the
            // assignment with no error.
            set { if (_вспомогательный_1_ТЗ != null) _вспомогательный_1_ТЗ.SetValue(new AttributeValue((double)value)); }
        }

        /// <summary>
        /// Module has to be set before the bindings are looked up, because each lookup goes through
        /// Module.ArgumentEngine. The engine must be an ArgumentEngineWithBoundValues, or the cast
        /// throws.
        /// </summary>
        public void _KrugScriptLoad( ScriptModule module ) {
            Module = module;
            this.Client = (ScriptDescriptor)module.Client;
            _Device_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("1150dd3a-41f6-48a2-aed5-eb94d2cffb76") );
            _Serial_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("fa124588-bbbc-4086-97d4-5402bc86c58d") );
            _вспомогательный_1_ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("80ed9d3c-b0a7-4484-9f1c-3a9922976ceb") );

            // Subscription happens only when the argument is marked IsStartScript and a binding
            // exists. Arguments that fail either test never trigger OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument( new Guid("1150dd3a-41f6-48a2-aed5-eb94d2cffb76")).IsStartScript && _Device_Name != null) _Device_Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("fa124588-bbbc-4086-97d4-5402bc86c58d")).IsStartScript && _Serial_Value != null) _Serial_Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("80ed9d3c-b0a7-4484-9f1c-3a9922976ceb")).IsStartScript && _вспомогательный_1_ТЗ != null) _вспомогательный_1_ТЗ.Advise(this);

            _StartUserCode();
        }

        /// <summary>
        /// Unsubscribes under the same tests as load, so each Advise is matched by one Unadvise.
        /// </summary>
        public void _Stop() {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("1150dd3a-41f6-48a2-aed5-eb94d2cffb76")).IsStartScript && _Device_Name != null) _Device_Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("fa124588-bbbc-4086-97d4-5402bc86c58d")).IsStartScript && _Serial_Value != null) _Serial_Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("80ed9d3c-b0a7-4484-9f1c-3a9922976ceb")).IsStartScript && _вспомогательный_1_ТЗ != null) _вспомогательный_1_ТЗ.Unadvise(this);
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
              // The name is rebuilt from the current value whatever argument changed, because
              // sender is not consulted. The double is turned into text by ordinary string
              // concatenation, so 3 gives "Канал 3", and 2.5 gives "Канал 2.5" or "Канал 2,5"
              // depending on the current culture.
              Device_Name=("Канал " + вспомогательный_1_ТЗ);
            }
            catch (Exception e) { 
                // A failed read or write is logged as a warning and the previous name stays.
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e); 
            }
        }
    }

}

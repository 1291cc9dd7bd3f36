/*
 * Keeps AbsValue equal to the product kI × kU × Value, recomputing it whenever a subscribed
 * argument changes. _KrugScriptLoad looks up the four bindings by GUID and subscribes this object
 * to those flagged IsStartScript. OnAttributeChanged reads the three inputs and writes the result.
 * _Stop runs the stop hook and unsubscribes. An unbound input reads as a fresh default Single
 * AttributeValue, and a write to an unbound AbsValue is dropped.
 */
using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools;
/*ralvatix_using_section_begin*/
/*ralvatix_using_section_end*/
namespace Evvevo
{
    /// <summary>
    /// _KrugScriptLoad must run before any other member, because it sets Module, Client and the
    /// bindings.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;

        private BoundValue _Value;
        /// <summary>
        /// Value is an input only: it has no setter, and the script never writes it.
        /// </summary>
        public float Value
        {
            get { return _Value != null ? _Value.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
        }

        private BoundValue _AbsValue;
        /// <summary>
        /// This is the output of OnAttributeChanged, and it is also one of the four arguments that
        /// can be subscribed.
        /// </summary>
        public float AbsValue
        {
            get { return _AbsValue != null ? _AbsValue.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
            set { if (_AbsValue != null) _AbsValue.SetValue(new AttributeValue(value)); }
        }

        private BoundValue _kI;
        public float kI
        {
            get { return _kI != null ? _kI.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
        }

        private BoundValue _kU;
        /// <summary>
        /// kU has a setter, but the script only reads it as a factor.
        /// </summary>
        public float kU
        {
            get { return _kU != null ? _kU.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
            set { if (_kU != null) _kU.SetValue(new AttributeValue(value)); }
        }




        /*ralvatix_function_body_begin*/

        /*ralvatix_function_body_end*/


        public void _KrugScriptLoad(ScriptModule module)
        {
            // Module is stored first because every later lookup goes through
            // Module.ArgumentEngine.
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            // Each binding is found by its argument GUID; a null result makes the matching
            // property fall back to its default.
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            _AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));

            // Only IsStartScript arguments are watched, so a change to an input without that flag
            // leaves AbsValue unchanged until a watched argument changes.
            if (Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Advise(this);
            // If the argument for AbsValue is itself flagged, this object is also subscribed to
            // the value it writes.
            if (Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Advise(this);

            /*ralvatix_on_load_begin*/
            /*ralvatix_on_load_end*/

            _StartUserCode();
        }

        public void _Stop()
        {
            // The stop hook runs first, then Unadvise under the same tests as Advise.
            _StopUserCode();

            /*ralvatix_on_unload_begin*/
            /*ralvatix_on_unload_end*/

            if (Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Unadvise(this);
        }

        void _StartUserCode()
        {
            // Start-hook failures are logged as warnings, and loading still completes.
            try
            {
                /*ralvatix_on_start_user_code_begin*/
                /*ralvatix_on_start_user_code_end*/
            }
            catch(Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
                /*ralvatix_on_stop_user_code_begin*/
                /*ralvatix_on_stop_user_code_end*/
            }
            catch(Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        
        }
        #region IValueChangedCallback Members
        /// <summary>
        /// This is called for any watched argument; sender is ignored, and all inputs are read
        /// again.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            // Example: kI = 2, kU = 10 and Value = 1.5 give AbsValue = 30. A float product of
            // large inputs becomes infinity rather than throwing, and any exception is logged as a
            // warning below.
            try
            {
                /*ralvatix_on_attribute_changed_begin*/
                AbsValue = kI * kU * Value;
                /*ralvatix_on_attribute_changed_end*/
            }
            catch(Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
        #endregion //IValueChangedCallback Members
    }
}

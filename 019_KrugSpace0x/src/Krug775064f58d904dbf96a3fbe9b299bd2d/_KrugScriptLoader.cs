/*
 * Keeps AbsValue equal to the product of kI, kU and Value, and recomputes it whenever a subscribed
 * bound value changes. _KrugScriptLoad stores the module and client and resolves the four bound
 * values by argument GUID. It subscribes this object to those whose argument is marked
 * start-script. Each notification then reaches OnAttributeChanged, which writes the new product
 * through the AbsValue setter. _Stop removes the same subscriptions, and the start and stop hooks
 * run no code of their own.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Krug.Tools;
using Krug.ObjectModel;
namespace Krug775064f58d904dbf96a3fbe9b299bd2d
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// Filled in by _KrugScriptLoad; _Stop dereferences Module, so it must not run before a
        /// load.
        /// </summary>
        Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; Krug.Tools.Scripting.ScriptModule Module;
        Krug.Tools.Binding.BoundValue _Value;
        Krug.Tools.Binding.BoundValue _AbsValue;
        Krug.Tools.Binding.BoundValue _kI;
        Krug.Tools.Binding.BoundValue _kU;
        /// <summary>
        /// Each input reads 0 when its bound value was not resolved, which makes the computed
        /// product 0.
        /// </summary>
        public float Value { get { if (_Value == null) return (0f); else return _Value.GetValue().AsSingle; } }
        /// <summary>
        /// The setter writes through the bound value and is ignored when AbsValue is unbound, so
        /// the result is then dropped.
        /// </summary>
        public float AbsValue { get { if (_AbsValue == null) return (0f); else return _AbsValue.GetValue().AsSingle; } set { if (_AbsValue != null) _AbsValue.SetValue(new AttributeValue(value)); } }
        public float kI { get { if (_kI == null) return (0f); else return _kI.GetValue().AsSingle; } }
        public float kU { get { if (_kU == null) return (0f); else return _kU.GetValue().AsSingle; } }
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module; 
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
            // The properties and the Advise checks both allow for a null result from
            // GetBoundValue.
            _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            _AbsValue = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            _kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            _kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
            // Only resolved start-script arguments are subscribed; a change of any of them,
            // AbsValue included, triggers a recomputation.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Advise(this);
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Uses the same conditions as the Advise calls, so each subscription made at load is
            // removed.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Unadvise(this);
        }
        //---------------------------------------------------------------------------
        private void _StartUserCode()
        {
            // Empty: nothing is set up beyond the subscriptions, and nothing is released at stop.
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        //---------------------------------------------------------------------------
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

        /// <summary>
        /// sender is ignored: whichever value changed, the whole product is recomputed from the
        /// current values.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
                // Example: kI 2, kU 10 and Value 1.5 give AbsValue 30 in float arithmetic; any
                // exception is logged as a warning instead of reaching the caller.
                AbsValue = kI *(kU) * Value;
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}

/*
 * Keeps the 'AbsValue' attribute equal to the product of 'kI', 'kU' and 'Value'. _KrugScriptLoad
 * resolves the four bound values by GUID and subscribes this object to each one whose argument is
 * flagged IsStartScript. _Stop later removes those subscriptions under the same tests, so the
 * GUIDs in both methods must match pairwise. Every notification, whichever attribute sent it,
 * recomputes the product from the current readings and writes it through the AbsValue setter. An
 * unbound input reads as a freshly built Single AttributeValue, and an unbound AbsValue silently
 * drops the result.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;

using Krug.Tools.Logging;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;

/// <summary>
/// Factory for user's scripts
/// </summary>
namespace Zenriza
{
    /// <summary>
    /// Loader of user's script
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Script descriptor taken from the module at load; kept alongside Module but not otherwise
        /// read here.
        /// </summary>
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Bound by GUID at load; may be null when the engine has no binding, which each getter
        /// checks before reading.
        /// </summary>
        private BoundValue _Value;
        /// <summary>
        /// Attribute 'Value'.
        /// </summary>
        public System.Single Value
        {
            get
            {
                 // Unbound inputs return the content of a new Single AttributeValue, so the
                 // product is still computed rather than throwing.
                 if (_Value == null)
                      return new AttributeValue( AttributeValue.TypeCode.Single).AsSingle;
                 else return _Value.GetValue().AsSingle;
            }
        }
        
        private BoundValue _AbsValue;
        /// <summary>
        /// Attribute 'AbsValue'.
        /// </summary>
        public System.Single AbsValue
        {
            get
            {
                 if (_AbsValue == null)
                      return new AttributeValue( AttributeValue.TypeCode.Single).AsSingle;
                 else return _AbsValue.GetValue().AsSingle;
            }
            set
            { 
                 // Only a bound AbsValue receives the result; otherwise the write is lost without
                 // notice.
                 if (_AbsValue != null)
                      _AbsValue.SetValue(new AttributeValue(value));
            }
        }
        
        private BoundValue _kI;
        /// <summary>
        /// Attribute 'kI'.
        /// </summary>
        public System.Single kI
        {
            get
            {
                 if (_kI == null)
                      return new AttributeValue( AttributeValue.TypeCode.Single).AsSingle;
                 else return _kI.GetValue().AsSingle;
            }
        }
        
        private BoundValue _kU;
        /// <summary>
        /// Attribute 'kU'.
        /// </summary>
        public System.Single kU
        {
            get
            {
                 if (_kU == null)
                      return new AttributeValue( AttributeValue.TypeCode.Single).AsSingle;
                 else return _kU.GetValue().AsSingle;
            }
        }


        /// <summary>
        /// Load and initialize script
        /// </summary>
        /// <param name="module">Module</param>
        public void _KrugScriptLoad(ScriptModule  module)
        {
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
            
            // All four fields must be assigned before the Advise checks below, which test them for
            // null.
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            _AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
            
            // Only bound arguments flagged IsStartScript are subscribed; _Stop applies the same
            // test to each GUID so every Advise has one matching Unadvise.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
                _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
                _AbsValue.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
                _kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
                _kU.Advise(this);

            _StartUserCode();
        }

        /// <summary>
        /// Stop script
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            
            // These GUIDs must equal those used in _KrugScriptLoad, or subscriptions would be left
            // behind.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
                _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
                _AbsValue.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
                _kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
                _kU.Unadvise(this);
        }
        
        /// <summary>
        /// Start user defined code
        /// </summary>
        private void _StartUserCode()
        {
            try{}
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }
        
        /// <summary>
        /// Stop user defined code
        /// </summary>
        private void _StopUserCode()
        {
            try{}
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }
        

        /// <summary>
        /// Callback function
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {

                // Operands are read left to right on each notification; for example kI = 2, kU =
                // 0.5 and Value = 40 give 2 × 0.5 × 40 = 40 written to AbsValue.
                AbsValue = kI * kU * Value;

            }
            catch (Exception ex) 
            { 
                // Any failure in reading or writing is logged as a warning and AbsValue keeps its
                // previous value.
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

    }
}

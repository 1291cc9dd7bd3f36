/*
 * Keeps a derived value current: whenever a subscribed bound argument reports a change, AbsValue
 * is rewritten as kI multiplied by Value. _KrugScriptLoad looks up the three bound values by fixed
 * GUIDs and subscribes this object to each one that exists and is flagged as a start-script
 * argument. _Stop removes those subscriptions using the same test. The user-code start and stop
 * hooks contain no code, so all the work happens in OnAttributeChanged.
 */
using System;
using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krugb124aa7284e94f4395a3d770102ed795
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;
        BoundValue _Value;
        BoundValue _AbsValue;
        BoundValue _kI;
        /// <summary>
        /// Value and kI are read-only. For an unbound argument, each getter returns the value of a
        /// fresh Float-typed AttributeValue instead of failing.
        /// </summary>
        public float Value { get { if(_Value == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; else return _Value.GetValue().AsSingle; } }
        /// <summary>
        /// Assigning this property is the script's only output. If AbsValue is unbound, the
        /// assignment is dropped without notice.
        /// </summary>
        public float AbsValue { get { if(_AbsValue == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; else return _AbsValue.GetValue().AsSingle; } set { if(_AbsValue != null) _AbsValue.SetValue(new AttributeValue(value)); } }
        public float kI { get { if(_kI == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; else return _kI.GetValue().AsSingle; } }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            _AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            // A value is subscribed only when it is bound and flagged IsStartScript. An argument
            // without the flag can change without triggering a recomputation.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value!=null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue!=null) _AbsValue.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI!=null) _kI.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // The same conditions as in _KrugScriptLoad decide each Unadvise, which keeps
            // subscriptions and removals paired.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value!=null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue!=null) _AbsValue.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI!=null) _kI.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        
        #region IValueChangedCallback Members

        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                // Both inputs are read fresh on every call, and the sender is ignored. For
                // example, kI 2.5 and Value 4 write 10 to AbsValue. An exception while reading or
                // writing is logged as a warning through Log.System, and the callback returns
                // normally.
                AbsValue= kI*Value;
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        #endregion
    }
}

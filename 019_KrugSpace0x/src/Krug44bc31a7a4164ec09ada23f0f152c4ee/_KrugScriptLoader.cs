/*
 * Keeps AbsValue equal to the product kI * kU * Value. _KrugScriptLoad binds four arguments by
 * fixed ids and subscribes this object to each one flagged IsStartScript. OnAttributeChanged then
 * recomputes and writes AbsValue on every notification, and _Stop removes the same subscriptions.
 * No tree walking or alarm events are involved.
 */
using System;
using System.Reflection;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;


using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Reports;

namespace Krug44bc31a7a4164ec09ada23f0f152c4ee
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        private BoundValue _Value;
        private BoundValue _AbsValue;
        private BoundValue _kI;
        private BoundValue _kU;
        /// <summary>
        /// Input only: there is no setter, so the script never writes Value back.
        /// </summary>
        public Single Value 
        {
            get { return _Value == null ?  new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; }
        }
        /// <summary>
        /// Output of the computation. Writes go nowhere when the argument is unbound.
        /// </summary>
        public Single AbsValue 
        {
            get { return _AbsValue == null ?  new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _AbsValue.GetValue().AsSingle; }
            set { if (_AbsValue != null)  _AbsValue.SetValue(new AttributeValue(value)); }
        }
        /// <summary>
        /// An unbound kI reads as the default Single of a Single-typed AttributeValue, and that
        /// value then feeds into the product.
        /// </summary>
        public Single kI 
        {
            get { return _kI == null ?  new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _kI.GetValue().AsSingle; }
        }
        public Single kU 
        {
            get { return _kU == null ?  new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _kU.GetValue().AsSingle; }
            set { if (_kU != null)  _kU.SetValue(new AttributeValue(value)); }
        }
        
     

        /// <summary>
        /// All four bound values are resolved before any subscription, so the handler finds every
        /// factor bound once it is advised.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            _AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
            if ((Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null))  _Value.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null))  _AbsValue.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null))  _kI.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null))  _kU.Advise(this);
            _StartUserCode();
        }
        /// <summary>
        /// _StopUserCode runs before the unsubscriptions, the reverse of the order used at load.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null))  _Value.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null))  _AbsValue.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null))  _kI.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null))  _kU.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try { }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }
        private void _StopUserCode()
        {
            try { }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }
        /// <summary>
        /// Recomputes on any subscribed change, whatever the sender. For example, kI 2, kU 10 and
        /// Value 1.5 give AbsValue 30. Single arithmetic does not throw on overflow but yields
        /// infinity, so the catch sees only failures from reading or writing the bound values.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
AbsValue = kI * kU * Value;
            }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }

    }
}

/*
 * Keeps AbsValue equal to the product kI*kU*Value: each change to a subscribed bound value makes
 * OnAttributeChanged recompute the product and write it back through the AbsValue setter.
 * _KrugScriptLoad looks up the four bound values by argument Guid and subscribes this object to
 * each one whose argument is flagged IsStartScript and that is bound. _Stop runs _StopUserCode and
 * then removes the subscriptions under the same conditions. Reading an unbound value gives a fresh
 * Float32 AttributeValue's value, and a write to an unbound AbsValue is dropped.
 */
#pragma warning disable 436
using System;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.ObjectModel.Statistics;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.Tools.Math;
using Krug.Tools.Expressions;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Phrase;
using Krug.ObjectModel.Archive;
using Krug.ObjectModel.AlarmsSystemServices;
using Krug.ObjectModel.Gates;
using Krug.ObjectModel.Reports;

namespace Talririo
{
    public sealed class _KrugScriptLoader:MarshalByRefObject,IStandartScript,IValueChangedCallback
    {
        #region Приватные переменные

        private ScriptDescriptor Client;
        private ScriptModule Module;
    /// <summary>
    /// Each of these four fields is null when the engine has no bound value for its Guid; each
    /// accessor checks for that.
    /// </summary>
    private BoundValue _Value;
    private BoundValue _AbsValue;
    private BoundValue _kI;
    private BoundValue _kU;

        #endregion

        #region Доступ к атрибутам

        public System.Single Value
        {
            get
            {
                // Unbound: returns the value of a fresh Float32 AttributeValue instead of
                // throwing.
                if(_Value==null)
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                else
                    return _Value.GetValue().AsSingle;
            }
        }

        /// <summary>
        /// The only writable accessor; OnAttributeChanged stores the computed product through it.
        /// </summary>
        public System.Single AbsValue
        {
            set
            {
                // When the AbsValue argument is unbound, the computed product is discarded.
                if(_AbsValue!=null)
                    _AbsValue.SetValue(new AttributeValue(value));
            }
            get
            {
                if(_AbsValue==null)
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                else
                    return _AbsValue.GetValue().AsSingle;
            }
        }

        public System.Single kI
        {
            get
            {
                if(_kI==null)
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                else
                    return _kI.GetValue().AsSingle;
            }
        }

        public System.Single kU
        {
            get
            {
                if(_kU==null)
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                else
                    return _kU.GetValue().AsSingle;
            }
        }
        #endregion

        #region Точки входа скрипта
        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module=module;
            this.Client=module.Client as ScriptDescriptor;
            
            // All four lookups complete before any subscription, and the as-casts assume the
            // engine is an ArgumentEngineWithBoundValues.
            _Value=(Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            _AbsValue=(Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            _kI=(Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            _kU=(Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
            

            // Subscribes only when the argument is flagged IsStartScript and its bound value
            // exists; a change to any watched value, AbsValue included, calls OnAttributeChanged.
            if(this.Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value!=null)
                _Value.Advise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue!=null)
                _AbsValue.Advise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI!=null)
                _kI.Advise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU!=null)
                _kU.Advise(this);
            
            // Runs after all the subscriptions are in place.
            _StartUserCode();
        }

        public void _Stop()
        {
            // User teardown runs before the subscriptions are removed.
            _StopUserCode();
            // Repeats the load's conditions so that only subscriptions that were made are undone.
            if(this.Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value!=null)
                _Value.Unadvise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue!=null)
                _AbsValue.Unadvise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI!=null)
                _kI.Unadvise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU!=null)
                _kU.Unadvise(this);
            
        }
        #endregion

        #region Обработчики событий

        
        /// <summary>
        /// The result does not depend on sender; all three inputs are read fresh at each call.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
				// Example: kI=2, kU=10, Value=1.5 gives AbsValue=30; an unbound input takes part
				// with its getter's default value.
				AbsValue=kI*kU*Value;
            }
            catch(Exception ex)
            {
                // Any exception is logged at Warning level and not passed back to the caller of
                // the callback.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning,0,ex);
            }
        }

        #endregion

        #region Пользовательские переменные и функции





        private void _StartUserCode()
        {
            try
            {

            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning,0,ex);
            }
        }

        private void _StopUserCode()
        {
            try
            {

            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning,0,ex);
            }
        }
        #endregion
    }
}

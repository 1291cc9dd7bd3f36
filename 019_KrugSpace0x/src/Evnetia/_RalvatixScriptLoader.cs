/*
 * Whenever a subscribed bound value changes, this script writes the product of kU and Value into
 * AbsValue. _KrugScriptLoad must run first: it keeps the module and client, finds the three bound
 * values by fixed argument GUIDs and advises this object for each argument flagged IsStartScript.
 * _Stop runs the stop hook and then unsubscribes under the same conditions. Unbound values read as
 * a default float and writes to them are dropped, so partial bindings do not throw.
 */
using System;
using System.Diagnostics;
using Krug.Tools.Binding;

namespace Evnetia
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; 
        private Krug.Tools.Scripting.ScriptModule Module;

        #region Скриптовые переменные
#region Входные аналоговые сигналы
        /// <summary>
        /// Null when the argument engine has no bound value for this GUID; Value then reads as the
        /// default of a new float AttributeValue.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Value;
        public float Value
        {
            get
            {
                if (_Value == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
                else
                    return _Value.GetValue().AsSingle;
            }
        }
#endregion
#region Выходные аналоговые сигналы
        /// <summary>
        /// Target of the calculation; the setter wraps the float in a new AttributeValue and does
        /// nothing while unbound.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _AbsValue;
        public float AbsValue
        {
            get
            {
                if (_AbsValue == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
                else
                    return _AbsValue.GetValue().AsSingle;
            }
            set
            {
                if (_AbsValue != null) _AbsValue.SetValue(new Krug.Tools.AttributeValue(value));
            }


        }
#endregion
#region Данные расчетных модулей
        private Krug.Tools.Binding.BoundValue _kU;
        public float kU
        {
            get
            {
                if (_kU == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
                else
                    return _kU.GetValue().AsSingle;
            }
        }
#endregion
        #endregion
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            #region Копирование параметрических данных в скрипт
            Module = module;
            // These are direct casts: a client or argument engine of another type throws
            // InvalidCastException, and loading stops before any Advise call.
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            #region Входные аналоговые сигналы
            _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            #endregion
            #region Выходные аналоговые сигналы
            _AbsValue = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            #endregion
            #region Расчетные модули
            _kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            #endregion

            #endregion
          
            // Only arguments flagged IsStartScript and actually bound are advised; each change to
            // one of them calls OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kU != null) _kU.Advise(this);
            _StartUserCode();
        }
        /// <summary>
        /// Re-reads IsStartScript for the same GUIDs as the load, so each value advised there is
        /// unadvised here as long as that flag has not changed.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)_Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)_AbsValue.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kU != null)_kU.Unadvise(this);
        }
        /// <summary>
        /// Empty hook; the try/catch only logs a thrown exception as a system warning.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// The sender is ignored, so any advised change recomputes from the current values: kU 2.5
        /// and Value 4 write 10, and kU 2.5 and Value -4 write -10.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
                AbsValue = kU*Value;

            }
            catch (Exception ex)
            {
                // Errors from reading or writing the bound values are logged as warnings and are
                // not rethrown to the caller of the callback.
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
    }
}

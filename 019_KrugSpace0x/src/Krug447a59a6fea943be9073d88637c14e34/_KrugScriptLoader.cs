/*
 * Binds nine script arguments by fixed GUIDs to BoundValue fields: three strings and six floats.
 * Each is exposed as a typed property that reads and writes through its binding. _Stop
 * dereferences Module, so _KrugScriptLoad must run first. Load stores the module and client,
 * resolves every binding, and subscribes this object for change callbacks on arguments marked
 * IsStartScript. It then runs the start user code, which calls SetName. _Stop runs the stop user
 * code and then releases the same subscriptions. SetLimits derives the four threshold arguments
 * from a nominal value through ChangeOnPercent and stores them with the property setters.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Reports;
using Krug.Tools.Binding;
using Krug.Tools.Logging;

namespace Krug447a59a6fea943be9073d88637c14e34
{
    [Serializable]
    public sealed partial class _KrugScriptLoader
        :
        MarshalByRefObject,
        IValueChangedCallback,
        IStandartScript
    {
        /// <summary>
        /// Клиент, к которому привязан сценарий
        /// </summary>
        ScriptDescriptor Client;
        /// <summary>
        /// Модуль, в котором загружен сценарий
        /// </summary>
        private ScriptModule Module;
        /// <summary>
        /// Привязанные аргументы
        /// </summary>
        private BoundValue _Name = null;
        /// <summary>
        /// Like _Name above, these fields stay null until _KrugScriptLoad assigns them; every
        /// property and every Advise/Unadvise check treats null as an unbound argument.
        /// </summary>
        private BoundValue _MeasureUnit = null;
        private BoundValue _Description = null;
        private BoundValue _HiHi = null;
        private BoundValue _Hi = null;
        private BoundValue _Low = null;
        private BoundValue _LowLow = null;
        private BoundValue _kI = null;
        private BoundValue _kU = null;

        /// <summary>
        /// Типизированный доступ к аргументам
        /// </summary>
        public string Name
        {
            // For an unbound argument the getter converts a freshly constructed STRING
            // AttributeValue instead of dereferencing null, so callers get whatever AsString
            // yields for that empty value rather than an exception.
            get { return (_Name == null ? new AttributeValue(AttributeValue.TypeCode.STRING) : _Name.GetValue()).AsString; }
            
            set 
            { 
                 // Writes to an unbound argument are silently dropped; the same null-guarded
                 // pattern repeats in every setter of this class.
                 if (_Name != null) _Name.SetValue(new AttributeValue(value)); 
            }
        }
        

        public string MeasureUnit
        {
            get { return (_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.STRING) : _MeasureUnit.GetValue()).AsString; }
            
            set 
            { 
                 if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value)); 
            }
        }
        

        public string Description
        {
            get { return (_Description == null ? new AttributeValue(AttributeValue.TypeCode.STRING) : _Description.GetValue()).AsString; }
            
            set 
            { 
                 if (_Description != null) _Description.SetValue(new AttributeValue(value)); 
            }
        }
        

        public float HiHi
        {
            // Float arguments use the same fallback, converting a new SINGLE AttributeValue
            // through AsSingle when the binding is missing.
            get { return (_HiHi == null ? new AttributeValue(AttributeValue.TypeCode.SINGLE) : _HiHi.GetValue()).AsSingle; }
            
            set 
            { 
                 if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); 
            }
        }
        

        public float Hi
        {
            get { return (_Hi == null ? new AttributeValue(AttributeValue.TypeCode.SINGLE) : _Hi.GetValue()).AsSingle; }
            
            set 
            { 
                 if (_Hi != null) _Hi.SetValue(new AttributeValue(value)); 
            }
        }
        

        public float Low
        {
            get { return (_Low == null ? new AttributeValue(AttributeValue.TypeCode.SINGLE) : _Low.GetValue()).AsSingle; }
            
            set 
            { 
                 if (_Low != null) _Low.SetValue(new AttributeValue(value)); 
            }
        }
        

        public float LowLow
        {
            get { return (_LowLow == null ? new AttributeValue(AttributeValue.TypeCode.SINGLE) : _LowLow.GetValue()).AsSingle; }
            
            set 
            { 
                 if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value)); 
            }
        }
        

        public float kI
        {
            get { return (_kI == null ? new AttributeValue(AttributeValue.TypeCode.SINGLE) : _kI.GetValue()).AsSingle; }
            
            set 
            { 
                 if (_kI != null) _kI.SetValue(new AttributeValue(value)); 
            }
        }
        

        public float kU
        {
            get { return (_kU == null ? new AttributeValue(AttributeValue.TypeCode.SINGLE) : _kU.GetValue()).AsSingle; }
            
            set 
            { 
                 if (_kU != null) _kU.SetValue(new AttributeValue(value)); 
            }
        }

        /// <summary>
        /// Shifts value by percent of itself, subtracting when substract is true and adding
        /// otherwise; for example value 200, percent 10 gives 220, or 180 with substract true.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            if (substract)
            {
                // The percentage is taken of value itself, so for a negative value the sign flips
                // the direction: value -200, percent 10, substract false gives -200 + (-2000)/100
                // = -220.
                return value - (percent * value) / 100F;
            }
            else
                return value + (percent * value) / 100F;
        }

        /// <summary>
        /// Writes all four limits, scaling each shifted nominal by coef after the percent shift.
        /// For example, nominal 100 with warning 5, alarm 10 and coef 2 gives HiHi 220, Hi 210, Low
        /// 190 and LowLow 180.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
        {
            // HiHi ≥ Hi ≥ Low ≥ LowLow holds only when coef * nominal_value ≥ 0 and alarm_percent
            // ≥ warning_percent ≥ 0; otherwise the bands come out in a different order.
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
            Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            // Each assignment goes through a property setter, so a limit is stored only if its
            // argument is bound. Reading an unbound limit back returns the SINGLE fallback, not
            // the computed number.
            LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }
        /// <summary>
        /// Метод, выполняющийся при загрузке сценария
        /// </summary>
        /// <param name="module"></param>
        public void _KrugScriptLoad(ScriptModule module)
        {
            // Подключаем модуль
            this.Module = module;
            // Получаем клиента
            this.Client = (ScriptDescriptor)module.Client;
            // привязываем аргументы
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
            // Each argument is resolved by its own GUID; the same GUID is repeated in the Advise
            // and Unadvise checks below, and all three places must change together or
            // subscriptions stop matching their bindings.
            _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
            
            // Only arguments flagged IsStartScript that are also bound get this object registered
            // as their change callback, which is what routes their changes into
            // OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Advise(this);
            
            // пользовательский код
            _StartUserCode();
        }

        /// <summary>
        /// Метод, выполняющийся при отгрузке сценария
        /// </summary>
        public void _Stop()
        {
            // пользовательский код
            _StopUserCode();  
            
            // Удаление привязок аргументов
            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Unadvise(this);
            // This block repeats the load-time condition, so it unsubscribes exactly the arguments
            // subscribed at load as long as the IsStartScript flags are unchanged. If _Stop runs
            // before _KrugScriptLoad, Module is still null and these lines throw
            // NullReferenceException.
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Unadvise(this);
        }

        #region Доступ к пользовательскому коду ---------------------------------

        /// <summary>
        /// Пользовательский код загрузки сценария
        /// </summary>
        private void _StartUserCode()
        {
            // SetName runs inside this try, so an exception from it is logged as a warning and
            // _KrugScriptLoad still returns normally with all bindings and subscriptions in place.
            try
            {
            	SetName();
            	
            }
            catch (Exception e)
            {
                // Logs through the system trace source at Warning level with event id 0 and the
                // exception itself as the trace data.
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Пользовательский код выгрузки сценария
        /// </summary>
        private void _StopUserCode()
        {
            // The try is empty, so unload goes straight on to releasing the subscriptions.
            try
            {
                 
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion ---------------------------------------------------------------

        #region Вызов пользовательского кода по событиям -------------------------

        /// <summary>
        /// Receives changes from every argument subscribed at load; the body is empty, so in this
        /// script such changes trigger nothing.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion ---------------------------------------------------------------

    }
}

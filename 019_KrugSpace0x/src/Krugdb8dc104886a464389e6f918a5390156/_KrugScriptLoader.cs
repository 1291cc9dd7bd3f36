/*
 * Binds nine script arguments by fixed id: three strings, the Single limits HiHi, Hi, Low and
 * LowLow, and the Single arguments kI and kU. It also offers helpers that derive the four limits
 * from a nominal value by percentages. Load stores the module and descriptor, binds each argument,
 * and advises this object on start-script arguments. It then runs SetName inside a try that logs
 * failures. SetLimits writes through the limit setters, so each result lands in its bound value or
 * is dropped when that argument is unbound.
 */
using System;
using System.Linq;
using System.Diagnostics;

using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Projects;
using Krug.ObjectModel.Objects;
using Krug.ObjectModel.BoundValues;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.TriggerTagBinding;
using Krug.ObjectModel.ModelManaging;
using Krug.Tools;
using Krug.Tools.Geometry;
using Krug.Tools.Binding;
using Krug.Tools.Activation;
using Krug.Tools.FileFormat;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Threading;
using Krug.ObjectModel.History.BoundValuesHistoryReader;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Reports;


namespace Krugdb8dc104886a464389e6f918a5390156
{
    /// <summary>
    /// Специальный класс загрузки скриптов, созданных в Krug. Не удаляйте его!
    /// </summary>
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad sets it from the module.
        /// </summary>
        private ScriptDescriptor Client;    // Скрипт (описатель области видимости скрипта)
        private ScriptModule Module;		// Модуль скрипта

        #region Argument Bound Objects

        /// <summary>
        /// Each id is used both by _BindArguments to fetch the bound value and by _IsStartScript to
        /// read the argument's start-script flag, so the two lookups must agree.
        /// </summary>
        private static readonly Guid _NameArgumentId = new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7");
        private static readonly Guid _MeasureUnitArgumentId = new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8");
        private static readonly Guid _DescriptionArgumentId = new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90");
        private static readonly Guid _HiHiArgumentId = new Guid("e098f128-1945-4a95-8ce2-c22cda52af12");
        private static readonly Guid _HiArgumentId = new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737");
        private static readonly Guid _LowArgumentId = new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326");
        private static readonly Guid _LowLowArgumentId = new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8");
        private static readonly Guid _kIArgumentId = new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc");
        private static readonly Guid _kUArgumentId = new Guid("99347c52-5e01-48fa-971a-822420ee9c20");

        /// <summary>
        /// Any of these stays null when no binding comes back for its id; the accessors and
        /// Advise/Unadvise calls check for that first.
        /// </summary>
        private BoundValue _Name;	
        private BoundValue _MeasureUnit;	
        private BoundValue _Description;	
        private BoundValue _HiHi;	
        private BoundValue _Hi;	
        private BoundValue _Low;	
        private BoundValue _LowLow;	
        private BoundValue _kI;	
        private BoundValue _kU;	    
        #endregion

        #region Argument Properties

        /// <summary>
        /// With no binding the getter returns the default string of a new String AttributeValue,
        /// and the setter does nothing.
        /// </summary>
        public string Name
        {
            get { return _Name == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString; }
            set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }

        public string MeasureUnit
        {
            get { return _MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _MeasureUnit.GetValue().AsString; }
            set { if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value)); }
        }

        public string Description
        {
            get { return _Description == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Description.GetValue().AsString; }
            set { if (_Description != null) _Description.SetValue(new AttributeValue(value)); }
        }

        /// <summary>
        /// HiHi through LowLow are the values SetLimits writes; each reads the default Single when
        /// unbound, and its setter is a no-op in that case.
        /// </summary>
        public float HiHi
        {
            get { return _HiHi == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _HiHi.GetValue().AsSingle; }
            set { if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); }
        }

        public float Hi
        {
            get { return _Hi == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Hi.GetValue().AsSingle; }
            set { if (_Hi != null) _Hi.SetValue(new AttributeValue(value)); }
        }

        public float Low
        {
            get { return _Low == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Low.GetValue().AsSingle; }
            set { if (_Low != null) _Low.SetValue(new AttributeValue(value)); }
        }

        public float LowLow
        {
            get { return _LowLow == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _LowLow.GetValue().AsSingle; }
            set { if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value)); }
        }

        /// <summary>
        /// Read and written like the other Single arguments: the default Single when unbound, and
        /// writes dropped when unbound.
        /// </summary>
        public float kI
        {
            get { return _kI == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _kI.GetValue().AsSingle; }
            set { if (_kI != null) _kI.SetValue(new AttributeValue(value)); }
        }

        public float kU
        {
            get { return _kU == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _kU.GetValue().AsSingle; }
            set { if (_kU != null) _kU.SetValue(new AttributeValue(value)); }
        }

        #endregion

        #region IStandartScript

        /// <summary>
        /// Скрипт загружен
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            // Module must be set before binding reads its argument engine; Client is taken from
            // the same module.
            Module = module;    // Запоминаем модуль
            Client = (ScriptDescriptor)module.Client;   // Получаем скрипт

            // Binding precedes registration because registration skips null fields; SetName runs
            // only after both.
            _BindArguments();
            _RegisterChangingCallbacks();
            _StartUserCode();
        }

        /// <summary>
        /// Скрипт остановлен
        /// </summary>
        public void _Stop()
        {
            // The stop block runs before callbacks are removed, the reverse of the load order.
            _StopUserCode();
            _UnregisterChangingCallbacks();
        }

        #endregion

        #region Argument Binding

        private void _BindArguments()
        {
            // The cast throws InvalidCastException out of _KrugScriptLoad for any other engine
            // type, since it sits outside a try.
            ArgumentEngineWithBoundValues engine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
            _Name = engine.GetBoundValue(_NameArgumentId);
            _MeasureUnit = engine.GetBoundValue(_MeasureUnitArgumentId);
            _Description = engine.GetBoundValue(_DescriptionArgumentId);
            _HiHi = engine.GetBoundValue(_HiHiArgumentId);
            _Hi = engine.GetBoundValue(_HiArgumentId);
            _Low = engine.GetBoundValue(_LowArgumentId);
            _LowLow = engine.GetBoundValue(_LowLowArgumentId);
            _kI = engine.GetBoundValue(_kIArgumentId);
            _kU = engine.GetBoundValue(_kUArgumentId);
        }

        /// <summary>
        /// Reads the start-script flag from the argument definition; it decides which arguments get
        /// this object as callback.
        /// </summary>
        private bool _IsStartScript(Guid argumentId)
        {
            return Module.ArgumentEngine.GetArgument(argumentId).IsStartScript;
        }

        private void _RegisterChangingCallbacks()
        {
            // Each of the nine arguments is advised only when both flagged and bound.
            if (_IsStartScript(_NameArgumentId) && _Name != null) _Name.Advise(this);
            if (_IsStartScript(_MeasureUnitArgumentId) && _MeasureUnit != null) _MeasureUnit.Advise(this);
            if (_IsStartScript(_DescriptionArgumentId) && _Description != null) _Description.Advise(this);
            if (_IsStartScript(_HiHiArgumentId) && _HiHi != null) _HiHi.Advise(this);
            if (_IsStartScript(_HiArgumentId) && _Hi != null) _Hi.Advise(this);
            if (_IsStartScript(_LowArgumentId) && _Low != null) _Low.Advise(this);
            if (_IsStartScript(_LowLowArgumentId) && _LowLow != null) _LowLow.Advise(this);
            if (_IsStartScript(_kIArgumentId) && _kI != null) _kI.Advise(this);
            if (_IsStartScript(_kUArgumentId) && _kU != null) _kU.Advise(this);
        }

        private void _UnregisterChangingCallbacks()
        {
            // Uses the registration test again, so the unadvised set matches the advised one while
            // flags and bindings are unchanged.
            if (_IsStartScript(_NameArgumentId) && _Name != null) _Name.Unadvise(this);
            if (_IsStartScript(_MeasureUnitArgumentId) && _MeasureUnit != null) _MeasureUnit.Unadvise(this);
            if (_IsStartScript(_DescriptionArgumentId) && _Description != null) _Description.Unadvise(this);
            if (_IsStartScript(_HiHiArgumentId) && _HiHi != null) _HiHi.Unadvise(this);
            if (_IsStartScript(_HiArgumentId) && _Hi != null) _Hi.Unadvise(this);
            if (_IsStartScript(_LowArgumentId) && _Low != null) _Low.Unadvise(this);
            if (_IsStartScript(_LowLowArgumentId) && _LowLow != null) _LowLow.Unadvise(this);
            if (_IsStartScript(_kIArgumentId) && _kI != null) _kI.Unadvise(this);
            if (_IsStartScript(_kUArgumentId) && _kU != null) _kU.Unadvise(this);
        }

        #endregion

        #region User Code
        /// <summary>
        /// Запуск пользовательского кода
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                // Runs once per load, after callbacks are registered; any exception from it is
                // logged as a warning, and loading still completes.
                SetName();
            }
            catch (Exception exception)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }

        /// <summary>
        /// Остановка пользовательского кода
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception exception)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }

        /// <summary>
        /// На изменение значения атрибута объекта
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
            }
            catch (Exception exception)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }

        #endregion

        #region User Code

        /// <summary>
        /// Shifts value by percent of itself: value minus or plus percent times value over 100. For
        /// example, 200 with 10 gives 180 when substract is true and 220 when false. For a negative
        /// value the subtracting branch moves toward zero (-200 with 10 gives -180), and a zero
        /// value stays 0 for any percent.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            if (substract)
                return value - percent * value / 100f;
            else
                return value + percent * value / 100f;
        }

        /// <summary>
        /// Each limit is coef times the nominal shifted by a percentage: alarm_percent for HiHi and
        /// LowLow, warning_percent for Hi and Low. Nominal 220, warning 5, alarm 10 and coef 1 give
        /// about 242, 231, 209 and 198; coef 2 doubles each. HiHi ≥ Hi ≥ Low ≥ LowLow holds when
        /// coef times nominal is non-negative and alarm_percent ≥ warning_percent ≥ 0.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
        {
            // The setters are applied in the order HiHi, Hi, Low, LowLow, each writing its own
            // bound value separately; an unbound limit is skipped without error while the others
            // are still written.
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
            Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }

        #endregion
    }
}

/*
 * Keeps a tag's descriptive attributes, four alarm limits and two coefficients as bound script
 * arguments, and computes the limits from a nominal value by percentages. _KrugScriptLoad looks up
 * nine bound values by GUID, subscribes to those flagged as start-script arguments, and then runs
 * the start hook, which calls SetName. _Stop runs the stop hook and removes the same
 * subscriptions. The property setters write through to the bound values, so SetLimits updates
 * HiHi, Hi, Low and LowLow in the bound arguments themselves, and an unbound limit is silently
 * left unchanged.
 */
using System;
using System.Diagnostics;
using Krug.ScriptAPI;

using Krug;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Messages;
using Krug.Tools.Resources;
using Krug.Tools.Collections;
using Krug.Tools.Configuration;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Context;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.AlarmManaging;
using Krug.ObjectModel.AlarmServices;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Resources;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Services;
using Krug.ObjectModel.Services.Addressed;

namespace Quasaren
{
#region script class
public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
    /// <summary>
    /// Set at load from the module's client. The shown methods do not read it again.
    /// </summary>
    private ScriptDescriptor Client;
    /// <summary>
    /// Module whose argument engine supplies both the bound values and the IsStartScript flags.
    /// Load stores it and _Stop reads it.
    /// </summary>
    private ScriptModule Module;
    private BoundValue _Name;
    private BoundValue _MeasureUnit;
    private BoundValue _Description;
    private BoundValue _HiHi;
    private BoundValue _Hi;
    private BoundValue _Low;
    private BoundValue _LowLow;
    /// <summary>
    /// _kI and _kU are bound and exposed like the other floats. SetLimits does not read them and
    /// takes its coefficient as a parameter.
    /// </summary>
    private BoundValue _kI;
    private BoundValue _kU;
#region attribute presentation
public string Name
{
    get
    {
        // If the argument is not bound, this returns the string of a freshly built String-typed
        // attribute value instead of reading.
        if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        return _Name.GetValue().AsString;
    }
    set
    {
        // The value is wrapped in a new AttributeValue and written to the bound argument. If the
        // argument is not bound, the assignment has no effect.
        if (_Name != null) _Name.SetValue(new AttributeValue(value));
    }
}
public string MeasureUnit
{
    get
    {
        // Same read-through pattern as Name, applied to the measurement-unit argument.
        if (_MeasureUnit == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        return _MeasureUnit.GetValue().AsString;
    }
    set
    {
        if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value));
    }
}
public string Description
{
    get
    {
        // Same read-through pattern as Name, applied to the description argument.
        if (_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        return _Description.GetValue().AsString;
    }
    set
    {
        if (_Description != null) _Description.SetValue(new AttributeValue(value));
    }
}
/// <summary>
/// Upper alarm limit. Reads convert the bound value with AsSingle, and unbound reads return a
/// freshly built Single-typed value instead.
/// </summary>
public float HiHi
{
    get
    {
        if (_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        return _HiHi.GetValue().AsSingle;
    }
    set
    {
        // SetLimits assigns this from alarm_percent added to the nominal value.
        if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
    }
}
/// <summary>
/// Upper warning limit, which SetLimits derives from warning_percent added to the nominal value.
/// </summary>
public float Hi
{
    get
    {
        if (_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        return _Hi.GetValue().AsSingle;
    }
    set
    {
        if (_Hi != null) _Hi.SetValue(new AttributeValue(value));
    }
}
/// <summary>
/// Lower warning limit, which SetLimits derives from warning_percent subtracted from the nominal
/// value.
/// </summary>
public float Low
{
    get
    {
        if (_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        return _Low.GetValue().AsSingle;
    }
    set
    {
        if (_Low != null) _Low.SetValue(new AttributeValue(value));
    }
}
/// <summary>
/// Lower alarm limit, which SetLimits derives from alarm_percent subtracted from the nominal value.
/// </summary>
public float LowLow
{
    get
    {
        if (_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        return _LowLow.GetValue().AsSingle;
    }
    set
    {
        if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value));
    }
}
/// <summary>
/// kI and kU follow the same float read-through and write-through rules as the limits.
/// </summary>
public float kI
{
    get
    {
        if (_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        return _kI.GetValue().AsSingle;
    }
    set
    {
        if (_kI != null) _kI.SetValue(new AttributeValue(value));
    }
}
public float kU
{
    get
    {
        if (_kU == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        return _kU.GetValue().AsSingle;
    }
    set
    {
        if (_kU != null) _kU.SetValue(new AttributeValue(value));
    }
}
#endregion attribute presentation

#region user functions
/// <summary>
/// Делит в указанное количество процентов от заданного числа и в зависимости от заданного значения
/// рассчитывает - отнимает полученное значение или прибавляет
/// </summary>
/// <param name="value"> Число, над которым выполняется действие </param>
/// <param name="percent"> Процент. Обычное неотрицательное число </param>
/// <param name="substract"> Если false - прибавляет полученное значение, в противном случае отнимает  </param>
public float ChangeOnPercent(float value, float percent, bool substract)
{
    // Adds or subtracts percent of value. For example, (200, 10, true) gives 200 − 2000/100 = 180,
    // and (200, 10, false) gives 220.
    if (substract)
        return value - (value * percent) / 100;
    // A percent of 0 returns value unchanged. A negative percent reverses the direction, so (200,
    // −10, false) gives 180.
    return value + (value * percent) / 100;
}

/// <summary>
/// Автоматическая установка Уставок для Значений y_scaled в Тег-генераторе (_I,_n и т.д.)
/// Уставки вычисляются в процентах от номинального значения.
/// </summary>
/// <param name="nominal_value"> Номинальное значение </param>
/// <param name="warning_percent"> Процент Предупреждения </param>
/// <param name="alarm_percent"> Процент Аварии </param>
/// <param name="coef"> Коэффициент, описывающий факт взятие процента от чего-то </param>
public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
{
    // Example: SetLimits(100, 10, 20, 1.5) gives HiHi = 1.5·120 = 180, Hi = 1.5·110 = 165, Low =
    // 1.5·90 = 135 and LowLow = 1.5·80 = 120.
    HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
    // The order HiHi ≥ Hi ≥ Low ≥ LowLow holds when nominal_value·coef is positive and
    // alarm_percent ≥ warning_percent ≥ 0. A negative product reverses this order, for example
    // coef −1 with the numbers above gives HiHi = −120 and Hi = −110.
    Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
    // Each limit is written separately through its setter, so if one argument is unbound, the
    // other three are still updated.
    Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
    LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
}
#endregion user functions

/// <summary>
/// Module and Client must be assigned before anything else, because every later step and _Stop go
/// through Module.ArgumentEngine.
/// </summary>
public void _KrugScriptLoad(ScriptModule module)
{
    Module = module;
    Client = (ScriptDescriptor)module.Client;
    // Each bound value is resolved by its fixed argument GUID. The same GUIDs are used again for
    // the IsStartScript checks below and in _Stop.
    _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
    _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
    _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
    _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
    _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
    _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
    _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
    _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
    _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
    // An argument is subscribed only when it is flagged IsStartScript and actually bound. Any
    // other argument never triggers OnAttributeChanged.
    if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Advise(this);
    // Runs after all subscriptions are in place, so SetName runs on a fully bound object.
    this._StartUserCode();
}
public void _Stop()
{
    // The stop hook runs first, and then the unsubscribe checks repeat the load conditions so that
    // exactly the subscriptions made there are removed.
    this._StopUserCode();
    if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null) _kU.Unadvise(this);
}

#region user code
private void _StartUserCode()
{
    try
    {
        // Runs once per load. If SetName throws, the exception is logged as a warning and the load
        // still completes.
        SetName();
    }
    catch (Exception e)
    {
        Log.System.TraceData(TraceEventType.Warning, 0, e);
    }
}

private void _StopUserCode()
{
    try
    {
    }
    catch (Exception e)
    {
        Log.System.TraceData(TraceEventType.Warning, 0, e);
    }
}
/// <summary>
/// Handler for the subscriptions made at load. Any exception raised inside it is logged as a
/// warning rather than passed to the notifier.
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
#endregion user code
}
#endregion script class
}

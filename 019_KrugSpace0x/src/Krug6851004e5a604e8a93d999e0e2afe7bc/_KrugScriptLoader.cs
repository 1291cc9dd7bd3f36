/*
 * Binds 25 model values to this script through the module's argument engine, each looked up by a
 * fixed GUID: 24 strings in name/unit pairs for voltage, current, P and Q on three phases, plus
 * one double. _KrugScriptLoad fills the bindings, subscribes this instance to the values whose
 * argument carries IsStartScript, and runs the start hook. OnAttributeChanged then writes one
 * fixed set of labels and units into the 24 string values whenever any subscribed value changes.
 * _Stop runs the stop hook first and then drops the same subscriptions. Load must come before
 * stop, because _Stop reaches the engine through the Module field that load sets.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Collections;
using Krug.Tools.Conversion;
using Krug.Tools.Logging;
using Krug.Tools.Reflection;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.Context;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.HistoricalArchives;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.AccessControl;
using Krug.ObjectModel.Devices;

using Locations = CoreLogicModel.Locations;
using CoreLogicModel;

namespace Krug6851004e5a604e8a93d999e0e2afe7bc
{
  /// <summary>
  /// Скрипт загрузки уставок
  /// </summary>
  public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
  {
    /// <summary>
    /// Доступ к элементу верхнего уровня модели, с которым связан загружаемый скрипт
    /// </summary>
    private ScriptDescriptor Client;
    /// <summary>
    /// Доступ к объекту скрипта
    /// </summary>
    private ScriptModule Module;
    /// <summary>
    /// Each BoundValue field starts null and is assigned once in _KrugScriptLoad. Any of them may
    /// stay null if the engine returns no binding for its GUID, so every property and every
    /// Advise/Unadvise step checks for null before use. The 24 string fields that follow come in
    /// UserName/MeasureUnit pairs, ordered by quantity and then by phase.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _VoltagePhase1_UserName;
    private Krug.Tools.Binding.BoundValue _VoltagePhase1_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _VoltagePhase2_UserName;
    private Krug.Tools.Binding.BoundValue _VoltagePhase2_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _VoltagePhase3_UserName;
    private Krug.Tools.Binding.BoundValue _VoltagePhase3_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _CurrentPhase1_UserName;
    private Krug.Tools.Binding.BoundValue _CurrentPhase1_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _CurrentPhase2_UserName;
    private Krug.Tools.Binding.BoundValue _CurrentPhase2_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _CurrentPhase3_UserName;
    private Krug.Tools.Binding.BoundValue _CurrentPhase3_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _P_Phase1_UserName;
    private Krug.Tools.Binding.BoundValue _P_Phase1_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _P_Phase2_UserName;
    private Krug.Tools.Binding.BoundValue _P_Phase2_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _P_Phase3_UserName;
    private Krug.Tools.Binding.BoundValue _P_Phase3_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _Q_Phase1_UserName;
    private Krug.Tools.Binding.BoundValue _Q_Phase1_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _Q_Phase2_UserName;
    private Krug.Tools.Binding.BoundValue _Q_Phase2_MeasureUnit;
    private Krug.Tools.Binding.BoundValue _Q_Phase3_UserName;
    private Krug.Tools.Binding.BoundValue _Q_Phase3_MeasureUnit;
    /// <summary>
    /// Serial_Value is the only double-typed binding and the only one whose property has no setter,
    /// so the script can read it but has no path to write it. It is still subscribed at load when
    /// its flag is set, so a change to it also triggers OnAttributeChanged.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _Serial_Value;

    /// <summary>
    /// Each string property wraps its bound field. A read goes through GetValue().AsString, and a
    /// write wraps the string in a new AttributeValue and passes it to SetValue. OnAttributeChanged
    /// writes through these setters, which is how the fixed labels reach the model.
    /// </summary>
    public string VoltagePhase1_UserName
    {
      // With no binding, whether before load or because the engine returned none, the getter
      // returns AsString of a fresh String-typed AttributeValue instead of throwing.
      get
      {
        if (_VoltagePhase1_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _VoltagePhase1_UserName.GetValue().AsString;
      }
      // With no binding the assignment is dropped without error. A later read then returns the
      // type default, not the value just assigned.
      set
      {
        if (_VoltagePhase1_UserName != null)
        _VoltagePhase1_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit half of the first voltage pair, bound from the second GUID in the load sequence.
    /// OnAttributeChanged writes "В" here.
    /// </summary>
    public string VoltagePhase1_MeasureUnit
    {
      get
      {
        if (_VoltagePhase1_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _VoltagePhase1_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_VoltagePhase1_MeasureUnit != null)
        _VoltagePhase1_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Name of the second voltage phase, bound from the third GUID. It follows the same pattern: a
    /// default on read and a silent no-op on write when unbound.
    /// </summary>
    public string VoltagePhase2_UserName
    {
      get
      {
        if (_VoltagePhase2_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _VoltagePhase2_UserName.GetValue().AsString;
      }
      set
      {
        if (_VoltagePhase2_UserName != null)
        _VoltagePhase2_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of the second voltage phase, bound from the fourth GUID. It receives the same unit
    /// string as the other two voltage phases.
    /// </summary>
    public string VoltagePhase2_MeasureUnit
    {
      get
      {
        if (_VoltagePhase2_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _VoltagePhase2_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_VoltagePhase2_MeasureUnit != null)
        _VoltagePhase2_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Name of the third voltage phase, bound from the fifth GUID. OnAttributeChanged writes "U3"
    /// here.
    /// </summary>
    public string VoltagePhase3_UserName
    {
      get
      {
        if (_VoltagePhase3_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _VoltagePhase3_UserName.GetValue().AsString;
      }
      set
      {
        if (_VoltagePhase3_UserName != null)
        _VoltagePhase3_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of the third voltage phase, bound from the sixth GUID. This closes the voltage group of
    /// six bindings.
    /// </summary>
    public string VoltagePhase3_MeasureUnit
    {
      get
      {
        if (_VoltagePhase3_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _VoltagePhase3_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_VoltagePhase3_MeasureUnit != null)
        _VoltagePhase3_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Opens the current group, with the same name/unit layout as the voltage group. It is bound
    /// from the seventh GUID and receives "I1".
    /// </summary>
    public string CurrentPhase1_UserName
    {
      get
      {
        if (_CurrentPhase1_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _CurrentPhase1_UserName.GetValue().AsString;
      }
      set
      {
        if (_CurrentPhase1_UserName != null)
        _CurrentPhase1_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of the first current phase, bound from the eighth GUID. All three current units receive
    /// the same string.
    /// </summary>
    public string CurrentPhase1_MeasureUnit
    {
      get
      {
        if (_CurrentPhase1_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _CurrentPhase1_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_CurrentPhase1_MeasureUnit != null)
        _CurrentPhase1_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Name of the second current phase, bound from the ninth GUID. If this binding is null, only
    /// this one label is skipped while the others are still written.
    /// </summary>
    public string CurrentPhase2_UserName
    {
      get
      {
        if (_CurrentPhase2_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _CurrentPhase2_UserName.GetValue().AsString;
      }
      set
      {
        if (_CurrentPhase2_UserName != null)
        _CurrentPhase2_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of the second current phase, bound from the tenth GUID.
    /// </summary>
    public string CurrentPhase2_MeasureUnit
    {
      get
      {
        if (_CurrentPhase2_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _CurrentPhase2_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_CurrentPhase2_MeasureUnit != null)
        _CurrentPhase2_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Name of the third current phase, bound from the eleventh GUID. OnAttributeChanged writes
    /// "I3" here.
    /// </summary>
    public string CurrentPhase3_UserName
    {
      get
      {
        if (_CurrentPhase3_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _CurrentPhase3_UserName.GetValue().AsString;
      }
      set
      {
        if (_CurrentPhase3_UserName != null)
        _CurrentPhase3_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of the third current phase, bound from the twelfth GUID. This closes the current group.
    /// </summary>
    public string CurrentPhase3_MeasureUnit
    {
      get
      {
        if (_CurrentPhase3_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _CurrentPhase3_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_CurrentPhase3_MeasureUnit != null)
        _CurrentPhase3_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Opens the P group, bound from the thirteenth GUID. It receives "P1", and its unit partner
    /// receives "кВт".
    /// </summary>
    public string P_Phase1_UserName
    {
      get
      {
        if (_P_Phase1_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _P_Phase1_UserName.GetValue().AsString;
      }
      set
      {
        if (_P_Phase1_UserName != null)
        _P_Phase1_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of P on the first phase, bound from the fourteenth GUID.
    /// </summary>
    public string P_Phase1_MeasureUnit
    {
      get
      {
        if (_P_Phase1_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _P_Phase1_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_P_Phase1_MeasureUnit != null)
        _P_Phase1_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Name of P on the second phase, bound from the fifteenth GUID.
    /// </summary>
    public string P_Phase2_UserName
    {
      get
      {
        if (_P_Phase2_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _P_Phase2_UserName.GetValue().AsString;
      }
      set
      {
        if (_P_Phase2_UserName != null)
        _P_Phase2_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of P on the second phase, bound from the sixteenth GUID. It gets the same unit string
    /// as the other P phases.
    /// </summary>
    public string P_Phase2_MeasureUnit
    {
      get
      {
        if (_P_Phase2_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _P_Phase2_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_P_Phase2_MeasureUnit != null)
        _P_Phase2_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Name of P on the third phase, bound from the seventeenth GUID.
    /// </summary>
    public string P_Phase3_UserName
    {
      get
      {
        if (_P_Phase3_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _P_Phase3_UserName.GetValue().AsString;
      }
      set
      {
        if (_P_Phase3_UserName != null)
        _P_Phase3_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of P on the third phase, bound from the eighteenth GUID. This closes the P group.
    /// </summary>
    public string P_Phase3_MeasureUnit
    {
      get
      {
        if (_P_Phase3_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _P_Phase3_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_P_Phase3_MeasureUnit != null)
        _P_Phase3_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Opens the Q group, bound from the nineteenth GUID. It receives "Q1", and its unit partner
    /// receives "кВАр".
    /// </summary>
    public string Q_Phase1_UserName
    {
      get
      {
        if (_Q_Phase1_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _Q_Phase1_UserName.GetValue().AsString;
      }
      set
      {
        if (_Q_Phase1_UserName != null)
        _Q_Phase1_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of Q on the first phase, bound from the twentieth GUID.
    /// </summary>
    public string Q_Phase1_MeasureUnit
    {
      get
      {
        if (_Q_Phase1_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _Q_Phase1_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_Q_Phase1_MeasureUnit != null)
        _Q_Phase1_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Name of Q on the second phase, bound from the twenty-first GUID.
    /// </summary>
    public string Q_Phase2_UserName
    {
      get
      {
        if (_Q_Phase2_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _Q_Phase2_UserName.GetValue().AsString;
      }
      set
      {
        if (_Q_Phase2_UserName != null)
        _Q_Phase2_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of Q on the second phase, bound from the twenty-second GUID.
    /// </summary>
    public string Q_Phase2_MeasureUnit
    {
      get
      {
        if (_Q_Phase2_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _Q_Phase2_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_Q_Phase2_MeasureUnit != null)
        _Q_Phase2_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Name of Q on the third phase, bound from the twenty-third GUID.
    /// </summary>
    public string Q_Phase3_UserName
    {
      get
      {
        if (_Q_Phase3_UserName == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _Q_Phase3_UserName.GetValue().AsString;
      }
      set
      {
        if (_Q_Phase3_UserName != null)
        _Q_Phase3_UserName.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Unit of Q on the third phase, bound from the twenty-fourth GUID. It is the last value
    /// written by OnAttributeChanged.
    /// </summary>
    public string Q_Phase3_MeasureUnit
    {
      get
      {
        if (_Q_Phase3_MeasureUnit == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else
        return _Q_Phase3_MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_Q_Phase3_MeasureUnit != null)
        _Q_Phase3_MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// Read-only view of the double binding, which is the twenty-fifth and last GUID looked up at
    /// load.
    /// </summary>
    public double Serial_Value
    {
      get
      {
        // Without a binding this returns the default of a Double-typed AttributeValue, so a reader
        // can't tell a missing binding from a bound value equal to that default.
        if (_Serial_Value == null)
        return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble; else
        return _Serial_Value.GetValue().AsDouble;
      }
    }

    /// <summary>
    /// Метод обрабатывает загрузку скрипта, подписывает на получение сообщений об изменении связанных аргументов скрипта
    /// </summary>
    public void _KrugScriptLoad(ScriptModule module)
    {
      // Module is stored first because every later lookup, and all of _Stop, reach the argument
      // engine through it. The cast on the next line throws InvalidCastException if module.Client
      // is not a ScriptDescriptor, before any binding is made.
      Module = module;
      Client = (ScriptDescriptor)module.Client;
      // Each lookup casts ArgumentEngine to ArgumentEngineWithBoundValues and fetches the
      // BoundValue for a fixed GUID. The same GUID appears again in the IsStartScript check below
      // and in _Stop, so changing one means changing all three places. All 25 lookups finish
      // before any Advise, so a callback arriving mid-subscription finds every field already
      // assigned.
      _VoltagePhase1_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e28a2829-61af-4426-a7c6-598c563b2cf8"));
      _VoltagePhase1_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1c09146f-4825-41c9-ac00-ba014a695f53"));
      _VoltagePhase2_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("32f586c1-410e-4632-bcaa-40d9466423f1"));
      _VoltagePhase2_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1926d5ae-6847-470b-b8dd-cfb51b89c180"));
      _VoltagePhase3_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fb6d4a23-e3ed-4cc0-a531-fa34f266bdfd"));
      _VoltagePhase3_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fe213b59-b477-4b1c-885c-1bba8a6a50d2"));
      _CurrentPhase1_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("be449180-3479-4c87-bd5c-6287f9b3dfac"));
      _CurrentPhase1_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ad4a7d3e-a09b-44d7-a61c-2657425d99e3"));
      _CurrentPhase2_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4b192ce4-67da-4a65-b517-0f0550921385"));
      _CurrentPhase2_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("26ef02f9-ea91-4d93-925d-f32104537109"));
      _CurrentPhase3_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8be6d40c-1772-4aaf-9a3b-2a8712e8517f"));
      _CurrentPhase3_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("53d66e15-7afd-4f55-8aac-8402ccdde10c"));
      _P_Phase1_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ec213715-a21a-444d-9cde-80607f519cb5"));
      _P_Phase1_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("22b66a44-fdd5-43a3-a42a-b4e435638a96"));
      _P_Phase2_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e239396a-0b3b-4c41-89a2-15826e249f15"));
      _P_Phase2_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6bb61668-a427-45c8-8843-248bff6f7cf3"));
      _P_Phase3_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1fda3207-d99e-41f3-8853-d2a6b0172de3"));
      _P_Phase3_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("46e79f90-0ddc-40d2-bcda-e7bb7a0d5108"));
      _Q_Phase1_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("80ddd89c-01e9-409e-a205-c249fb9643cc"));
      _Q_Phase1_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4bf419cf-2d0d-492a-8cba-5fdf6062926f"));
      _Q_Phase2_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ea543ca0-60e6-493a-ad39-1c868896ece8"));
      _Q_Phase2_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ebf1271-939b-48f2-8b67-c9a89c6a17e2"));
      _Q_Phase3_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("f74ad947-8e7a-4c19-b128-dddd56c54c60"));
      _Q_Phase3_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6de38182-0ce4-4a50-a2a4-1ce491f56620"));
      // Last lookup. It fetches the double binding that backs the read-only Serial_Value.
      _Serial_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a3122e79-5b29-43ab-8b4c-8d14f9325521"));

      // A value is subscribed only when its argument's IsStartScript flag is set and a binding
      // exists. Because && checks the flag first, GetArgument is called for every GUID even when
      // the binding is null. For values without the flag, this instance isn't registered for
      // changes, though the properties still read and write them.
      if (Module.ArgumentEngine.GetArgument(new Guid("e28a2829-61af-4426-a7c6-598c563b2cf8")).IsStartScript
      && _VoltagePhase1_UserName != null)
        _VoltagePhase1_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("1c09146f-4825-41c9-ac00-ba014a695f53")).IsStartScript
      && _VoltagePhase1_MeasureUnit != null)
        _VoltagePhase1_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("32f586c1-410e-4632-bcaa-40d9466423f1")).IsStartScript
      && _VoltagePhase2_UserName != null)
        _VoltagePhase2_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("1926d5ae-6847-470b-b8dd-cfb51b89c180")).IsStartScript
      && _VoltagePhase2_MeasureUnit != null)
        _VoltagePhase2_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("fb6d4a23-e3ed-4cc0-a531-fa34f266bdfd")).IsStartScript
      && _VoltagePhase3_UserName != null)
        _VoltagePhase3_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("fe213b59-b477-4b1c-885c-1bba8a6a50d2")).IsStartScript
      && _VoltagePhase3_MeasureUnit != null)
        _VoltagePhase3_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("be449180-3479-4c87-bd5c-6287f9b3dfac")).IsStartScript
      && _CurrentPhase1_UserName != null)
        _CurrentPhase1_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("ad4a7d3e-a09b-44d7-a61c-2657425d99e3")).IsStartScript
      && _CurrentPhase1_MeasureUnit != null)
        _CurrentPhase1_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("4b192ce4-67da-4a65-b517-0f0550921385")).IsStartScript
      && _CurrentPhase2_UserName != null)
        _CurrentPhase2_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("26ef02f9-ea91-4d93-925d-f32104537109")).IsStartScript
      && _CurrentPhase2_MeasureUnit != null)
        _CurrentPhase2_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("8be6d40c-1772-4aaf-9a3b-2a8712e8517f")).IsStartScript
      && _CurrentPhase3_UserName != null)
        _CurrentPhase3_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("53d66e15-7afd-4f55-8aac-8402ccdde10c")).IsStartScript
      && _CurrentPhase3_MeasureUnit != null)
        _CurrentPhase3_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("ec213715-a21a-444d-9cde-80607f519cb5")).IsStartScript
      && _P_Phase1_UserName != null)
        _P_Phase1_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("22b66a44-fdd5-43a3-a42a-b4e435638a96")).IsStartScript
      && _P_Phase1_MeasureUnit != null)
        _P_Phase1_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("e239396a-0b3b-4c41-89a2-15826e249f15")).IsStartScript
      && _P_Phase2_UserName != null)
        _P_Phase2_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("6bb61668-a427-45c8-8843-248bff6f7cf3")).IsStartScript
      && _P_Phase2_MeasureUnit != null)
        _P_Phase2_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("1fda3207-d99e-41f3-8853-d2a6b0172de3")).IsStartScript
      && _P_Phase3_UserName != null)
        _P_Phase3_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("46e79f90-0ddc-40d2-bcda-e7bb7a0d5108")).IsStartScript
      && _P_Phase3_MeasureUnit != null)
        _P_Phase3_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("80ddd89c-01e9-409e-a205-c249fb9643cc")).IsStartScript
      && _Q_Phase1_UserName != null)
        _Q_Phase1_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("4bf419cf-2d0d-492a-8cba-5fdf6062926f")).IsStartScript
      && _Q_Phase1_MeasureUnit != null)
        _Q_Phase1_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("ea543ca0-60e6-493a-ad39-1c868896ece8")).IsStartScript
      && _Q_Phase2_UserName != null)
        _Q_Phase2_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("1ebf1271-939b-48f2-8b67-c9a89c6a17e2")).IsStartScript
      && _Q_Phase2_MeasureUnit != null)
        _Q_Phase2_MeasureUnit.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("f74ad947-8e7a-4c19-b128-dddd56c54c60")).IsStartScript
      && _Q_Phase3_UserName != null)
        _Q_Phase3_UserName.Advise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("6de38182-0ce4-4a50-a2a4-1ce491f56620")).IsStartScript
      && _Q_Phase3_MeasureUnit != null)
        _Q_Phase3_MeasureUnit.Advise(this);
      // If subscribed, a change in this double value also triggers rewriting all 24 string labels,
      // even though the handler never reads it.
      if (Module.ArgumentEngine.GetArgument(new Guid("a3122e79-5b29-43ab-8b4c-8d14f9325521")).IsStartScript
      && _Serial_Value != null)
        _Serial_Value.Advise(this);
      // The start hook runs last, after every binding and subscription is in place. Exceptions
      // inside it are caught there, so they don't abort the load.
      _StartUserCode();
    }

    /// <summary>
    /// Метод обрабатывает остановку скрипта, отписывается от получения сообщений об изменении связанных аргументов скрипта
    /// </summary>    
    public void _Stop()
    {
      // The stop hook runs before any Unadvise, so stop-time user code still runs with
      // subscriptions active. Calling _Stop without a prior _KrugScriptLoad leaves Module null and
      // throws NullReferenceException on the next line.
      _StopUserCode();
      // Unadvise uses the same two-part condition as Advise, so a value is released only if it was
      // subscribed, provided its IsStartScript flag hasn't changed since load. Fields aren't reset
      // to null, so the properties keep working through the bindings after stop.
      if (Module.ArgumentEngine.GetArgument(new Guid("e28a2829-61af-4426-a7c6-598c563b2cf8")).IsStartScript
      && _VoltagePhase1_UserName != null)
        _VoltagePhase1_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("1c09146f-4825-41c9-ac00-ba014a695f53")).IsStartScript
      && _VoltagePhase1_MeasureUnit != null)
        _VoltagePhase1_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("32f586c1-410e-4632-bcaa-40d9466423f1")).IsStartScript
      && _VoltagePhase2_UserName != null)
        _VoltagePhase2_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("1926d5ae-6847-470b-b8dd-cfb51b89c180")).IsStartScript
      && _VoltagePhase2_MeasureUnit != null)
        _VoltagePhase2_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("fb6d4a23-e3ed-4cc0-a531-fa34f266bdfd")).IsStartScript
      && _VoltagePhase3_UserName != null)
        _VoltagePhase3_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("fe213b59-b477-4b1c-885c-1bba8a6a50d2")).IsStartScript
      && _VoltagePhase3_MeasureUnit != null)
        _VoltagePhase3_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("be449180-3479-4c87-bd5c-6287f9b3dfac")).IsStartScript
      && _CurrentPhase1_UserName != null)
        _CurrentPhase1_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("ad4a7d3e-a09b-44d7-a61c-2657425d99e3")).IsStartScript
      && _CurrentPhase1_MeasureUnit != null)
        _CurrentPhase1_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("4b192ce4-67da-4a65-b517-0f0550921385")).IsStartScript
      && _CurrentPhase2_UserName != null)
        _CurrentPhase2_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("26ef02f9-ea91-4d93-925d-f32104537109")).IsStartScript
      && _CurrentPhase2_MeasureUnit != null)
        _CurrentPhase2_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("8be6d40c-1772-4aaf-9a3b-2a8712e8517f")).IsStartScript
      && _CurrentPhase3_UserName != null)
        _CurrentPhase3_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("53d66e15-7afd-4f55-8aac-8402ccdde10c")).IsStartScript
      && _CurrentPhase3_MeasureUnit != null)
        _CurrentPhase3_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("ec213715-a21a-444d-9cde-80607f519cb5")).IsStartScript
      && _P_Phase1_UserName != null)
        _P_Phase1_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("22b66a44-fdd5-43a3-a42a-b4e435638a96")).IsStartScript
      && _P_Phase1_MeasureUnit != null)
        _P_Phase1_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("e239396a-0b3b-4c41-89a2-15826e249f15")).IsStartScript
      && _P_Phase2_UserName != null)
        _P_Phase2_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("6bb61668-a427-45c8-8843-248bff6f7cf3")).IsStartScript
      && _P_Phase2_MeasureUnit != null)
        _P_Phase2_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("1fda3207-d99e-41f3-8853-d2a6b0172de3")).IsStartScript
      && _P_Phase3_UserName != null)
        _P_Phase3_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("46e79f90-0ddc-40d2-bcda-e7bb7a0d5108")).IsStartScript
      && _P_Phase3_MeasureUnit != null)
        _P_Phase3_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("80ddd89c-01e9-409e-a205-c249fb9643cc")).IsStartScript
      && _Q_Phase1_UserName != null)
        _Q_Phase1_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("4bf419cf-2d0d-492a-8cba-5fdf6062926f")).IsStartScript
      && _Q_Phase1_MeasureUnit != null)
        _Q_Phase1_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("ea543ca0-60e6-493a-ad39-1c868896ece8")).IsStartScript
      && _Q_Phase2_UserName != null)
        _Q_Phase2_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("1ebf1271-939b-48f2-8b67-c9a89c6a17e2")).IsStartScript
      && _Q_Phase2_MeasureUnit != null)
        _Q_Phase2_MeasureUnit.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("f74ad947-8e7a-4c19-b128-dddd56c54c60")).IsStartScript
      && _Q_Phase3_UserName != null)
        _Q_Phase3_UserName.Unadvise(this);
      if (Module.ArgumentEngine.GetArgument(new Guid("6de38182-0ce4-4a50-a2a4-1ce491f56620")).IsStartScript
      && _Q_Phase3_MeasureUnit != null)
        _Q_Phase3_MeasureUnit.Unadvise(this);
      // Last release, mirroring the final Advise in _KrugScriptLoad.
      if (Module.ArgumentEngine.GetArgument(new Guid("a3122e79-5b29-43ab-8b4c-8d14f9325521")).IsStartScript
      && _Serial_Value != null)
        _Serial_Value.Unadvise(this);
    }

    /// <summary>
    /// The try block holds no statements, so any code put there runs once per load after all
    /// subscriptions are made.
    /// </summary>
    void _StartUserCode()
    {
      try
      {

      }
      catch (Exception e)
      {
        // Logs the exception at Warning level with event id 0 and swallows it, so the load call
        // returns normally to the host.
        Log.System.TraceData(TraceEventType.Warning, 0, e);
      }
    }

    /// <summary>
    /// Same shape as the start hook, but called first from _Stop. A failure here is logged and
    /// swallowed, so the unsubscription steps after it still run.
    /// </summary>
    void _StopUserCode()
    {
      try
      {

      }
      catch (Exception e)
      {
        // The warning is logged and execution returns to _Stop, which proceeds to Unadvise.
        Log.System.TraceData(TraceEventType.Warning, 0, e);
      }
    }

    /// <summary>
    /// Обработчик событий изменения связанных атрибутов элементов модели
    /// </summary>
    /// <param name="sender">Изменяемый связанный параметр</param>                
    public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
    {
      // The handler ignores sender: whichever value changed, it writes the same 24 constants, so
      // repeated calls leave the same result. If a setter throws, the remaining assignments are
      // skipped and only a warning is logged. For example, a failure at CurrentPhase1_UserName
      // leaves the current, P and Q labels after it unwritten for that call.
      try
      {
        // The writes go through the property setters, so an unbound field turns its assignment
        // into a no-op rather than an error.
        VoltagePhase1_UserName = "U1";
        VoltagePhase1_MeasureUnit = "В";
        VoltagePhase2_UserName = "U2";
        VoltagePhase2_MeasureUnit = "В";
        VoltagePhase3_UserName = "U3";
        VoltagePhase3_MeasureUnit = "В";
        // Current phases get the names I1 to I3, with the same unit for each.
        CurrentPhase1_UserName = "I1";
        CurrentPhase1_MeasureUnit = "А";
        CurrentPhase2_UserName = "I2";
        CurrentPhase2_MeasureUnit = "А";
        CurrentPhase3_UserName = "I3";
        CurrentPhase3_MeasureUnit = "А";
        // P phases get the names P1 to P3, with the same unit for each.
        P_Phase1_UserName = "P1";
        P_Phase1_MeasureUnit = "кВт";
        P_Phase2_UserName = "P2";
        P_Phase2_MeasureUnit = "кВт";
        P_Phase3_UserName = "P3";
        P_Phase3_MeasureUnit = "кВт";
        // Q phases get the names Q1 to Q3, with the same unit for each.
        Q_Phase1_UserName = "Q1";
        Q_Phase1_MeasureUnit = "кВАр";
        Q_Phase2_UserName = "Q2";
        Q_Phase2_MeasureUnit = "кВАр";
        Q_Phase3_UserName = "Q3";
        Q_Phase3_MeasureUnit = "кВАр";

      }
      catch (Exception e)
      {
        // Any exception from a SetValue call ends up here and is logged as a warning, so the
        // change notification never propagates an error back to its caller.
        Log.System.TraceData(TraceEventType.Warning, 0, e);
      }
    }
  }
}

/*
 * Keeps AbsValue equal to the product of kI, kU and Value for one script module. _KrugScriptLoad
 * stores the module and client descriptor, resolves the four bound values by GUID, and subscribes
 * this object to each one whose argument is flagged IsStartScript. _Stop runs the stop hook and
 * removes the same subscriptions. Each change notification reaches OnAttributeChanged, which
 * recomputes the product and writes it through the AbsValue setter.
 */
using System;
using System.Resources;

namespace Krugad474388e58041a084be4bc014480520
{
  public sealed class _KrugScriptLoader : MarshalByRefObject, global::Krug.Tools.Binding.IValueChangedCallback, global::Krug.Tools.Scripting.IStandartScript
  {
    #region forwarding

    #endregion

    private global::Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    private global::Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Bound input value; null when the argument engine has no binding for its GUID.
    /// </summary>
    private global::Krug.Tools.Binding.BoundValue _Value;
    private global::Krug.Tools.Binding.BoundValue _AbsValue;
    private global::Krug.Tools.Binding.BoundValue _kI;
    private global::Krug.Tools.Binding.BoundValue _kU;
    /// <summary>
    /// Read-only input; a missing bound value yields the default of a fresh Single AttributeValue
    /// rather than an exception.
    /// </summary>
    public float Value { get { if (_Value == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; } else { return _Value.GetValue().AsSingle; } }}
    /// <summary>
    /// The setter writes only when the bound value exists; otherwise the computed result is
    /// dropped.
    /// </summary>
    public float AbsValue { get { if (_AbsValue == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; } else { return _AbsValue.GetValue().AsSingle; } } set { if (_AbsValue != null) _AbsValue.SetValue(new global::Krug.Tools.AttributeValue(value)); }}
    public float kI { get { if (_kI == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; } else { return _kI.GetValue().AsSingle; } }}
    public float kU { get { if (_kU == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; } else { return _kU.GetValue().AsSingle; } } set { if (_kU != null) _kU.SetValue(new global::Krug.Tools.AttributeValue(value)); }}
    public void _KrugScriptLoad(global::Krug.Tools.Scripting.ScriptModule module)
    {
      this.Module = module;
      this.Client = (global::Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
      this._Value = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{b715b04d-21bb-4212-9394-c4cea9224c78}"));
      this._AbsValue = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{8632e134-c37b-45c5-b2fc-349ddc54f5ae}"));
      this._kI = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{d350de04-39ac-43b3-8de3-5ee73b1af64d}"));
      this._kU = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{6e1473c6-04df-4047-84ec-200b93cd10ff}"));

     // Each input or output is subscribed only if its argument is flagged IsStartScript and the
     // bound value is non-null; _Stop mirrors these tests.
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{b715b04d-21bb-4212-9394-c4cea9224c78}")).IsStartScript && _Value != null) _Value.Advise(this);
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{8632e134-c37b-45c5-b2fc-349ddc54f5ae}")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{d350de04-39ac-43b3-8de3-5ee73b1af64d}")).IsStartScript && _kI != null) _kI.Advise(this);
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{6e1473c6-04df-4047-84ec-200b93cd10ff}")).IsStartScript && _kU != null) _kU.Advise(this);

      this._StartUserCode();
    }

    public void _Stop()
    {
      // User stop code runs before the subscriptions are removed.
      this._StopUserCode();
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{b715b04d-21bb-4212-9394-c4cea9224c78}")).IsStartScript && _Value != null) _Value.Unadvise(this);
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{8632e134-c37b-45c5-b2fc-349ddc54f5ae}")).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{d350de04-39ac-43b3-8de3-5ee73b1af64d}")).IsStartScript && _kI != null) _kI.Unadvise(this);
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{6e1473c6-04df-4047-84ec-200b93cd10ff}")).IsStartScript && _kU != null) _kU.Unadvise(this);
    }

    //Скрипты пользователя из проекта

    private void _StartUserCode()
    {
      try
      {
      }
      catch (System.Exception ex)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
      }
    }

    private void _StopUserCode()
    {
      try
      {
      }
      catch (System.Exception ex)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
      }
    }

    public void OnAttributeChanged(global::Krug.Tools.Binding.BoundValue sender)
    {
      try
      {
        // Recomputed from current values on every notification, whatever the sender. For example,
        // kI 2, kU 10 and Value 1.5 give AbsValue 30, using single-precision float arithmetic.
        this.AbsValue = this.kI * this.kU * this.Value;
      }
      catch (System.Exception ex)
      {
        // Exceptions from reading inputs or writing AbsValue are logged as warnings through
        // Log.System and not rethrown.
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
      }
    }

  }
}

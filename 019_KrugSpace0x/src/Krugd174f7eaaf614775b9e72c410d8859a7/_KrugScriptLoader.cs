/*
 * Script that keeps AbsValue equal to the product kI * kU * Value. _KrugScriptLoad resolves the
 * four bound values from the module's argument engine by fixed GUIDs and subscribes this object to
 * each one flagged IsStartScript; _Stop removes those subscriptions. Every notification, from
 * whichever advised argument, reruns the product in OnAttributeChanged and writes it back through
 * the AbsValue setter. Nothing is computed at load, so AbsValue is first written on the first
 * notification.
 */
using System;
using System.Reflection;
using Krug.Tools.Scripting;

namespace Krugd174f7eaaf614775b9e72c410d8859a7
{
  public sealed class _KrugScriptLoader:MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript 
  {private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
   private Krug.Tools.Scripting.ScriptModule Module;
   /// <summary>
   /// Read-only input; with no bound value it yields the value of a fresh Single-typed
   /// AttributeValue.
   /// </summary>
   public float Value 
  {
   get 
   {
   if( _Value == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Single ).AsSingle;
   else
     return _Value.GetValue().AsSingle;
   } 
  }
   public float AbsValue 
  {
   get 
   {
   if( _AbsValue == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Single ).AsSingle;
   else
     return _AbsValue.GetValue().AsSingle;
   } 
   // The write is dropped when _AbsValue was not resolved, so the computed product then goes
   // nowhere.
   set 
   {
   if( _AbsValue != null )
     _AbsValue.SetValue(new Krug.Tools.AttributeValue(value));
   } 
  }
   public float kI 
  {
   get 
   {
   if( _kI == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Single ).AsSingle;
   else
     return _kI.GetValue().AsSingle;
   } 
  }
   public float kU 
  {
   get 
   {
   if( _kU == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Single ).AsSingle;
   else
     return _kU.GetValue().AsSingle;
   } 
   // kU has a setter, but the script only reads kU.
   set 
   {
   if( _kU != null )
     _kU.SetValue(new Krug.Tools.AttributeValue(value));
   } 
  }
    /// <summary>
    /// Null until _KrugScriptLoad resolves them, and null afterwards for any GUID the engine cannot
    /// bind.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _Value = null;
    private Krug.Tools.Binding.BoundValue _AbsValue = null;
    private Krug.Tools.Binding.BoundValue _kI = null;
    private Krug.Tools.Binding.BoundValue _kU = null;

    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      Module = module;
      Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client; 
   _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
   _AbsValue = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
   _kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
   _kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
      // An argument is subscribed only when it is flagged IsStartScript and resolved; _Stop checks
      // the same conditions, so each subscription is removed once.
      if( Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
        _Value.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
        _AbsValue.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
        _kI.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
        _kU.Advise(this);
      _StartUserCode();
   }
    public void _Stop()
    {
      // User stop code runs before the subscriptions are removed.
      _StopUserCode();
      if( Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null )
        _Value.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null )
        _AbsValue.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null )
        _kI.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null )
        _kU.Unadvise(this);
   }
    /// <summary>
    /// The try block holds no statements, so loading performs no initial computation.
    /// </summary>
    private void _StartUserCode()
    {
      try
      {
      }
      catch(Exception e)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
      }
   }
    private void _StopUserCode()
    {
      try
      {
      }
      catch(Exception e)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
      }
   }
   public  void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
   {
     try
     {
        // Float product evaluated left to right; for example, kI 2, kU 10 and Value 1.5 give 30.
        // The sender is ignored, so any advised change recomputes the full product.
        AbsValue = kI*kU*Value;
    }
     catch(Exception e)
     {
       Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
     }
    }
  }
}

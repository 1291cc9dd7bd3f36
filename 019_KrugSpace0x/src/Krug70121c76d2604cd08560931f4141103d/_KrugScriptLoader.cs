/*
 * Keeps AbsValue equal to the product kI*kU*Value, where all four are single-precision script
 * arguments. On load it looks up each argument's bound value by its Guid in the module's argument
 * engine. It subscribes this object to the arguments flagged IsStartScript and then runs the start
 * hook. A change on any subscribed argument calls OnAttributeChanged, which recomputes and writes
 * AbsValue. _Stop runs the stop hook and then drops the same subscriptions, and it reads Module,
 * so _KrugScriptLoad must run first.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;

using Krug.ObjectModel;
using Krug.ObjectModel.Base;
using Krug.ObjectModel.Classes;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Links;
using Krug.ObjectModel.Factory;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;

using Krug.ObjectModel.Display;
using Krug.ObjectModel.Main;
using Krug.ObjectModel.Script;
using Krug.ObjectModel.Schedule;

using Krug.ObjectModel.Trends.Graph;
using Krug.ObjectModel.Trends.Table;

using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Commands;

namespace Krug70121c76d2604cd08560931f4141103d
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
   { 
       ScriptDescriptor Client;
       ScriptModule Module;
       
       
       
       
       /// <summary>
       /// Each BoundValue field stays null when the engine has no bound value for its Guid, and
       /// every accessor checks for that instead of failing.
       /// </summary>
       private BoundValue _Value;
       public Single Value
       {
          get
          {
             // With no binding, the getter returns the Single of a new, unset AttributeValue
             // instead of reading the engine.
             return (_Value == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:(Single)_Value.GetValue().AsSingle;
          }
       }  
       private BoundValue _AbsValue;
       public Single AbsValue
       {
          get
          {
             return (_AbsValue == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:(Single)_AbsValue.GetValue().AsSingle;
          }
          set
          {
             // Writes are dropped silently when AbsValue has no binding, so the product computed
             // in OnAttributeChanged is then lost.
             if(_AbsValue != null) _AbsValue.SetValue(new AttributeValue(value)); 
          }
       }    
       private BoundValue _kI;
       public Single kI
       {
          get
          {
             return (_kI == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:(Single)_kI.GetValue().AsSingle;
          }
       }  
       private BoundValue _kU;
       public Single kU
       {
          get
          {
             return (_kU == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:(Single)_kU.GetValue().AsSingle;
          }
          set
          {
             if(_kU != null) _kU.SetValue(new AttributeValue(value)); 
          }
       }        
       
       
       
       
       #region Attributes API
       /// <summary>
       /// The host calls this with the module whose Client and ArgumentEngine supply every binding.
       /// All four fields are filled before any Advise call, because OnAttributeChanged reads all
       /// of them.
       /// </summary>
       public void _KrugScriptLoad(ScriptModule module)
       {
          Module = module;
          
          Client = (ScriptDescriptor)module.Client;
          
          
          // The engine is cast to ArgumentEngineWithBoundValues to reach GetBoundValue, and the
          // cast throws if the module carries another engine type.
          _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
          _AbsValue = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
          _kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
          _kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
          
          // Only arguments flagged IsStartScript trigger OnAttributeChanged; the others are simply
          // read when the product is computed.
          if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
          {
             if(_Value != null) _Value.Advise(this); 
          }   
          if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
          {
             if(_AbsValue != null) _AbsValue.Advise(this); 
          }   
          if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
          {
             if(_kI != null) _kI.Advise(this); 
          }   
          if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
          {
             if(_kU != null) _kU.Advise(this); 
          }   
          
          
          
          // The start hook runs after all subscriptions are in place. Its try block is empty here,
          // and any exception from it would be logged as a warning, not thrown out of the load.
          _StartUserCode();
       }
       public void _Stop()
       {
          // The stop hook runs while the subscriptions are still active. The checks below test the
          // same IsStartScript flags as the load, so each argument that was subscribed is released
          // once.
          _StopUserCode();
          
          if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
          {
             if(_Value != null) _Value.Unadvise(this); 
          }   
          if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
          {
             if(_AbsValue != null) _AbsValue.Unadvise(this); 
          }   
          if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
          {
             if(_kI != null) _kI.Unadvise(this); 
          }   
          if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
          {
             if(_kU != null) _kU.Unadvise(this); 
          }   
       }
       #endregion
       
       #region User code
       private void _StartUserCode()
       {
          try
          {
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
       
       public void OnAttributeChanged(BoundValue sender)
       {
          try
          {
             // Multiplies the three current inputs and writes the result: for example, kI 2, kU
             // 0.5 and Value 10 give AbsValue 10. A failure here is logged, and the callback
             // returns normally.
             AbsValue = kI*kU*Value;
          }
          catch (Exception e)
          {
             Log.System.TraceData(TraceEventType.Warning, 0, e);
          }
       }
       #endregion
   }
}

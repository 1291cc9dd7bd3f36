/*
 * Four script classes, each named _KrugScriptLoader, are hosted by a script module and bind their
 * properties to module arguments looked up by fixed GUIDs. Every class follows one lifecycle:
 * _KrugScriptLoad stores the module and its client, resolves the bound values, subscribes itself
 * to those whose argument is flagged IsStartScript, and then runs its start hook. _Stop runs the
 * stop hook and then unsubscribes using the same test. _KrugScriptLoad must run before _Stop,
 * because _Stop reads Module. OnAttributeChanged is the change callback: the Talmerio class only
 * computes limit values, while the other three send an alarm event through
 * AlarmServiceHelper.SendSimpleEvent.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Collections;
using Krug.Tools.Controls;
using Krug.Tools.Graphics;
using Krug.Tools.Logging;
using Krug.Tools.Logging.Filters;
using Krug.Tools.Properties;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;

using Using_Attribute = System.Int32;

using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Devices;
using Krug.ObjectModel.ExternalLinking;
using Krug.ObjectModel.FolderTemplates;
using Krug.ObjectModel.HardwareManaging;
using Krug.ObjectModel.Links;
using Krug.ObjectModel.ObjectModels;
using Krug.ObjectModel.ObjectModels.HardwareObjectModels;
using Krug.ObjectModel.Presentation;
using Krug.ObjectModel.Presentation.Vidget;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Reports.ReportGenerating;
using Krug.ObjectModel.Reports.ReportPresentationEntirely;
using Krug.ObjectModel.Reports.ReportPresentationRaw;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.Security.User;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.SubscriptionServiceManaging;
using Krug.ObjectModel.SubscriptionServiceManaging.OPCDAEventSubscription;
using Krug.ObjectModel.SubscriptionServiceManaging.OPCDASubscription;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Values;


using CustomBaseClass = System.MarshalByRefObject ;

namespace Talmerio
{
public sealed partial class _KrugScriptLoader : CustomBaseClass, IValueChangedCallback, IStandartScript
{
	/// <summary>
	/// Set by _KrugScriptLoad from module.Client. It is later used as the event source and, in the
	/// other classes, as the starting point for tree lookups.
	/// </summary>
	private ScriptDescriptor Client;
	private ScriptModule Module;
		
  /// <summary>
  /// Each BoundValue field is resolved once, at load time, by its argument GUID. A field left null
  /// makes its property fall back to a default value and makes its setter do nothing.
  /// </summary>
  private BoundValue _Name;
  private BoundValue _MeasureUnit;
  private BoundValue _Description;
  private BoundValue _HiHi;
  private BoundValue _Hi;
  private BoundValue _Low;
  private BoundValue _LowLow;
  private BoundValue _kU;
			
		
  public float kU
  {
    // When the value is not bound, the getter returns AsSingle of a fresh AttributeValue built
    // with type code 5 instead of throwing. When it is bound, every read fetches the current value
    // through GetValue, so nothing is cached.
    get	{return _kU == null ? new AttributeValue((AttributeValue.TypeCode) 5).AsSingle : _kU.GetValue ().AsSingle;}
    // Writing to an unbound property is silently dropped. The same getter and setter pattern
    // repeats for every property below, with type code 10 for the string ones.
    set	{if (_kU != null )_kU.SetValue(new AttributeValue (value));}
  }
  public float LowLow
  {
    get	{return _LowLow == null ? new AttributeValue((AttributeValue.TypeCode) 5).AsSingle : _LowLow.GetValue ().AsSingle;}
    set	{if (_LowLow != null )_LowLow.SetValue(new AttributeValue (value));}
  }
  public float Low
  {
    get	{return _Low == null ? new AttributeValue((AttributeValue.TypeCode) 5).AsSingle : _Low.GetValue ().AsSingle;}
    set	{if (_Low != null )_Low.SetValue(new AttributeValue (value));}
  }
  public float Hi
  {
    get	{return _Hi == null ? new AttributeValue((AttributeValue.TypeCode) 5).AsSingle : _Hi.GetValue ().AsSingle;}
    set	{if (_Hi != null )_Hi.SetValue(new AttributeValue (value));}
  }
  public float HiHi
  {
    get	{return _HiHi == null ? new AttributeValue((AttributeValue.TypeCode) 5).AsSingle : _HiHi.GetValue ().AsSingle;}
    set	{if (_HiHi != null )_HiHi.SetValue(new AttributeValue (value));}
  }
  public string Description
  {
    get	{return _Description == null ? new AttributeValue((AttributeValue.TypeCode) 10).AsString : _Description.GetValue ().AsString;}
    set	{if (_Description != null )_Description.SetValue(new AttributeValue (value));}
  }
  public string MeasureUnit
  {
    get	{return _MeasureUnit == null ? new AttributeValue((AttributeValue.TypeCode) 10).AsString : _MeasureUnit.GetValue ().AsString;}
    set	{if (_MeasureUnit != null )_MeasureUnit.SetValue(new AttributeValue (value));}
  }
  public string Name
  {
    get	{return _Name == null ? new AttributeValue((AttributeValue.TypeCode) 10).AsString : _Name.GetValue ().AsString;}
    set	{if (_Name != null )_Name.SetValue(new AttributeValue (value));}
  }




  
  // пересчитывает процент по заданному значению уставки, в абсолютное значение
  //      percent - задаваемый процент
	//      vslue - заданное значение уставки
	public  float ChangeOnPercent(float value, float percent, bool substract)
	{
    if (substract) 
			return value - (percent* value )/ (float) 100;// отнимаем в нижний порог
		
    return value + ( percent * value)/ (float) 100; // прибавляем в верхний порог
	}
	

  //  метод вычисления новых значений уставок
  // nominal_value - номинальное значение параметра датчика
	//warning_percent - процент отклонения для уставки "Внимание"
		//		alarm_percent - процент отклонения для уставки "Тревога"
		//					coef - коэффициент
	public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
	{
		// сначала установим верхние пороги
      HiHi = (float)coef   * ChangeOnPercent(nominal_value, alarm_percent, false); /* алармовый порог */
      // HiHi above and Hi here use the alarm and warning percents upward, and Low and LowLow below
      // mirror them downward; each result is then multiplied by coef. For example, nominal 50,
      // warning 10, alarm 20 and coef 2 give HiHi 2*60=120, Hi 2*55=110, Low 2*45=90 and LowLow
      // 2*40=80.
      Hi = (float)coef  * ChangeOnPercent(nominal_value,warning_percent, false); /* варнингевый порог */

      // Each assignment goes through a property setter, so a limit whose bound value is missing is
      // skipped without error.
      Low = (float)coef  * ChangeOnPercent(nominal_value, warning_percent, true); /* варнингевый порог */
      LowLow = (float)coef   * ChangeOnPercent(nominal_value, alarm_percent, true); /* алармовый порог */
	}
  

#region IScriptLoader
	/// <summary>
	/// Entry point called with the hosting module. All fields must be resolved before the start
	/// hook runs, because the hook reads and writes properties.
	/// </summary>
	public void _KrugScriptLoad(ScriptModule module)
	{
		Module = module;
		Client = (ScriptDescriptor) module.Client;

      // The cast throws InvalidCastException if the argument engine is not an
      // ArgumentEngineWithBoundValues. Because nothing catches it here, the load would then stop
      // before any subscription.
      _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
      _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
      _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
      _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
      _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
      _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
      _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
      _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
      


       // A bound value is advised only when its argument is flagged IsStartScript and it actually
       // resolved. Only such values call OnAttributeChanged back; the others can still be read and
       // written through the properties.
       if (Module.ArgumentEngine.GetArgument( new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript &&  _Name != null )
			_Name.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript &&  _MeasureUnit != null )
			_MeasureUnit.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript &&  _Description != null )
			_Description.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript &&  _HiHi != null )
			_HiHi.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript &&  _Hi != null )
			_Hi.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript &&  _Low != null )
			_Low.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript &&  _LowLow != null )
			_LowLow.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript &&  _kU != null )
			_kU.Advise(this);
        

		
		
		
		// Runs after every subscription is in place, so property access inside the hook reaches
		// bound values.
		_StartUserCode();
	}
	
	/// <summary>
	/// Teardown counterpart of _KrugScriptLoad.
	/// </summary>
	public void _Stop()
	{
		// The stop hook runs first, while subscriptions are still active.
		_StopUserCode();
		
		// This uses the same IsStartScript and non-null test as the load, so only the values that
		// were advised are unadvised.
		if (  _Name != null && Module.ArgumentEngine.GetArgument( new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				_Name.Unadvise(this);
        
        if (  _MeasureUnit != null && Module.ArgumentEngine.GetArgument( new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				_MeasureUnit.Unadvise(this);
        
        if (  _Description != null && Module.ArgumentEngine.GetArgument( new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				_Description.Unadvise(this);
        
        if (  _HiHi != null && Module.ArgumentEngine.GetArgument( new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				_HiHi.Unadvise(this);
        
        if (  _Hi != null && Module.ArgumentEngine.GetArgument( new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				_Hi.Unadvise(this);
        
        if (  _Low != null && Module.ArgumentEngine.GetArgument( new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				_Low.Unadvise(this);
        
        if (  _LowLow != null && Module.ArgumentEngine.GetArgument( new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				_LowLow.Unadvise(this);
        
        if (  _kU != null && Module.ArgumentEngine.GetArgument( new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript)
				_kU.Unadvise(this);
        


	}
#endregion
	
	private void _StartUserCode()
	{
		// SetName runs inside a try, so a failure is logged as a warning and does not abort the
		// load.
		try   { SetName();   }
		catch (Exception e)   {Log.System.TraceData(TraceEventType.Warning, 0, e);   }
	}
	
	private void _StopUserCode()
	{
		try   {    }
		catch (Exception e)   {Log.System.TraceData(TraceEventType.Warning, 0, e);   }
	}

#region IValueChangedCallback	
	/// <summary>
	/// The try block is empty, so changes to advised values cause nothing in this class.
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
#endregion

}
}

namespace Belmeren
{

/// <summary>
/// Sends an alarm event whose code depends on the ActiveSubCondition text, and does so on every
/// change of any advised value.
/// </summary>
public sealed class _KrugScriptLoader : CustomBaseClass, IValueChangedCallback, IStandartScript
{
	private ScriptDescriptor Client;
	private ScriptModule Module;
		
  /// <summary>
  /// Only a getter is exposed for ActiveSubCondition, so the script reads it but never writes it.
  /// </summary>
  private BoundValue _ActiveSubCondition;
  private BoundValue _Value;
  private BoundValue _Name;
			
		
  public string Name
  {
    get	{return _Name == null ? new AttributeValue((AttributeValue.TypeCode) 10).AsString : _Name.GetValue ().AsString;}
    set	{if (_Name != null )_Name.SetValue(new AttributeValue (value));}
  }
  public float Value
  {
    get	{return _Value == null ? new AttributeValue((AttributeValue.TypeCode) 5).AsSingle : _Value.GetValue ().AsSingle;}
    set	{if (_Value != null )_Value.SetValue(new AttributeValue (value));}
  }
  public string ActiveSubCondition
  {
    get	{return _ActiveSubCondition == null ? new AttributeValue((AttributeValue.TypeCode) 10).AsString : _ActiveSubCondition.GetValue ().AsString;}
  }



	/// <summary>
	/// Walks from the script descriptor up the object tree to find the filter name and sends a
	/// single event. All exceptions inside the method are written to Trace rather than rethrown.
	/// </summary>
	private void MySendEvent()
	{
		try
		{
				
			// Both casts and owner lookups can throw if the tree has a different shape; the catch
			// block below handles that.
			ObjectTreeNode loader = (ObjectTreeNode) Client.Owner.Owner; // папка типизированного объекта
			ObjectTreeNode objNode = (ObjectTreeNode) loader.Owner; // типизированный объект
				
			// No event is sent when the owner two levels up is a folder.
			if (!objNode.IsFolder)
			{
          // The filter name is the full path of the intermediate node, not of the object node.
          string filterName = loader.FullName;

          
          // Code 1 is kept when ActiveSubCondition is null or matches none of the cases below.
          byte code = 1;

          if (ActiveSubCondition != null)
          {
            // Matching is exact and case-sensitive. For example, "ВПГ" sets code 2 and "Bad" sets
            // code 6, while "bad" leaves code 1.
            switch (ActiveSubCondition)
            {
              case "НАГ":
                code = 5;
                break;
              case "НПГ":
                code = 3;
                break;
              case "ВПГ":
                code = 2;
                break;
              case "ВАГ":
                code = 4;
                break;
              case "Bad":
                code = 6;
                break;
              case "Uncertain":
                code = 7;
                break;

            };
          }



				// Name and Value are read through the properties at send time, so the event
				// carries their current values. string.Format with "{0}" turns a null filter name
				// into an empty string.
				AlarmServiceHelper.SendSimpleEvent
					(
							Client
					,		string.Format("{0}",filterName)
					,		code
					,		Name, Value
					);
			}
		}
		catch (Exception ex)
		{
            
			// Because MySendEvent catches its own exceptions, the warning handler in
			// OnAttributeChanged sees only exceptions thrown from this catch block.
			Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message)); 

		}
		
	}
	

#region IScriptLoader
	/// <summary>
	/// Same load sequence as in the Talmerio class, with three arguments.
	/// </summary>
	public void _KrugScriptLoad(ScriptModule module)
	{
		Module = module;
		Client = (ScriptDescriptor) module.Client;

      _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
      _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
      _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
      


       if (Module.ArgumentEngine.GetArgument( new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript &&  _ActiveSubCondition != null )
			_ActiveSubCondition.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript &&  _Value != null )
			_Value.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript &&  _Name != null )
			_Name.Advise(this);
        

		
		
		
		// The start hook is empty here, so loading ends once the subscriptions are made.
		_StartUserCode();
	}
	
	public void _Stop()
	{
		_StopUserCode();
		
		// Unadvises only what the load advised, using the same condition.
		if (  _ActiveSubCondition != null && Module.ArgumentEngine.GetArgument( new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				_ActiveSubCondition.Unadvise(this);
        
        if (  _Value != null && Module.ArgumentEngine.GetArgument( new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				_Value.Unadvise(this);
        
        if (  _Name != null && Module.ArgumentEngine.GetArgument( new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				_Name.Unadvise(this);
        


	}
#endregion
	
	private void _StartUserCode()
	{
		try   {    }
		catch (Exception e)   {Log.System.TraceData(TraceEventType.Warning, 0, e);   }
	}
	
	private void _StopUserCode()
	{
		try   {    }
		catch (Exception e)   {Log.System.TraceData(TraceEventType.Warning, 0, e);   }
	}

#region IValueChangedCallback	
	/// <summary>
	/// Runs for a change to any advised value, whether ActiveSubCondition, Value or Name, and each
	/// one sends a fresh event.
	/// </summary>
	public void OnAttributeChanged(BoundValue sender)
	{
		try
		{
			MySendEvent();
		}
		catch (Exception e)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
#endregion

}
}

namespace Dralano
{

/// <summary>
/// Sends a fixed-code event when an advised value changes while the alarm is both active and
/// acknowledged.
/// </summary>
public sealed class _KrugScriptLoader : CustomBaseClass, IValueChangedCallback, IStandartScript
{
	private ScriptDescriptor Client;
	private ScriptModule Module;
		
  private BoundValue _Name;
  private BoundValue _Value;
  /// <summary>
  /// Acked is read-only here, while Active also has a setter.
  /// </summary>
  private BoundValue _Acked;
  private BoundValue _Active;
			
		
  public string Name
  {
    get	{return _Name == null ? new AttributeValue((AttributeValue.TypeCode) 10).AsString : _Name.GetValue ().AsString;}
    set	{if (_Name != null )_Name.SetValue(new AttributeValue (value));}
  }
  public float Value
  {
    get	{return _Value == null ? new AttributeValue((AttributeValue.TypeCode) 5).AsSingle : _Value.GetValue ().AsSingle;}
    set	{if (_Value != null )_Value.SetValue(new AttributeValue (value));}
  }
  public bool Acked
  {
    // An unbound flag falls back to AsBoolean of a default AttributeValue with type code 7.
    get	{return _Acked == null ? new AttributeValue((AttributeValue.TypeCode) 7).AsBoolean : _Acked.GetValue ().AsBoolean;}
  }
  public bool Active
  {
    get	{return _Active == null ? new AttributeValue((AttributeValue.TypeCode) 7).AsBoolean : _Active.GetValue ().AsBoolean;}
    set	{if (_Active != null )_Active.SetValue(new AttributeValue (value));}
  }


	/// <summary>
	/// Follows the same tree walk and filter-name rule as the Belmeren class, but does not look at
	/// a sub-condition.
	/// </summary>
	private void MySendEvent()
	{
		try
		{
				
			// The cast or the owner chain can throw on an unexpected tree shape; the error ends up
			// in Trace.
			ObjectTreeNode loader = (ObjectTreeNode) Client.Owner.Owner; // папка типизированного объекта
			ObjectTreeNode objNode = (ObjectTreeNode) loader.Owner; // типизированный объект
				
			if (!objNode.IsFolder)
			{
				ITaggedObjectTreeNode node = objNode;
          
          string filterName = loader.FullName;

          
          // The event code is always 8 for this class.
          byte code = 8;

          
          


				// Name and Value are read at send time.
				AlarmServiceHelper.SendSimpleEvent
					(
							Client
					,		string.Format("{0}",filterName)
					,		code
					,		Name, Value
					);
			}
		}
		catch (Exception ex)
		{
            
			// Exceptions are written to Trace with a timestamp and the client's full name, so they
			// never reach OnAttributeChanged's handler.
			Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message)); 

		}
		
	}
	

#region IScriptLoader
	/// <summary>
	/// Same load sequence, with four arguments.
	/// </summary>
	public void _KrugScriptLoad(ScriptModule module)
	{
		Module = module;
		Client = (ScriptDescriptor) module.Client;

      _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
      _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
      _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
      _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
      


       if (Module.ArgumentEngine.GetArgument( new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript &&  _Name != null )
			_Name.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript &&  _Value != null )
			_Value.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript &&  _Acked != null )
			_Acked.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript &&  _Active != null )
			_Active.Advise(this);
        

		
		
		
		// The start hook is empty.
		_StartUserCode();
	}
	
	public void _Stop()
	{
		// Runs the empty stop hook, then unadvises the values that were advised at load time.
		_StopUserCode();
		
		if (  _Name != null && Module.ArgumentEngine.GetArgument( new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				_Name.Unadvise(this);
        
        if (  _Value != null && Module.ArgumentEngine.GetArgument( new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				_Value.Unadvise(this);
        
        if (  _Acked != null && Module.ArgumentEngine.GetArgument( new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				_Acked.Unadvise(this);
        
        if (  _Active != null && Module.ArgumentEngine.GetArgument( new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				_Active.Unadvise(this);
        


	}
#endregion
	
	private void _StartUserCode()
	{
		try   {    }
		catch (Exception e)   {Log.System.TraceData(TraceEventType.Warning, 0, e);   }
	}
	
	private void _StopUserCode()
	{
		try   {    }
		catch (Exception e)   {Log.System.TraceData(TraceEventType.Warning, 0, e);   }
	}

#region IValueChangedCallback	
	/// <summary>
	/// Every change of an advised value re-checks both flags.
	/// </summary>
	public void OnAttributeChanged(BoundValue sender)
	{
		try
		{
			
      // Both flags are read live. A change to Name or Value while Active and Acked are true also
      // sends an event, and so does a repeated true notification.
      if (Active && Acked)
      {
        MySendEvent();
      }
		}
		catch (Exception e)
		{
			// Only exceptions that escape MySendEvent reach this log.
			Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
#endregion

}
}

namespace Zalrarel
{

/// <summary>
/// Sends an event with a constant message when an advised value changes. It finds the tree node
/// through a browser created in the start hook.
/// </summary>
public sealed class _KrugScriptLoader : CustomBaseClass, IValueChangedCallback, IStandartScript
{
	private ScriptDescriptor Client;
	private ScriptModule Module;
		
  private BoundValue _Value_UserName;
  private BoundValue _Description;
			
		
  /// <summary>
  /// Value_UserName is used only as text in the outgoing message.
  /// </summary>
  public string Value_UserName
  {
    get	{return _Value_UserName == null ? new AttributeValue((AttributeValue.TypeCode) 10).AsString : _Value_UserName.GetValue ().AsString;}
    set	{if (_Value_UserName != null )_Value_UserName.SetValue(new AttributeValue (value));}
  }
  public string Description
  {
    // Description has a getter only and is never used in the message; advising it makes its
    // changes call OnAttributeChanged.
    get	{return _Description == null ? new AttributeValue((AttributeValue.TypeCode) 10).AsString : _Description.GetValue ().AsString;}
  }

  
  
    
	/// <summary>
	/// Assigned in _StartUserCode and read by MySendEvent, so events rely on the start hook having
	/// run.
	/// </summary>
	private ObjectModelBrowser browser;


	/// <summary>
	/// Unlike the other classes, this one takes its node from the browser and checks the node's
	/// Parent rather than walking the owner chain from Client.
	/// </summary>
	private void MySendEvent()
	{
		try
		{
			// If the browser was never created, this line throws; the exception is caught below
			// and written to Trace.
			ObjectTreeNode node = browser.Node; // папка типизированного объекта
				
			// The event is skipped when the node's parent is a folder.
			if (!node.Parent.IsFolder)
			{					
          string filterName = node.FullName;
          // The code and the second number are constants, and the message is built from the
          // current Value_UserName at send time.
          AlarmServiceHelper.SendSimpleEvent(Client, filterName, 3, 500, string.Format("{0}. Изменено описание параметра.",Value_UserName));
			}
		}
		catch (Exception ex)
		{
            
			// Errors are written to Trace and are not passed on to the callback.
			Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message)); 

		}
		
	}
	

#region IScriptLoader
	/// <summary>
	/// Same load sequence, with two arguments.
	/// </summary>
	public void _KrugScriptLoad(ScriptModule module)
	{
		Module = module;
		Client = (ScriptDescriptor) module.Client;

      _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
      _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(  new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
      


       if (Module.ArgumentEngine.GetArgument( new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript &&  _Value_UserName != null )
			_Value_UserName.Advise(this);
        
        if (Module.ArgumentEngine.GetArgument( new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript &&  _Description != null )
			_Description.Advise(this);
        

		
		
		
		// Creates the browser, which needs Client to be assigned already, as it is just above.
		_StartUserCode();
	}
	
	/// <summary>
	/// Teardown leaves the browser field in place; it only unadvises the bound values.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();
		
		if (  _Value_UserName != null && Module.ArgumentEngine.GetArgument( new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				_Value_UserName.Unadvise(this);
        
        if (  _Description != null && Module.ArgumentEngine.GetArgument( new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				_Description.Unadvise(this);
        


	}
#endregion
	
	private void _StartUserCode()
	{
		// If creation fails, the warning is logged and browser stays unset.
		try   {browser = ObjectModelBrowser.CreateOnClient(Client);  }
		catch (Exception e)   {Log.System.TraceData(TraceEventType.Warning, 0, e);   }
	}
	
	private void _StopUserCode()
	{
		try   {    }
		catch (Exception e)   {Log.System.TraceData(TraceEventType.Warning, 0, e);   }
	}

#region IValueChangedCallback	
	/// <summary>
	/// Any advised change, to Value_UserName or Description, sends one event.
	/// </summary>
	public void OnAttributeChanged(BoundValue sender)
	{
		try
		{
			
	    // Calls MySendEvent with no filtering, so two quick changes produce two events.
	    MySendEvent();
	  }
		catch (Exception e)
		{
			// Reached only by exceptions that MySendEvent does not handle itself.
			Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
#endregion

}
}

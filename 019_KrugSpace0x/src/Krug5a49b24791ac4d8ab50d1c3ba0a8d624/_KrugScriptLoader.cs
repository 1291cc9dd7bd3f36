/*
 * Script that turns changes of three bound arguments into an alarm event. _KrugScriptLoad resolves
 * the ActiveSubCondition, Value and Name bound values from the module's argument engine by fixed
 * GUIDs and subscribes this object to those flagged IsStartScript; _Stop later unsubscribes the
 * same set. Each change notification reaches OnAttributeChanged, which calls MySendEvent.
 * MySendEvent walks two levels up the object tree from the script's descriptor, maps the current
 * ActiveSubCondition text to a byte code and sends a simple event carrying Name and Value. Client
 * and Module are set only in _KrugScriptLoad, so it has to run before _Stop or any callback.
 */
using System;
using System.Reflection;
using Krug.Tools.Scripting;

namespace Krug5a49b24791ac4d8ab50d1c3ba0a8d624
{
  public sealed class _KrugScriptLoader:MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript 
  {private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
   private Krug.Tools.Scripting.ScriptModule Module;
   /// <summary>
   /// Reads the bound string; when no bound value was resolved it returns the string of a fresh
   /// String-typed AttributeValue instead of throwing.
   /// </summary>
   public string ActiveSubCondition 
  {
   get 
   {
   if( _ActiveSubCondition == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.String ).AsString;
   else
     return _ActiveSubCondition.GetValue().AsString;
   } 
  }
   public float Value 
  {
   get 
   {
   if( _Value == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Single ).AsSingle;
   else
     return _Value.GetValue().AsSingle;
   } 
   // Writes are dropped silently when the argument was not resolved at load.
   set 
   {
   if( _Value != null )
     _Value.SetValue(new Krug.Tools.AttributeValue(value));
   } 
  }
   public string Name 
  {
   get 
   {
   if( _Name == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.String ).AsString;
   else
     return _Name.GetValue().AsString;
   } 
   set 
   {
   if( _Name != null )
     _Name.SetValue(new Krug.Tools.AttributeValue(value));
   } 
  }
    /// <summary>
    /// Null until _KrugScriptLoad, and still null afterwards if the engine has no bound value for
    /// the GUID; every accessor and every Advise or Unadvise call checks for that.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _ActiveSubCondition = null;
    private Krug.Tools.Binding.BoundValue _Value = null;
    private Krug.Tools.Binding.BoundValue _Name = null;

private void MySendEvent ()
{
try
{
// The descriptor's owner's owner is the node the event reports, and that node's own owner is root.
// Any failed cast or null owner throws into the catch below, so no event is sent.
var obj = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)Client).Owner.Owner;
var root = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)obj).Owner;

// Events go out only when root is not a folder.
if (!root.IsFolder)
{
	var node_name = obj.FullName;



	// Code 1 is the fallback for any text not listed below, including the string returned when the
	// bound value is missing. For example, "ВПГ" gives 2 and "Bad" gives 6.
	byte cod = 1;
	if (ActiveSubCondition!=null)
		switch (ActiveSubCondition)
		{
			case ("НАГ"):
				cod = 5; break;
			case ("НПГ"):
				cod = 3; break;
			case ("ВПГ"):
				cod = 2; break;
			case ("ВАГ"):
				cod = 4; break;
			case ("Uncertain"):
				cod = 7; break;
			case ("Bad"):
				cod = 6; break;
			default:
				cod = 1; break;
		}
    // string.Format turns a null FullName into an empty string, so the node name argument is never
    // null.
    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", node_name), cod, Name, Value);
}
}
catch (Exception e)
{
	// Failures are traced with the current time, the descriptor's full name and the message, and
	// are not rethrown.
	System.Diagnostics.Trace.WriteLine(string.Format ("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
}
}

    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      Module = module;
      Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client; 
   _ActiveSubCondition = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
   _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
   _Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
      // An argument is subscribed only when it is flagged IsStartScript and its bound value
      // exists; _Stop applies the same test, so each Advise is matched by one Unadvise.
      if( Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
        _ActiveSubCondition.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
        _Value.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
        _Name.Advise(this);
      _StartUserCode();
   }
    public void _Stop()
    {
      // User stop code runs before the subscriptions are removed.
      _StopUserCode();
      if( Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null )
        _ActiveSubCondition.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null )
        _Value.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null )
        _Name.Unadvise(this);
   }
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
   /// <summary>
   /// Called for any advised argument, whichever one changed; the sender is not inspected, so every
   /// change sends one event.
   /// </summary>
   public  void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
   {
     try
     {
    	MySendEvent();
    }
     catch(Exception e)
     {
       Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
     }
    }
  }
}

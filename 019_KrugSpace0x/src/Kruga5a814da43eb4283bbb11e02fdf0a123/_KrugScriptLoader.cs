/*
 * Script that sends an alarm event with the fixed code 8 whenever a watched argument changes while
 * both Active and Acked read true. _KrugScriptLoad resolves the Name, Value, Acked and Active
 * bound values from the module's argument engine by fixed GUIDs and subscribes this object to
 * those flagged IsStartScript; _Stop unsubscribes the same set. OnAttributeChanged checks the two
 * flags and calls MySendEvent. MySendEvent locates the node two owners above the script descriptor
 * and passes its full name, Name and Value to AlarmServiceHelper.SendSimpleEvent. Client and
 * Module are set only by _KrugScriptLoad, so it has to run before _Stop or any callback.
 */
using System;
using System.Reflection;
using Krug.Tools.Scripting;

namespace Kruga5a814da43eb4283bbb11e02fdf0a123
{
  public sealed class _KrugScriptLoader:MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript 
  {private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
   private Krug.Tools.Scripting.ScriptModule Module;
   /// <summary>
   /// Returns the string of a fresh String-typed AttributeValue when the bound value was not
   /// resolved; in that case the setter does nothing.
   /// </summary>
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
   public float Value 
  {
   get 
   {
   if( _Value == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Single ).AsSingle;
   else
     return _Value.GetValue().AsSingle;
   } 
   set 
   {
   if( _Value != null )
     _Value.SetValue(new Krug.Tools.AttributeValue(value));
   } 
  }
   /// <summary>
   /// Read-only here: the script never writes Acked and only uses it to gate event sending.
   /// </summary>
   public bool Acked 
  {
   get 
   {
   if( _Acked == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Boolean ).AsBoolean;
   else
     return _Acked.GetValue().AsBoolean;
   } 
  }
   public bool Active 
  {
   get 
   {
   if( _Active == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Boolean ).AsBoolean;
   else
     return _Active.GetValue().AsBoolean;
   } 
   // Active has a setter, but the script itself only reads Active.
   set 
   {
   if( _Active != null )
     _Active.SetValue(new Krug.Tools.AttributeValue(value));
   } 
  }
    /// <summary>
    /// Null until _KrugScriptLoad, and null afterwards for any GUID the engine cannot bind.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _Name = null;
    private Krug.Tools.Binding.BoundValue _Value = null;
    private Krug.Tools.Binding.BoundValue _Acked = null;
    private Krug.Tools.Binding.BoundValue _Active = null;

private void MySendEvent ()
{
try
{
// The descriptor's owner's owner is the reported node, and that node's owner is root. A failed
// cast or a null owner throws into the catch, and no event goes out.
var obj = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)Client).Owner.Owner;
var root = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)obj).Owner;

// Nothing is sent when root is a folder.
if (!root.IsFolder)
{
	var ti = (Krug.ObjectModel.Trees.ITaggedObjectTreeNode)root;
	var node_name = obj.FullName;

	// Every event from this script carries code 8, whatever the argument values are.
	byte cod = 8;
    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", node_name), cod, Name, Value);
}
}
catch (Exception e)
{
	// Errors are traced with the time, the descriptor's full name and the message, and are never
	// rethrown, so a failed send does not escape the notification.
	System.Diagnostics.Trace.WriteLine(string.Format ("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
}
}

    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      Module = module;
      Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client; 
   _Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
   _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
   _Acked = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
   _Active = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
      // An argument is subscribed only when it is flagged IsStartScript and resolved; _Stop tests
      // the same two conditions, so the subscriptions pair up.
      if( Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
        _Name.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
        _Value.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
        _Acked.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
        _Active.Advise(this);
      _StartUserCode();
   }
    public void _Stop()
    {
      // User stop code runs first, and then the subscriptions are removed.
      _StopUserCode();
      if( Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null )
        _Name.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null )
        _Value.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null )
        _Acked.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null )
        _Active.Unadvise(this);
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
   public  void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
   {
     try
     {
    // A change to any advised argument, Acked and Active included, sends an event only while both
    // read true. Example: if Acked is advised and Active is true, Acked turning from false to true
    // raises the first notification that sends.
    if (Active && Acked)
    {
	MySendEvent();
    }
    }
     catch(Exception e)
     {
       Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
     }
    }
  }
}

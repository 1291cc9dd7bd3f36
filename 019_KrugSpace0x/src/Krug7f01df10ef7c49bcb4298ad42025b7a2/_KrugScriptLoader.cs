/*
 * Turns changes of bound attribute values into alarm-service events for the tree node that owns
 * this script. _KrugScriptLoad resolves three bound values by argument id and subscribes this
 * object to those flagged IsStartScript. _Stop later removes the same subscriptions. Each change
 * notification reaches OnAttributeChanged, which calls MySendEvent. MySendEvent picks an urgency
 * from the current ActiveSubCondition text and sends the node name, Name and Value as one event.
 */
namespace Krug7f01df10ef7c49bcb4298ad42025b7a2
{
  using System;
  using System.Diagnostics;
  using Krug.ObjectModel;
  using Krug.ObjectModel.AlarmServiceInterfaces;
  using Krug.ObjectModel.ScriptManaging;
  using Krug.ObjectModel.Trees;
  using Krug.Tools;
  using Krug.Tools.Binding;
  using Krug.Tools.Logging;
  using Krug.Tools.Scripting;
  using Krug.Tools.Scripting.Arguments;
  
  
  public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
  {
    
    /// <summary>
    /// Script descriptor taken from module.Client at load. Its Owner chain locates the node an
    /// event is raised for, and its FullName tags trace lines.
    /// </summary>
    private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    
    private Krug.Tools.Scripting.ScriptModule Module;
    
    private Krug.Tools.Binding.BoundValue _ActiveSubCondition;
    
    private Krug.Tools.Binding.BoundValue _Value;
    
    private Krug.Tools.Binding.BoundValue _Name;
    
    /// <summary>
    /// Read-only. When no bound value was found at load, it returns the default of a String-typed
    /// AttributeValue instead of throwing.
    /// </summary>
    public System.String ActiveSubCondition
    {
      get
      {
        if ((this._ActiveSubCondition == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        }
        return this._ActiveSubCondition.GetValue().AsString;
      }
    }
    
    public System.Single Value
    {
      get
      {
        if ((this._Value == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        }
        return this._Value.GetValue().AsSingle;
      }
      // A write is silently dropped when no bound value was found at load.
      set
      {
        if ((this._Value != null))
        {
          this._Value.SetValue(new AttributeValue(value));
        }
      }
    }
    
    public System.String Name
    {
      get
      {
        if ((this._Name == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        }
        return this._Name.GetValue().AsString;
      }
      set
      {
        if ((this._Name != null))
        {
          this._Name.SetValue(new AttributeValue(value));
        }
      }
    }
    
    private void MySendEvent()
    {
      try
      {
        // The descriptor's owner's owner is the node the event describes, and that node's own
        // owner is the container tested below.
        Krug.ObjectModel.Trees.ObjectTreeNode node = ((Krug.ObjectModel.Trees.ObjectTreeNode)(this.Client.Owner.Owner));
        Krug.ObjectModel.Trees.ObjectTreeNode taggingConteiner = ((Krug.ObjectModel.Trees.ObjectTreeNode)(node.Owner));
        // Events are sent only when that container is not a folder. For a folder nothing is sent
        // and no trace is written.
        if ((taggingConteiner.IsFolder == false))
        {
          String messageId = node.FullName;
          // Urgency 1 stays for any sub-condition text not listed in the switch, including an
          // empty string. Matching is exact and case-sensitive, so "bad" keeps 1 while "Bad" gives
          // 6.
          Byte urgency = 1;
          if ((this.ActiveSubCondition != null))
          {
            switch (this.ActiveSubCondition)
            {
              case "НАГ":
                urgency = 5;
                break;
              case "НПГ":
                urgency = 3;
                break;
              case "ВПГ":
                urgency = 2;
                break;
              case "ВАГ":
                urgency = 4;
                break;
              case "Uncertain":
                urgency = 7;
                break;
              case "Bad":
                urgency = 6;
                break;
            }
          }
          // Name and Value are read again at send time, so they carry the current bound values
          // rather than those at the change that triggered the call. Formatting with "{0}" returns
          // the name itself, or an empty string when FullName is null.
          Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", messageId), urgency, this.Name, this.Value);
        }
      }
      catch (System.Exception E)
      {
        // A failure is only written to Trace with time, descriptor name and message, and the event
        // is lost.
        System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, this.Client.FullName, E.Message));
      }
    }
    
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      this.Module = module;
      this.Client = ((Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client));
      // Each argument id resolves to its bound value. A null result leaves the matching property
      // on its default and skips its subscription below.
      this._ActiveSubCondition = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
      this._Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
      this._Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
      // Only arguments flagged IsStartScript subscribe this object, so only their changes reach
      // OnAttributeChanged.
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && (this._ActiveSubCondition != null)))
      {
        this._ActiveSubCondition.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && (this._Value != null)))
      {
        this._Value.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && (this._Name != null)))
      {
        this._Name.Advise(this);
      }
      this._StartUserCode();
    }
    
    public void _Stop()
    {
      // User stop code runs before unsubscribing. Each Unadvise repeats the load-time test, so it
      // pairs with the Advise made there as long as the flag and the bound value are unchanged.
      this._StopUserCode();
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && (this._ActiveSubCondition != null)))
      {
        this._ActiveSubCondition.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && (this._Value != null)))
      {
        this._Value.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && (this._Name != null)))
      {
        this._Name.Unadvise(this);
      }
    }
    
    private void _StartUserCode()
    {
      try
      {
      }
      catch (System.Exception E)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, E);
      }
    }
    
    private void _StopUserCode()
    {
      try
      {
      }
      catch (System.Exception E)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, E);
      }
    }
    
    public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
    {
      try
      {
        // The sender is ignored: a change to any subscribed value sends one event built from the
        // current values of all three. Anything escaping MySendEvent, such as an exception raised
        // while writing its own trace line, is logged here as a warning.
        this.MySendEvent();
      }
      catch (System.Exception E)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, E);
      }
    }
  }
}

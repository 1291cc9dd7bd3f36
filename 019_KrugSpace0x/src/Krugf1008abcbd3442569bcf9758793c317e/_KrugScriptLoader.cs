/*
 * Sends an alarm-service event for the owning tree node when its Active and Acked values are both
 * true. Load resolves four bound values by argument id and subscribes to those flagged
 * IsStartScript; _Stop removes the same subscriptions. Each change calls OnAttributeChanged, which
 * reads Active and Acked. When both are true, MySendEvent sends the node name, Name and Value with
 * a fixed urgency.
 */
namespace Krugf1008abcbd3442569bcf9758793c317e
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
    
    private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    
    private Krug.Tools.Scripting.ScriptModule Module;
    
    private Krug.Tools.Binding.BoundValue _Name;
    
    private Krug.Tools.Binding.BoundValue _Value;
    
    private Krug.Tools.Binding.BoundValue _Acked;
    
    private Krug.Tools.Binding.BoundValue _Active;
    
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
      set
      {
        if ((this._Value != null))
        {
          this._Value.SetValue(new AttributeValue(value));
        }
      }
    }
    
    /// <summary>
    /// Read-only. When no bound value was found at load, it returns the default of a Boolean-typed
    /// AttributeValue.
    /// </summary>
    public System.Boolean Acked
    {
      get
      {
        if ((this._Acked == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
        }
        return this._Acked.GetValue().AsBoolean;
      }
    }
    
    public System.Boolean Active
    {
      get
      {
        if ((this._Active == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
        }
        return this._Active.GetValue().AsBoolean;
      }
      set
      {
        // Writes are dropped when no bound value was found at load.
        if ((this._Active != null))
        {
          this._Active.SetValue(new AttributeValue(value));
        }
      }
    }
    
    private void MySendEvent()
    {
      try
      {
        // The descriptor's owner's owner is the node reported, and that node's own owner is the
        // container that decides whether to send.
        Krug.ObjectModel.Trees.ObjectTreeNode node = ((Krug.ObjectModel.Trees.ObjectTreeNode)(this.Client.Owner.Owner));
        Krug.ObjectModel.Trees.ObjectTreeNode taggingConteiner = ((Krug.ObjectModel.Trees.ObjectTreeNode)(node.Owner));
        // A container that is a folder suppresses the event without any trace.
        if ((taggingConteiner.IsFolder == false))
        {
          Krug.ObjectModel.Trees.ITaggedObjectTreeNode taggedContainer = ((Krug.ObjectModel.Trees.ITaggedObjectTreeNode)(taggingConteiner));
          String messageId = node.FullName;
          // Urgency is fixed at 8 for every event from this script. Formatting with "{0}" returns
          // the name itself, or an empty string when FullName is null.
          Byte urgency = 8;
          Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", messageId), urgency, this.Name, this.Value);
        }
      }
      catch (System.Exception E)
      {
        // A failure goes only to Trace with time, descriptor name and message, and the event is
        // not retried.
        System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, this.Client.FullName, E.Message));
      }
    }
    
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      this.Module = module;
      this.Client = ((Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client));
      // Each argument id resolves to a bound value. A null result leaves that property on its
      // default and skips its subscription.
      this._Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
      this._Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
      this._Acked = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
      this._Active = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
      // Only arguments flagged IsStartScript subscribe this object, so only their changes trigger
      // the Active and Acked check.
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && (this._Name != null)))
      {
        this._Name.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && (this._Value != null)))
      {
        this._Value.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && (this._Acked != null)))
      {
        this._Acked.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && (this._Active != null)))
      {
        this._Active.Advise(this);
      }
      this._StartUserCode();
    }
    
    public void _Stop()
    {
      // Each Unadvise repeats the load-time test so it pairs with an Advise made there, as long as
      // the flag and the bound value are unchanged.
      this._StopUserCode();
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && (this._Name != null)))
      {
        this._Name.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && (this._Value != null)))
      {
        this._Value.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && (this._Acked != null)))
      {
        this._Acked.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && (this._Active != null)))
      {
        this._Active.Unadvise(this);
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
        // Both flags are read at the moment of the change, whichever value changed. While both
        // stay true, every further change to a subscribed value sends another event. A change that
        // leaves either flag false sends nothing.
        if ((this.Active && this.Acked))
        {
          this.MySendEvent();
        }
      }
      catch (System.Exception E)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, E);
      }
    }
  }
}

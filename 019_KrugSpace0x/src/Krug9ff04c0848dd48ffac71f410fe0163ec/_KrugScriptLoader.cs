/*
 * Raises an alarm-service event whenever a subscribed bound value changes, reporting the node
 * reached through an object-model browser. Load resolves two bound values by argument id and
 * subscribes to those flagged IsStartScript. It then creates the browser in _StartUserCode. _Stop
 * unsubscribes using the same tests. OnAttributeChanged forwards every change to MySendEvent,
 * which builds the message text from Value_UserName.
 */
namespace Krug9ff04c0848dd48ffac71f410fe0163ec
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
    
    private Krug.Tools.Binding.BoundValue _Value_UserName;
    
    private Krug.Tools.Binding.BoundValue _Description;
    
    /// <summary>
    /// Created from Client in _StartUserCode, after the subscriptions are made. Until then, or if
    /// creation threw, it stays null, and MySendEvent then ends in its catch.
    /// </summary>
    private Krug.ObjectModel.ObjectModelBrowser browser;
    
    public System.String Value_UserName
    {
      get
      {
        if ((this._Value_UserName == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        }
        return this._Value_UserName.GetValue().AsString;
      }
      // Writes are dropped when no bound value was found at load.
      set
      {
        if ((this._Value_UserName != null))
        {
          this._Value_UserName.SetValue(new AttributeValue(value));
        }
      }
    }
    
    /// <summary>
    /// Read-only, and not used when building the event text.
    /// </summary>
    public System.String Description
    {
      get
      {
        if ((this._Description == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        }
        return this._Description.GetValue().AsString;
      }
    }
    
    private void MySendEvent()
    {
      try
      {
        Krug.ObjectModel.Trees.ObjectTreeNode curNode = this.browser.Node;
        // Only a node whose parent is not a folder produces an event. Otherwise the change is
        // ignored without a trace.
        if ((curNode.Parent.IsFolder == false))
        {
          String messageId = curNode.FullName;
          // The event uses the node's full name as message id, the fixed numbers 3 and 500, and
          // text formed by placing the current Value_UserName in front of a fixed sentence. A null
          // or empty name still sends.
          Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, messageId, 3, 500, string.Format("{0}. Изменено описание параметра.", this.Value_UserName));
        }
      }
      catch (System.Exception E)
      {
        System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, this.Client.FullName, E.Message));
      }
    }
    
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      this.Module = module;
      this.Client = ((Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client));
      // Each argument id resolves to a bound value. A null result leaves that property on its
      // default and skips its subscription.
      this._Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
      this._Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && (this._Value_UserName != null)))
      {
        this._Value_UserName.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && (this._Description != null)))
      {
        this._Description.Advise(this);
      }
      // Start code runs last, so a change arriving between Advise and browser creation finds
      // browser still null.
      this._StartUserCode();
    }
    
    public void _Stop()
    {
      // Each Unadvise repeats the load-time test so it pairs with an Advise made there, as long as
      // the flag and the bound value are unchanged.
      this._StopUserCode();
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && (this._Value_UserName != null)))
      {
        this._Value_UserName.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && (this._Description != null)))
      {
        this._Description.Unadvise(this);
      }
    }
    
    private void _StartUserCode()
    {
      try
      {
        this.browser = ObjectModelBrowser.CreateOnClient(this.Client);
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
        // The sender is ignored: a change in either subscribed value sends the same kind of event.
        this.MySendEvent();
      }
      catch (System.Exception E)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, E);
      }
    }
  }
}

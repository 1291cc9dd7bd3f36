/*
 * Watches four bound arguments of a script module and reports the tree node that owns the script
 * to the alarm service, with a fixed event state of 8 plus the current Name and Value. It only
 * does this while the bound Active and Acked flags are both true. _KrugScriptLoad keeps the module
 * and client descriptor, resolves each bound value by GUID, subscribes this object to those whose
 * argument is flagged IsStartScript, and then runs the start hook. _Stop runs the stop hook and
 * removes the same subscriptions. OnAttributeChanged is the single entry point for change
 * notifications and gates MySendEvent on the two flags.
 */
using System;
using System.Resources;

namespace Krug8109b073f89a4a3e920241d80236dc0c
{
  public sealed class _KrugScriptLoader : MarshalByRefObject, global::Krug.Tools.Binding.IValueChangedCallback, global::Krug.Tools.Scripting.IStandartScript
  {
    #region forwarding

    #endregion

    /// <summary>
    /// Script descriptor from the module; its Owner chain leads to the reported node, and its
    /// FullName appears in error traces.
    /// </summary>
    private global::Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    private global::Krug.Tools.Scripting.ScriptModule Module;
    private global::Krug.Tools.Binding.BoundValue _Name;
    private global::Krug.Tools.Binding.BoundValue _Value;
    /// <summary>
    /// Bound value behind Acked; only a getter is exposed for it, so this script never writes it.
    /// </summary>
    private global::Krug.Tools.Binding.BoundValue _Acked;
    private global::Krug.Tools.Binding.BoundValue _Active;
    public string Name { get { if (_Name == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.String).AsString; } else { return _Name.GetValue().AsString; } } set { if (_Name != null) _Name.SetValue(new global::Krug.Tools.AttributeValue(value)); }}
    public float Value { get { if (_Value == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; } else { return _Value.GetValue().AsSingle; } } set { if (_Value != null) _Value.SetValue(new global::Krug.Tools.AttributeValue(value)); }}
    public bool Acked { get { if (_Acked == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean; } else { return _Acked.GetValue().AsBoolean; } }}
    /// <summary>
    /// If _Active is null, the setter silently does nothing and the getter returns the default of a
    /// fresh Boolean AttributeValue.
    /// </summary>
    public bool Active { get { if (_Active == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean; } else { return _Active.GetValue().AsBoolean; } } set { if (_Active != null) _Active.SetValue(new global::Krug.Tools.AttributeValue(value)); }}
     private void MySendEvent()
     {
        try
        {
           
          // The owner of the script's owner is taken as the node being reported; a failed cast is
          // caught below and nothing is sent.
          Krug.ObjectModel.Trees.ObjectTreeNode node = (Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner;
          Krug.ObjectModel.Trees.ObjectTreeNode parentNode = (Krug.ObjectModel.Trees.ObjectTreeNode)node.Owner;

          // Only nodes whose parent is not a folder produce events.
          if (!parentNode.IsFolder)
          {
             Krug.ObjectModel.Trees.ITaggedObjectTreeNode parentItem = (Krug.ObjectModel.Trees.ITaggedObjectTreeNode)parentNode;
             string itemPath = node.FullName;
             // The state is the constant 8 for every event from this script, with no mapping from
             // another value.
             byte eventState = 8;

             // The path is the node's full name; Name and Value are read at the moment of sending.
             Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,
                string.Format("{0}", itemPath),
                eventState, Name, Value);
          }
          
          
        }
        catch (System.Exception x)
        {
           // Errors are traced with time, client name and message and then swallowed.
           System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
        }
     }
    public void _KrugScriptLoad(global::Krug.Tools.Scripting.ScriptModule module)
    {
      this.Module = module;
      this.Client = (global::Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
      this._Name = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{e5faefc1-deb7-4b25-9050-6d6a69634a7c}"));
      this._Value = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{cf6bc7b0-0164-45ee-bde3-de03083e9994}"));
      this._Acked = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{60f64a85-ea46-4976-ab01-22406612a9ca}"));
      this._Active = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{c68c0e26-13c4-40be-b535-58c3ab3838f9}"));

     // Subscribes only to arguments flagged IsStartScript whose bound value exists; _Stop repeats
     // the same tests to unadvise exactly these.
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{e5faefc1-deb7-4b25-9050-6d6a69634a7c}")).IsStartScript && _Name != null) _Name.Advise(this);
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{cf6bc7b0-0164-45ee-bde3-de03083e9994}")).IsStartScript && _Value != null) _Value.Advise(this);
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{60f64a85-ea46-4976-ab01-22406612a9ca}")).IsStartScript && _Acked != null) _Acked.Advise(this);
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{c68c0e26-13c4-40be-b535-58c3ab3838f9}")).IsStartScript && _Active != null) _Active.Advise(this);

      this._StartUserCode();
    }

    public void _Stop()
    {
      // User stop code runs before any subscription is removed.
      this._StopUserCode();
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{e5faefc1-deb7-4b25-9050-6d6a69634a7c}")).IsStartScript && _Name != null) _Name.Unadvise(this);
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{cf6bc7b0-0164-45ee-bde3-de03083e9994}")).IsStartScript && _Value != null) _Value.Unadvise(this);
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{60f64a85-ea46-4976-ab01-22406612a9ca}")).IsStartScript && _Acked != null) _Acked.Unadvise(this);
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{c68c0e26-13c4-40be-b535-58c3ab3838f9}")).IsStartScript && _Active != null) _Active.Unadvise(this);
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
        // Both flags must be true: Active true with Acked false sends nothing. Because every
        // advised value leads here, a change to Name or Value while both flags hold sends the
        // event again.
        if (this.Active && this.Acked)
        {
           MySendEvent();
        }
      }
      catch (System.Exception ex)
      {
        // Exceptions from reading the flags or from sending are logged as warnings and not
        // rethrown.
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
      }
    }

  }
}

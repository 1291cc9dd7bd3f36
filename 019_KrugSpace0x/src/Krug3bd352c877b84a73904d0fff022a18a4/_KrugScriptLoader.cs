/*
 * Listens to three bound arguments of a script module and forwards them to the alarm service as a
 * simple event about the tree node that owns the script. _KrugScriptLoad stores the module and its
 * client descriptor, resolves each bound value by GUID, and subscribes this object to every value
 * whose argument is flagged IsStartScript. _Stop removes the same subscriptions. Each change
 * notification arrives at OnAttributeChanged, which calls MySendEvent to turn ActiveSubCondition
 * into an event state code and send it together with the current Name and Value. _KrugScriptLoad
 * must run first, because MySendEvent and _Stop both read Client or Module.
 */
using System;
using System.Resources;

namespace Krug3bd352c877b84a73904d0fff022a18a4
{
  public sealed class _KrugScriptLoader : MarshalByRefObject, global::Krug.Tools.Binding.IValueChangedCallback, global::Krug.Tools.Scripting.IStandartScript
  {
    #region forwarding

    #endregion

    /// <summary>
    /// Script descriptor taken from the module; MySendEvent walks its Owner chain to find the tree
    /// node, and the error trace uses its FullName.
    /// </summary>
    private global::Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    private global::Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Stays null if the argument engine has no bound value for this GUID; the matching property
    /// then falls back to a default instead of throwing.
    /// </summary>
    private global::Krug.Tools.Binding.BoundValue _ActiveSubCondition;
    private global::Krug.Tools.Binding.BoundValue _Value;
    private global::Krug.Tools.Binding.BoundValue _Name;
    /// <summary>
    /// Read-only; with no bound value it returns the string of a freshly created String-typed
    /// AttributeValue.
    /// </summary>
    public string ActiveSubCondition { get { if (_ActiveSubCondition == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.String).AsString; } else { return _ActiveSubCondition.GetValue().AsString; } }}
    public float Value { get { if (_Value == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; } else { return _Value.GetValue().AsSingle; } } set { if (_Value != null) _Value.SetValue(new global::Krug.Tools.AttributeValue(value)); }}
    public string Name { get { if (_Name == null) { return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.String).AsString; } else { return _Name.GetValue().AsString; } } set { if (_Name != null) _Name.SetValue(new global::Krug.Tools.AttributeValue(value)); }}
     private void MySendEvent()
     {
        try
        {
           
          // The owner of the script's owner is the node the event reports; if either cast fails,
          // the exception is caught below and no event is sent.
          Krug.ObjectModel.Trees.ObjectTreeNode node = (Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner;
          Krug.ObjectModel.Trees.ObjectTreeNode parentNode = (Krug.ObjectModel.Trees.ObjectTreeNode)node.Owner;

          // Events go out only when the node's parent is not a folder.
          if (!parentNode.IsFolder)
          {
             string itemPath = node.FullName;
             // State 1 is kept whenever ActiveSubCondition matches none of the cases below, for
             // example an empty string.
             byte eventState = 1;

             if (this.ActiveSubCondition != null)
             {
               // Each listed literal maps to its own code, so "ВПГ" gives 2 and "Bad" gives 6;
               // matching is exact and case-sensitive.
               switch ((string)this.ActiveSubCondition)
               {
                  case "НАГ":
                     eventState = 5;
                     break;
                  case "НПГ":
                     eventState = 3;
                     break;
                  case "ВПГ":
                     eventState = 2;
                     break;
                  case "ВАГ":
                     eventState = 4;
                     break;
                  case "Uncertain":
                     eventState = 7;
                     break;
                  case "Bad":
                     eventState = 6;
                     break;
               }
             }

             // The path is the node's full name, and Name and Value are read at send time, so they
             // reflect the bound values as they are now.
             Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,
                string.Format("{0}", itemPath),
                eventState, Name, Value);
          }
          
          
        }
        catch (System.Exception x)
        {
           // Failures are written to the trace with time, client name and message only; the caller
           // never sees them.
           System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
        }
     }
    public void _KrugScriptLoad(global::Krug.Tools.Scripting.ScriptModule module)
    {
      this.Module = module;
      this.Client = (global::Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
      this._ActiveSubCondition = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{18366848-0e6e-401d-ade9-ea2d684f25d6}"));
      this._Value = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{35f969c7-fe1e-47c3-94f6-f4191020adfa}"));
      this._Name = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{1f3f0687-2a15-4b5a-afd1-b6e1e43f2716}"));

     // Subscribes only when the argument is flagged IsStartScript and its bound value exists;
     // _Stop uses the same test, so each Unadvise matches an earlier Advise.
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{18366848-0e6e-401d-ade9-ea2d684f25d6}")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{35f969c7-fe1e-47c3-94f6-f4191020adfa}")).IsStartScript && _Value != null) _Value.Advise(this);
     if (this.Module.ArgumentEngine.GetArgument(new Guid("{1f3f0687-2a15-4b5a-afd1-b6e1e43f2716}")).IsStartScript && _Name != null) _Name.Advise(this);

      this._StartUserCode();
    }

    public void _Stop()
    {
      // User stop code runs before the subscriptions are removed.
      this._StopUserCode();
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{18366848-0e6e-401d-ade9-ea2d684f25d6}")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{35f969c7-fe1e-47c3-94f6-f4191020adfa}")).IsStartScript && _Value != null) _Value.Unadvise(this);
      if (this.Module.ArgumentEngine.GetArgument(new Guid("{1f3f0687-2a15-4b5a-afd1-b6e1e43f2716}")).IsStartScript && _Name != null) _Name.Unadvise(this);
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

    /// <summary>
    /// The sender is ignored, so a change to any subscribed value resends the whole event built
    /// from current values.
    /// </summary>
    public void OnAttributeChanged(global::Krug.Tools.Binding.BoundValue sender)
    {
      try
      {
        MySendEvent();
      }
      catch (System.Exception ex)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
      }
    }

  }
}

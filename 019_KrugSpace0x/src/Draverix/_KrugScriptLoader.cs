/*
 * Turns changes in bound script arguments into alarm-service events for the tree node two owners
 * above the script descriptor. _KrugScriptLoad looks up three bound values by GUID, subscribes
 * this object to those flagged as start-script arguments, and then runs the start hook. _Stop runs
 * the stop hook and removes the same subscriptions. Each change notification calls MySendEvent,
 * which skips the node when its owner is a folder, picks an event type from ActiveSubCondition,
 * and sends that type with Name and Value. Failures go to the trace or the system log and never
 * reach the host.
 */
using System;
using System.Diagnostics;
using Krug.ScriptAPI;

using Krug;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Messages;
using Krug.Tools.Resources;
using Krug.Tools.Collections;
using Krug.Tools.Configuration;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Context;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.AlarmManaging;
using Krug.ObjectModel.AlarmServices;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Resources;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Services;
using Krug.ObjectModel.Services.Addressed;

namespace Draverix
{
#region script class
public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
    /// <summary>
    /// Descriptor of the running script. Its Owner chain locates the node that events are reported
    /// for, and its FullName tags trace messages.
    /// </summary>
    private ScriptDescriptor Client;
    private ScriptModule Module;
    private BoundValue _ActiveSubCondition;
    private BoundValue _Value;
    private BoundValue _Name;
#region attribute presentation
public string ActiveSubCondition
{
    get
    {
        // If the argument is not bound, this returns the string of a freshly built String-typed
        // attribute value, so reads never dereference null.
        if (_ActiveSubCondition == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        return _ActiveSubCondition.GetValue().AsString;
    }
}
public float Value
{
    get
    {
        if (_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        return _Value.GetValue().AsSingle;
    }
    set
    {
        // If the argument is not bound, the write is silently dropped and no error is raised.
        if (_Value != null) _Value.SetValue(new AttributeValue(value));
    }
}
public string Name
{
    get
    {
        if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        return _Name.GetValue().AsString;
    }
    set
    {
        if (_Name != null) _Name.SetValue(new AttributeValue(value));
    }
}
#endregion attribute presentation

#region user functions
// Отправление события типа сообщения. 
// В случае возникновения подактивной уставки события аварийного типа, в остальных - предупредительного.
private void MySendEvent()
{
    try
    {
        // Both casts require the owners to be ObjectTreeNode instances. Any other type throws
        // InvalidCastException, which is caught below and traced, so no event is sent.
        ObjectTreeNode parent = (ObjectTreeNode) Client.Owner.Owner;
        ObjectTreeNode parentfolder = (ObjectTreeNode) parent.Owner;
        // если папка - то выход из функции.
        if (parentfolder.IsFolder) return;

        // Формирование ID источника
        string sourceID = string.Format("{0}", parent.FullName);
        // Формирвоание типа события
        byte alt = (byte) AlarmEventType.OtherWarning;
        // A sub-condition string that matches none of the six cases leaves the type at
        // OtherWarning. For example, a value of "Good" would still send OtherWarning.
        if (ActiveSubCondition != null)
        {
            switch (ActiveSubCondition)
            {
                case "НАГ":
                    alt = (byte) AlarmEventType.OtherPermanent;
                    break;
                case "НПГ":
                    alt = (byte) AlarmEventType.NotPermanentWarning;
                    break;
                case "ВПГ":
                    alt = (byte) AlarmEventType.PermanentWarning;
                    break;
                case "ВАГ":
                    alt = (byte) AlarmEventType.PermanentAlarm;
                    break;
                case "Uncertain":
                    alt = (byte) AlarmEventType.OtherUnacceptance;
                    break;
                case "Bad":
                    alt = (byte) AlarmEventType.OtherOff;
                    break;
            }
        }

        // Name and Value are read from their bound arguments at this moment, so the event carries
        // their current values, not the values at the time of the change.
        AlarmServiceHelper.SendSimpleEvent(Client, sourceID, alt, Name, Value);
    }
    catch (Exception ex)
    {
        // The exception is only traced with the time, the script's full name and the message, so
        // OnAttributeChanged never sees it.
        Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
    }
}
#endregion user functions

public void _KrugScriptLoad(ScriptModule module)
{
    // Module and Client must be set here first, because _Stop and MySendEvent dereference both.
    Module = module;
    Client = (ScriptDescriptor) module.Client;
    _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
    _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
    _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
    // Only arguments flagged IsStartScript and actually bound get a subscription, so changes to
    // any other argument never reach OnAttributeChanged.
    if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise(this);
    // The start hook runs after the subscriptions are made, so a change may already be delivered
    // while it runs.
    this._StartUserCode();
}
public void _Stop()
{
    // These are the same checks as in load, so exactly the subscriptions made there are removed.
    this._StopUserCode();
    if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise(this);
}

#region user code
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
        // One event is sent per notification, whichever subscribed value raised it. Exceptions
        // from MySendEvent are already traced inside it; this handler catches anything else.
        this.MySendEvent();
    }
    catch (Exception e)
    {
        Log.System.TraceData(TraceEventType.Warning, 0, e);
    }
}
#endregion user code
}
#endregion script class
}

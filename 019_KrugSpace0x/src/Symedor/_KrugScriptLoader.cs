/*
 * Sends a fixed-type alarm event for the owning tree node whenever a subscribed argument changes
 * while both Active and Acked are true. _KrugScriptLoad looks up four bound values by GUID,
 * subscribes to those flagged as start-script arguments, and runs the start hook. _Stop runs the
 * stop hook and removes the same subscriptions. MySendEvent climbs two owners from the script
 * descriptor, returns early when that node's owner is a folder, and sends the event with the
 * current Name and Value. Exceptions are traced or logged and never reach the host.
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

namespace Symedor
{
#region script class
public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
    private ScriptDescriptor Client;
    private ScriptModule Module;
    private BoundValue _Name;
    private BoundValue _Value;
    private BoundValue _Acked;
    private BoundValue _Active;
#region attribute presentation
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
public float Value
{
    get
    {
        if (_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        return _Value.GetValue().AsSingle;
    }
    set
    {
        if (_Value != null) _Value.SetValue(new AttributeValue(value));
    }
}
public bool Acked
{
    get
    {
        // This property has no setter, so the script only reads the acknowledgement argument. An
        // unbound read returns a freshly built Boolean-typed value.
        if (_Acked == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
        return _Acked.GetValue().AsBoolean;
    }
}
public bool Active
{
    get
    {
        // Together with Acked, this gates every send in OnAttributeChanged.
        if (_Active == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
        return _Active.GetValue().AsBoolean;
    }
    set
    {
        if (_Active != null) _Active.SetValue(new AttributeValue(value));
    }
}
#endregion attribute presentation

#region user functions
// Отправление события типа сообщения. 
// Отправка происходит только в случае подтверждения и активации Сухого контакта.
private void MySendEvent()
{
    try
    {
        // Both casts require the owners to be ObjectTreeNode instances. Any other type throws, the
        // exception is traced in the catch below, and no event goes out.
        ObjectTreeNode parent = (ObjectTreeNode) Client.Owner.Owner;
        ObjectTreeNode parentfolder = (ObjectTreeNode) parent.Owner;
        // если папка - то выход из функции.
        if (parentfolder.IsFolder) return;
        ITaggedObjectTreeNode taggedFolder = (ITaggedObjectTreeNode) parentfolder;

        // Формирование ID источника
        // Репликационный путь объекта - сервер + имя узла
        // Например: Server/C75/AC_35/GRU_36/GRK_3/GOP_6/SuhK_14/SK
        string sourceID = string.Format("{0}", parent.FullName);
        // Формирвоание типа события
        byte alt = (byte) AlarmEventType.OtherPermanentOutside;
        
        // The type is always OtherPermanentOutside, whatever the argument values are.
        // string.Format with "{0}" makes sourceID equal parent.FullName, or an empty string if
        // that is null.
        AlarmServiceHelper.SendSimpleEvent(Client, sourceID, alt, Name, Value);
    }
    catch (Exception ex)
    {
        // The trace line holds only the time, the script name and the message. The exception is
        // not rethrown.
        Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
    }
}
#endregion user functions

public void _KrugScriptLoad(ScriptModule module)
{
    Module = module;
    Client = (ScriptDescriptor) module.Client;
    // Each bound value is resolved by its fixed argument GUID. The same GUIDs decide which bound
    // values are subscribed here and unsubscribed in _Stop.
    _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
    _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
    _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
    _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
    if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Advise(this);
    // Acked and Active are subscribed under the same IsStartScript rule, so a change in either one
    // re-checks the gate in OnAttributeChanged.
    if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Advise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Advise(this);
    this._StartUserCode();
}
public void _Stop()
{
    // The unsubscribe checks repeat the load conditions, so exactly the subscriptions made at load
    // are removed.
    this._StopUserCode();
    if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Unadvise(this);
    if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Unadvise(this);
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
        // Both flags are read when the notification arrives. For example, if Active turns true
        // while Acked is already true, one event is sent. A later change to Name or Value while
        // both stay true sends another event. Changes that arrive while either flag is false send
        // nothing and are not kept.
        if (Active && Acked)
        {
            this.MySendEvent();
        }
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

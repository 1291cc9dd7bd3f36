/*
 * Sends a warning-type alarm event, with a fixed number and a text built from Value_UserName,
 * whenever a subscribed argument changes. _KrugScriptLoad binds two arguments by GUID, subscribes
 * those flagged as start-script arguments, and then runs the start hook, which creates an
 * ObjectModelBrowser for the client. MySendEvent takes its node from that browser and returns
 * early when the node's parent is a folder. _Stop unsubscribes the same arguments. Failures are
 * traced or logged and do not reach the host.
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

namespace Zalrelia
{
#region script class
public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
    private ScriptDescriptor Client;
    private ScriptModule Module;
    private BoundValue _Value_UserName;
    private BoundValue _Description;


    #region attribute presentation
    public string Value_UserName
    {
        get
        {
            if (_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
            return _Value_UserName.GetValue().AsString;
        }
        set
        {
            if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));
        }
    }
    /// <summary>
    /// This property is read-only. The event text uses Value_UserName, not this value, although
    /// changes to it still trigger an event when it is subscribed.
    /// </summary>
    public string Description
    {
        get
        {
            if (_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
            return _Description.GetValue().AsString;
        }
    }
    #endregion attribute presentation

    #region user functions
    // Отправление события типа сообщения. 
    // Формат изменения описывает разработчик при создании параметра.
    private void MySendEvent()
    {
        try
        {
            // browser is set in _StartUserCode. If creating it failed, browser is null here, and
            // the resulting exception is traced by the catch below instead of sending an event.
            ObjectTreeNode parent = browser.Node;
            // The folder check uses the node's Parent, which this code reaches through the browser
            // rather than through the descriptor's Owner chain.
            ObjectTreeNode parentfolder = (ObjectTreeNode) parent.Parent;
            // если папка - то выход из функции.
            if (parentfolder.IsFolder) return;
            
            // Формирование ID источника
            string sourceID = string.Format("{0}", parent.FullName);
            // The event type is always NotPermanentWarning and 500 is passed as the fourth
            // argument. For example, a Value_UserName of "P1" gives the text "P1. Изменено
            // описание параметра.".
            AlarmServiceHelper.SendSimpleEvent(Client, sourceID, (int) AlarmEventType.NotPermanentWarning, 
                500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
        } catch (Exception ex)
        {
            // The trace line holds only the time, the script name and the message. The exception
            // is not rethrown.
            Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
        }
    }
    #endregion user functions
 
    /// <summary>
    /// Written once by the start hook and read on each notification through MySendEvent.
    /// </summary>
    private ObjectModelBrowser browser;
    public void _KrugScriptLoad(ScriptModule module)
    {
        Module = module;
        Client = (ScriptDescriptor) module.Client;
        // Each bound value is resolved by its fixed argument GUID. The same GUIDs decide which
        // bound values are subscribed here and unsubscribed in _Stop.
        _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
        _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
        if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
        if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Advise(this);
        // The start hook, and with it the browser creation, runs only after the subscriptions
        // above are made.
        this._StartUserCode();
    }
    public void _Stop()
    {
        // The stop hook runs first. The unsubscribe checks then repeat the load conditions, so
        // exactly the subscriptions made at load are removed.
        this._StopUserCode();
        if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Unadvise(this);
    }

    #region user code
    private void _StartUserCode()
    {
        try
        {
            // If this throws, the exception is logged as a warning, browser stays unset, and the
            // load still completes.
            browser = ObjectModelBrowser.CreateOnClient(Client);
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
            // One event is sent for each notification, whichever of the two subscribed arguments
            // changed.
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

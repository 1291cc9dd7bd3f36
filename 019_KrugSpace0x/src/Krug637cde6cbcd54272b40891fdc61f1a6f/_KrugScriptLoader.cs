/*
 * Watches two bound script arguments and, on each notification from an advised one, sends a
 * high-priority simple event that says, with the user name in front, that the lower warning limit
 * was changed. _KrugScriptLoad binds the values by GUID, subscribes this object to start-script
 * arguments and creates the object-model browser in _StartUserCode. OnAttributeChanged forwards
 * every change to MySendEvent, which uses that browser's node and the current user name. _Stop
 * runs the stop hook and then releases the subscriptions. Failures are caught and traced at every
 * stage.
 */
#region Using directives
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.IndexedStore;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.SMS;
using Krug.Tools.Email;
using Krug.Tools.Logging;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Repository;
using Krug.ObjectModel.Osi;
using Krug.ObjectModel.Parameters;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.Runtime;
using Krug.ObjectModel.Values;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Challenges;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.DataAccess;
using Krug.ObjectModel.Templates;
using Krug.ObjectModel.AlarmManaging;
using Krug.ObjectModel.TrendManaging;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.Groups;
using Krug.ObjectModel.AlarmServiceInterfaces;
#endregion using directives
#region Script Loader
namespace Krug637cde6cbcd54272b40891fdc61f1a6f {
    /// <summary>
    /// Implements IValueChangedCallback so that bound values can call OnAttributeChanged. It
    /// derives from MarshalByRefObject so that the host can reach it by reference across
    /// application domains.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {
    #region Script Source
    #endregion Script Source
    /// <summary>
    /// Set in _KrugScriptLoad. MySendEvent uses it both to send the event and to label its trace
    /// line.
    /// </summary>
    private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    private Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Null if the argument engine has no bound value for this GUID. Every use below checks for
    /// that.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _Low;
    private Krug.Tools.Binding.BoundValue _Value_UserName;
    #region Script Arguments
    public System.Single Low {
    	get {
    		// When unbound, the Single comes from a fresh typed AttributeValue rather than from an
    		// exception.
    		if (_Low == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
    		else return _Low.GetValue().AsSingle;
    	}
    	set {
    		// Writes are dropped without notice when unbound.
    		if (_Low != null) _Low.SetValue(new Krug.Tools.AttributeValue(value));
    	}
    }

    public System.String Value_UserName {
    	get {
    		// Read at send time, so the event carries the name current when the change is handled.
    		if (_Value_UserName == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
    		else return _Value_UserName.GetValue().AsString;
    	}
    }
    #endregion Script Arguments
    
    //Подпрограммы
    //Отправляет клиентам сообщение на рабочую станцию (PCTask)
    //1) Аргументы объектов - Полное имя объекта
    //2) Важность - Сообщение будет доставлено в случае корректной работы клиентской части
    //3) Время жизни - 500
    //4) Сообщение - Текст пользователя - изменена нижняя предупредительная граница - Пользовательское событие
    private ObjectModelBrowser browser;
    
    private void MySendEvent() {
      try {
        // browser is null here if CreateOnClient threw in _StartUserCode, and the resulting
        // exception goes to the catch below.
        ObjectTreeNode node = browser.Node;
        // A node whose parent is a folder produces no event.
        if(node.Parent.IsFolder)
          return;
    
        string full_name = node.FullName;
        // {0} takes Value_UserName, so "operator1" yields "operator1. Изменена нижняя
        // предупредительная граница.", meaning the lower warning limit was changed.
        AlarmServiceHelper.SendSimpleEvent(Client, full_name, AlarmPriorities.High, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
      }
      catch(Exception ex) {
        // Traces "time - script full name::message", and the exception does not propagate.
        Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), this.Client.FullName, ex.Message));
      }
    }
    
    // Подпрограммы скрипта
    
    // Конструктор скрипта
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
    	Module = module;
    	// The cast throws before anything is bound if the client is not a ScriptDescriptor.
    	Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
    	// Each GUID must stay identical to the one used for the same argument in Advise and
    	// Unadvise.
    	_Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
    	_Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
    	// Subscribes only when the argument is flagged IsStartScript and actually bound.
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Advise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
    	// The browser is created after the subscriptions are made.
    	_StartUserCode();
    }
    
    // Деструктор скрипта
    public void _Stop() {
    	// The stop hook runs before unsubscribing, and the unsubscribe checks mirror those made at
    	// load.
    	_StopUserCode();
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Unadvise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
    }
    
    private void _StartUserCode() {
    	// Sets browser, which every MySendEvent call depends on. A failure is logged and browser
    	// stays null.
    	try {
    //Здесь можно разместить код, выполняемый при запуске скрипта
      browser = ObjectModelBrowser.CreateOnClient(Client);
      
    	}
    	catch(Exception ex) {
    		// Logs the exception to Log.System at Warning level with event id 0.
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    
    private void _StopUserCode() {
    	// Anything added here runs before the Unadvise calls.
    	try {
    //Здесь можно разместить код, выполняемый при остановке скрипта
    	}
    	catch(Exception ex) {
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    
    // Подпрограмма SetValue-скрипта
    public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender) {
    	// sender is ignored, so either advised argument sends the same event.
    	try {
    //Код, выполняемый при каждом запуске SetValue-скрипта
      MySendEvent();
    	}
    	catch(Exception ex) {
    		// Only exceptions that escape MySendEvent's own catch reach this point.
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    }
}
#endregion Script Loader

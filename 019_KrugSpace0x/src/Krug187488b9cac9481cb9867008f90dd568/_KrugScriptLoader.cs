/*
 * Watches two bound script arguments and, when an advised one changes, sends a high-priority
 * simple event through the alarm service that names the browsed object and says, with the user
 * name in front, that the upper warning limit was changed. _KrugScriptLoad resolves the bound
 * values by GUID, subscribes this object to the start-script ones and then creates the
 * object-model browser in _StartUserCode. _Stop runs the stop hook and then unsubscribes. Every
 * notification enters through OnAttributeChanged, which calls MySendEvent; that method reads the
 * browser node and the user name at send time. Exceptions at each stage are caught and traced
 * rather than passed to the host.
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
namespace Krug187488b9cac9481cb9867008f90dd568 {
    /// <summary>
    /// Implements IValueChangedCallback so that bound values can call OnAttributeChanged. It
    /// derives from MarshalByRefObject so that the host can reach it by reference across
    /// application domains.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {
    #region Script Source
    #endregion Script Source
    /// <summary>
    /// Set once in _KrugScriptLoad from module.Client. MySendEvent uses it as the event sender and
    /// writes its FullName in its trace line.
    /// </summary>
    private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    private Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Stays null when the argument engine has no bound value for the GUID. The properties and
    /// every Advise/Unadvise call check for this.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _Hi;
    private Krug.Tools.Binding.BoundValue _Value_UserName;
    #region Script Arguments
    public System.Single Hi {
    	get {
    		// When unbound, this returns the Single from a fresh typed AttributeValue instead of
    		// throwing.
    		if (_Hi == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
    		else return _Hi.GetValue().AsSingle;
    	}
    }

    public System.String Value_UserName {
    	get {
    		// Read when MySendEvent builds the message, so the event carries the name that is
    		// current at that moment. When unbound, the result comes from a fresh String-typed
    		// AttributeValue.
    		if (_Value_UserName == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
    		else return _Value_UserName.GetValue().AsString;
    	}
    	set {
    		// Writes are dropped without notice when no bound value exists.
    		if (_Value_UserName != null) _Value_UserName.SetValue(new Krug.Tools.AttributeValue(value));
    	}
    }
    #endregion Script Arguments
    
    //Подпрограммы
    //Отправляет клиентам сообщение на рабочую станцию (PCTask)
    //1) Аргументы объектов - Полное имя объекта
    //2) Важность - Сообщение будет доставлено в случае корректной работы клиентской части
    //3) Время жизни - 500
    //4) Сообщение - Текст пользователя - изменена верхняя предупредительная граница - Пользовательское событие
    private ObjectModelBrowser browser;
    
    private void MySendEvent() {
      try {
        // If CreateOnClient failed in _StartUserCode, browser is null here, and the exception
        // lands in the catch below.
        ObjectTreeNode node = browser.Node;
        // When the node sits directly under a folder, the method returns and no event is sent.
        if(node.Parent.IsFolder)
          return;
    
        string full_name = node.FullName;
        // {0} takes Value_UserName, so a user name "operator1" produces "operator1. Изменена
        // верхняя предупредительная граница.", meaning the upper warning limit was changed.
        AlarmServiceHelper.SendSimpleEvent(Client, full_name, AlarmPriorities.High, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
      }
      catch(Exception ex) {
        // Errors are written to Trace as "time - script full name::message" and do not reach
        // OnAttributeChanged's catch.
        Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), this.Client.FullName, ex.Message));
      }
    }
    
    // Подпрограммы скрипта
    
    // Конструктор скрипта
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
    	Module = module;
    	// The cast throws InvalidCastException before any argument is bound if the module's client
    	// is not a ScriptDescriptor.
    	Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
    	// Each GUID must match the one used for the same argument in the Advise and Unadvise lines
    	// below.
    	_Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
    	_Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
    	// Only arguments flagged IsStartScript subscribe this object, so only their changes run
    	// OnAttributeChanged.
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Advise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
    	// Runs after the subscriptions, so browser is the last thing set up.
    	_StartUserCode();
    }
    
    // Деструктор скрипта
    public void _Stop() {
    	// The stop hook runs first. Unsubscribing then uses the same checks as loading, so each
    	// Advise is paired with an Unadvise.
    	_StopUserCode();
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
    }
    
    private void _StartUserCode() {
    	// The browser created here is reused by every later MySendEvent. If creation fails, the
    	// error is only logged and browser stays null.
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
    	// Anything added here runs before the Unadvise calls in _Stop.
    	try {
    //Здесь можно разместить код, выполняемый при остановке скрипта
    	}
    	catch(Exception ex) {
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    
    // Подпрограмма SetValue-скрипта
    public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender) {
    	// sender is ignored, so a change in either advised argument sends the same event.
    	try {
    //Код, выполняемый при каждом запуске SetValue-скрипта
      MySendEvent();
    	}
    	catch(Exception ex) {
    		// Reached only by exceptions that escape MySendEvent's own handler.
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    }
}
#endregion Script Loader

/*
 * Watches two bound script arguments and, when an advised one changes, sends a high-priority
 * simple event that names the browsed object and says, with the user name in front, that the upper
 * pre-alarm limit was changed. _KrugScriptLoad binds the values by GUID, subscribes this object to
 * start-script arguments and creates the object-model browser. OnAttributeChanged passes every
 * notification to MySendEvent, which reads the node and the user name at send time. _Stop runs the
 * stop hook and then unsubscribes. Exceptions are caught and traced at each stage rather than
 * passed to the host.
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
namespace Krugd0be728e5cbd4bd6a7f50e7402b5acd0 {
    /// <summary>
    /// Implements IValueChangedCallback so that bound values can call OnAttributeChanged. It
    /// derives from MarshalByRefObject so that the host can reach it by reference across
    /// application domains.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {
    #region Script Source
    #endregion Script Source
    /// <summary>
    /// Set in _KrugScriptLoad. It is used as the event sender and in the trace line of MySendEvent.
    /// </summary>
    private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    private Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Null if the engine has no bound value for this GUID; the property and the Advise/Unadvise
    /// calls test for that.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _HiHi;
    private Krug.Tools.Binding.BoundValue _Value_UserName;
    #region Script Arguments
    public System.Single HiHi {
    	get {
    		// When unbound, returns the Single from a fresh typed AttributeValue instead of
    		// throwing.
    		if (_HiHi == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
    		else return _HiHi.GetValue().AsSingle;
    	}
    	set {
    		// Writes are ignored when unbound.
    		if (_HiHi != null) _HiHi.SetValue(new Krug.Tools.AttributeValue(value));
    	}
    }

    public System.String Value_UserName {
    	get {
    		// Read when the message is built, so the current name is used.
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
    //4) Сообщение - Текст пользователя - изменена верхняя предаварийная граница - Пользовательское событие
    private ObjectModelBrowser browser;
    
    private void MySendEvent() {
      try {
        // browser is null if CreateOnClient threw earlier, and the error then goes to the catch
        // below.
        ObjectTreeNode node = browser.Node;
        // A node whose parent is a folder produces no event.
        if(node.Parent.IsFolder)
          return;
    
        string full_name = node.FullName;
        // {0} takes Value_UserName, so "operator1" yields "operator1. Изменена верхняя
        // предаварийная граница.", meaning the upper pre-alarm limit was changed.
        AlarmServiceHelper.SendSimpleEvent(Client, full_name, AlarmPriorities.High, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
      }
      catch(Exception ex) {
        // Failures are traced as "time - script full name::message" and are not rethrown.
        Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), this.Client.FullName, ex.Message));
      }
    }
    
    // Подпрограммы скрипта
    
    // Конструктор скрипта
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
    	Module = module;
    	// The cast throws before any binding if the client is not a ScriptDescriptor.
    	Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
    	// Each GUID must match the one used for the same argument in Advise and Unadvise.
    	_HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
    	_Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
    	// Only bound start-script arguments subscribe this object.
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
    	// The browser is set up after the subscriptions are made.
    	_StartUserCode();
    }
    
    // Деструктор скрипта
    public void _Stop() {
    	// The stop hook runs before unsubscribing, and the checks match those at load.
    	_StopUserCode();
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
    }
    
    private void _StartUserCode() {
    	// Creates the browser that every MySendEvent call needs. A failure is only logged.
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
    		// Handles only exceptions that escape MySendEvent's own catch.
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    }
}
#endregion Script Loader

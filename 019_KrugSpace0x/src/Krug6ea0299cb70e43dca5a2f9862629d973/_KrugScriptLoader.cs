/*
 * Watches two bound script arguments and, when an advised one changes, raises a high-priority
 * simple event through the alarm service saying, with the user name in front, that the lower
 * pre-alarm limit was changed. _KrugScriptLoad binds the arguments by GUID, subscribes to
 * start-script ones and then creates the object-model browser. OnAttributeChanged hands each
 * change to MySendEvent, which reads the browser node and the user name at that moment. _Stop runs
 * the stop hook and then unsubscribes. Each stage catches its exceptions and traces them.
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
namespace Krug6ea0299cb70e43dca5a2f9862629d973 {
    /// <summary>
    /// Implements IValueChangedCallback so that bound values can call OnAttributeChanged. It
    /// derives from MarshalByRefObject so that the host can reach it by reference across
    /// application domains.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {
    #region Script Source
    #endregion Script Source
    /// <summary>
    /// Assigned in _KrugScriptLoad. It is the sender passed to SendSimpleEvent and the name written
    /// in the trace line.
    /// </summary>
    private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    private Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Remains null when no bound value exists for its GUID, and each use checks for that.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _LowLow;
    private Krug.Tools.Binding.BoundValue _Value_UserName;
    #region Script Arguments
    public System.Single LowLow {
    	get {
    		// When unbound, returns the Single from a fresh typed AttributeValue instead of
    		// throwing.
    		if (_LowLow == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
    		else return _LowLow.GetValue().AsSingle;
    	}
    }

    public System.String Value_UserName {
    	get {
    		// Read inside MySendEvent, so the message uses the value current at send time.
    		if (_Value_UserName == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
    		else return _Value_UserName.GetValue().AsString;
    	}
    	set {
    		// No write happens when unbound.
    		if (_Value_UserName != null) _Value_UserName.SetValue(new Krug.Tools.AttributeValue(value));
    	}
    }
    #endregion Script Arguments
    
    //Подпрограммы
    //Отправляет клиентам сообщение на рабочую станцию (PCTask)
    //1) Аргументы объектов - Полное имя объекта
    //2) Важность - Сообщение будет доставлено в случае корректной работы клиентской части
    //3) Время жизни - 500
    //4) Сообщение - Текст пользователя - изменена нижняя предаварийная граница - Пользовательское событие
    private ObjectModelBrowser browser;
    
    private void MySendEvent() {
      try {
        // If browser was never created because CreateOnClient threw, this dereference fails and
        // the catch below handles it.
        ObjectTreeNode node = browser.Node;
        // Directly under a folder, the method returns without sending.
        if(node.Parent.IsFolder)
          return;
    
        string full_name = node.FullName;
        // {0} takes Value_UserName, so "operator1" gives "operator1. Изменена нижняя предаварийная
        // граница.", meaning the lower pre-alarm limit was changed.
        AlarmServiceHelper.SendSimpleEvent(Client, full_name, AlarmPriorities.High, 500, string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
      }
      catch(Exception ex) {
        // Errors become a Trace line "time - script full name::message" and do not propagate.
        Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), this.Client.FullName, ex.Message));
      }
    }
    
    // Подпрограммы скрипта
    
    // Конструктор скрипта
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
    	Module = module;
    	// The cast throws InvalidCastException before any binding if the client is not a
    	// ScriptDescriptor.
    	Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
    	// GUIDs must match those used in the Advise and Unadvise lines for the same argument.
    	_LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
    	_Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
    	// Only bound start-script arguments subscribe, so only they trigger OnAttributeChanged.
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
    	// The browser is created last, after the subscriptions.
    	_StartUserCode();
    }
    
    // Деструктор скрипта
    public void _Stop() {
    	// Stop hook first, then unsubscribe with the same checks as load, pairing each Advise.
    	_StopUserCode();
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
    }
    
    private void _StartUserCode() {
    	// browser is created once here and used by every send. If creation fails, the error is
    	// only logged.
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
    	// sender is not consulted, so a change in either argument sends the same event.
    	try {
    //Код, выполняемый при каждом запуске SetValue-скрипта
      MySendEvent();
    	}
    	catch(Exception ex) {
    		// Catches only what escapes MySendEvent's own handler.
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    }
}
#endregion Script Loader

/*
 * Keeps an RtfText client's Text in step with the Low binding. When its reaction starts, it runs
 * an input-field action and then sends a warning event saying the lower warning limit was changed.
 * _KrugScriptLoad resolves the Low and Param_UserName bindings by GUID, finds Transformation_Text
 * and the reaction by name, and subscribes both through EventProxy objects. It then runs the start
 * hook, which creates the ObjectModelBrowser that MySendEvent reads. _Stop detaches both handlers
 * with the same proxies.
 */
#pragma warning disable 1591
namespace Kruga0b16af7120f4cfe989bb2c112b8451c {
    using System;
    using System.Diagnostics;
    using Krug.Tools;
    using Krug.Tools.Logging;
    using Krug.Tools.Binding;
    using Krug.Tools.Scripting.EventsBasedScripting;
    using Krug.Tools.Scripting;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Trees;
    using Krug.ObjectModel.AlarmServiceInterfaces;
    using Krug.Channels;
    using Krug.Channels.DataTypes;
    using Krug.GraphicEngine;
    using Krug.GraphicEngine.Primitives;
    using Krug.GraphicEngine.Algorithms.OpcControl;
    using Krug.GraphicEngine.Algorithms.Graphics;
    using Krug.GraphicEngine.Algorithms.Navigation;
    using Krug.GraphicEngine.Algorithms.ActiveObjects;
    using Krug.GraphicEngine.Algorithms.Common;
    using System.Runtime.InteropServices;
#pragma warning disable 67
#pragma warning disable 219
    



    
    /// <summary>
    /// Обработчик скрипта для объекта "Text".
    /// </summary>
    [ScriptClass]
    public sealed class _KrugScriptLoader : 
         MarshalByRefObject, 
        IStandartScript {
        private RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
         private EventProxy _OnOnTransformationText_Proxy;
         private EventProxy _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy;
         private RtfText _primitive;
         private Krug.GraphicEngine.Transformation Transformation_Text;
         /// <summary>
         /// The reaction source is looked up by this same name in _KrugScriptLoad, and its
         /// ReactionStart drives the input-field step and the alarm event.
         /// </summary>
         private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction188817be4bb04962a6f2b1fa86a2c76d;
         private Krug.Tools.Binding.BoundValue _Low;
         /// <summary>
         /// Param_UserName is read only when an event message is built, whereas Low goes to the
         /// text transform as the binding object itself.
         /// </summary>
         private Krug.Tools.Binding.BoundValue _Param_UserName;
        
        /// <summary>
        /// Предупредительный нижний Уставка.
        /// </summary>
        [Reactive]
        public float Low 
        { 
           get { 
              // Unbound, Low reads as a fresh Single-typed AttributeValue converted to float;
              // bound, it converts the current value on each read.
              return _Low == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle : _Low.GetValue().AsSingle; 
           }
           set { 
               if (_Low != null) 
                   _Low.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Имя пользователя.
        /// </summary>
        [Reactive]
        public string Param_UserName 
        { 
           get { 
              // An unbound user name yields the default string of a String-typed AttributeValue,
              // and that string then goes into the event message.
              return _Param_UserName == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString : _Param_UserName.GetValue().AsString; 
           }
           set { 
               if (_Param_UserName != null) 
                   _Param_UserName.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Загрузка модуля.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) { 
            Module = module;
            Client = (RtfText)module.Client;
           // Both GUID lookups need an ArgumentEngineWithBoundValues; any other engine type throws
           // InvalidCastException, and nothing gets subscribed.
           _Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("328ee32e-4b3c-4339-bdbc-aa012be4c46d"));
           _Param_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6ec84b5c-331a-49a8-8ffb-36362bdce659"));
           _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
           _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = new EventProxy(new EventHandler(OnReaction188817be4bb04962a6f2b1fa86a2c76d));
           _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive"); 
           Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text"); 
           Reaction188817be4bb04962a6f2b1fa86a2c76d = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction188817be4bb04962a6f2b1fa86a2c76d"); 
           Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent; 
           // Both handlers become live here, before the start hook has created browser.
           Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart += _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent; 
           
           
            // Runs after the subscriptions. Until it has assigned browser, MySendEvent's read of
            // browser.Node fails and ends in MySendEvent's own catch.
            _StartUserCode();
        }
        /// <summary>
        /// Остановка модуля.
        /// </summary>
        public void _Stop() {
            // The stop hook runs first, then each event is detached with its stored proxy. The
            // fields are nulled afterwards, so _Stop relies on being called once after a full
            // load.
            _StopUserCode();
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart -= _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction188817be4bb04962a6f2b1fa86a2c76d = null;
        }    
 private void OnOnTransformationText(object sender, EventArgs e) {
  try {
     Krug.GraphicEngine.Algorithms.InOutValuePairCollection param5 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();     	string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Low /* Предупредительный нижний Уставка */, param5, Client /* i */, new System.Guid("b2f37bd7-bc9f-42bd-85b9-141e366d391c") /* Снимок */);

     // Only a returned string replaces Text; a throwing call or a null result leaves the old Text
     // and is logged below.
     Client.Text = result.ToString();   

 } catch(Exception ex) {
Krug.Tools.Logging.Log.System.TraceData(
          TraceEventType.Warning, 
          (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
          ex);
 }
 }
 
 private void OnReaction188817be4bb04962a6f2b1fa86a2c76d(object sender, EventArgs e) {
  try {
     	// Runs the input-field step for this client first. If it throws, the catch below logs it
     	// and MySendEvent is skipped, so no event is sent.
     	Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client /* i */, new System.Guid("ea0e65b7-fab8-4b52-9d80-7ac9b91ff501") /* Поле ввода */);
     	// MySendEvent handles errors from its own body and writes them to Trace rather than to
     	// this log.
     	MySendEvent();
 } catch(Exception ex) {
Krug.Tools.Logging.Log.System.TraceData(
          TraceEventType.Warning, 
          (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
          ex);
 }
 }
 #region КодаПользователя 

/// <summary>
/// Created once by _StartUserCode from Client, and read by MySendEvent for the object-tree node
/// whose full name goes into the event.
/// </summary>
private ObjectModelBrowser browser;

/// <summary>
/// Логика для отправки событий алармов и уведомлений в "Служу оказания аварийных событий.
/// </summary>
private void MySendEvent()
{
  try
  {
    // The node is taken from browser at send time; a null browser or a null node throws here and
    // ends in the catch.
    ObjectTreeNode node = browser.Node;
    // When the node's parent is a folder, nothing is sent and the method returns quietly; a null
    // Parent throws into the catch.
    if (node.Parent.IsFolder)
      return;

    string objectModelDomainName = node.FullName;

    // Group and record type are constants, so every event from this script carries group 500 and
    // the Warning record type.
    const int groupId = 500;
	const int typeRecord =  (int)Krug.ObjectModel.AlarmServiceInterfaces.Event.EventRecordType.Warning;  // 3.
    // Param_UserName fills {0}: for user op1 the text becomes "op1. Изменена нижняя
    // предупредительная граница."; a null name formats as empty, so the text starts with the
    // period.
    const string message = "{0}. Изменена нижняя предупредительная граница.";
    
    // Sends through AlarmServiceHelper with Client as the sending object; the user name is read
    // from its binding at this moment.
    AlarmServiceHelper.SendSimpleEvent(Client, objectModelDomainName, typeRecord, groupId, string.Format(message, Param_UserName)); 
  }
  catch(Exception ex) {
    // Failures here go to System.Diagnostics.Trace as "time - client full name::message", not to
    // the system script-error log.
    Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
  }
}

/// <summary>
/// Метод выполняется при запуске скрипта.
/// </summary>
private void _StartUserCode() {
   try {
      // The browser is created from Client. If this throws, the failure is logged and browser
      // stays null for every later MySendEvent.
      browser = ObjectModelBrowser.CreateOnClient(Client);
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      ex);
   }
}

/// <summary>
/// Метод выполняется при остановке скрипта.
/// </summary>
private void _StopUserCode() {
   try {
   
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      ex);
   }
}
#endregion КодаПользователя
}
}


namespace Kruga0b16af7120f4cfe989bb2c112b8451c.BindsFactory 
{
    using System;
    using System.Diagnostics;
    using Krug.Tools;
    using Krug.Tools.Logging;
    using Krug.Tools.Binding;
    using Krug.Tools.Scripting.EventsBasedScripting;
    using Krug.Tools.Scripting;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Trees;
    using Krug.ObjectModel.AlarmServiceInterfaces;
    using Krug.Channels;
    using Krug.Channels.DataTypes;
    using System.Runtime.InteropServices;

     
}


// =====================================

namespace Kruga0b16af7120f4cfe989bb2c112b8451c.ReactionsFactory 
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using Krug.Tools;
    using Krug.Tools.Logging;
    using Krug.Tools.Scripting;
    using Krug.GraphicEngine;
    using Krug.GraphicEngine.Algorithms.Reactions;
    using Krug.GraphicEngine.Algorithms.OpcControl;
    using Krug.Channels;
    using Krug.Channels.DataTypes;
    using Krug.GraphicEngine.Algorithms.Graphics;
    using Krug.GraphicEngine.Algorithms.Navigation;
    using Krug.GraphicEngine.Algorithms.ActiveObjects;
    using Krug.GraphicEngine.Primitives;
    using Krug.GraphicEngine.Algorithms.Common;
    using Krug.Tools.Scripting.EventsBasedScripting;
    
     
}
#pragma warning restore 67
#pragma warning restore 219
#pragma warning restore 1591

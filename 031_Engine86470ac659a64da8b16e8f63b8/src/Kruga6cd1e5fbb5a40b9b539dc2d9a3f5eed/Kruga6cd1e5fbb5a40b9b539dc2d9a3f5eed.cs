/*
 * Keeps an RtfText client's Text in step with the Low binding. On each start of its reaction, it
 * runs an input-field action and sends a warning event saying the lower warning limit changed. It
 * uses the same argument GUIDs and transform GUID as the script in namespace
 * Kruga0b16af7120f4cfe989bb2c112b8451c, and differs in its reaction name and input-field GUID.
 * _KrugScriptLoad resolves the bindings, looks up both event sources by name, subscribes through
 * kept EventProxy objects and then creates the browser in the start hook. _Stop undoes the
 * subscriptions with the same proxies.
 */
#pragma warning disable 1591
namespace Kruga6cd1e5fbb5a40b9b539dc2d9a3f5eed {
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
         /// <summary>
         /// One kept proxy per subscribed event; _Stop removes exactly these delegates, so they
         /// must not be replaced while the script runs.
         /// </summary>
         private EventProxy _OnOnTransformationText_Proxy;
         private EventProxy _OnReactiona575924e29e7e538cf31ffc1e7340210_Proxy;
         private RtfText _primitive;
         private Krug.GraphicEngine.Transformation Transformation_Text;
         /// <summary>
         /// Looked up by its own name as an event source; its ReactionStart triggers the
         /// input-field step followed by the alarm event.
         /// </summary>
         private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona575924e29e7e538cf31ffc1e7340210;
         private Krug.Tools.Binding.BoundValue _Low;
         /// <summary>
         /// Read through the Param_UserName property only when MySendEvent formats its message.
         /// </summary>
         private Krug.Tools.Binding.BoundValue _Param_UserName;
        
        /// <summary>
        /// Предупредительный нижний Уставка
        /// </summary>
        [Reactive]
        public float Low 
        { 
           get { 
              // An unbound Low reads as the float of a fresh Single-typed AttributeValue rather
              // than throwing.
              return _Low == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle : _Low.GetValue().AsSingle; 
           }
           set { 
               // Writes to an unbound Low are discarded.
               if (_Low != null) 
                   _Low.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Имя пользователя
        /// </summary>
        [Reactive]
        public string Param_UserName 
        { 
           get { 
              // An unbound user name becomes the default AsString of a String-typed
              // AttributeValue, and that value ends up in the event text.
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
            // Module must be stored before any lookup, because the argument engine and the event
            // sources come from it.
            Module = module;
            Client = (RtfText)module.Client;
           // The argument engine must be an ArgumentEngineWithBoundValues, or this cast throws
           // InvalidCastException and neither event gets subscribed.
           _Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("328ee32e-4b3c-4339-bdbc-aa012be4c46d"));
           _Param_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6ec84b5c-331a-49a8-8ffb-36362bdce659"));
           _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
           _OnReactiona575924e29e7e538cf31ffc1e7340210_Proxy = new EventProxy(new EventHandler(OnReactiona575924e29e7e538cf31ffc1e7340210));
           _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive"); 
           Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text"); 
           // If the source under this name is not a Reaction, the cast throws before either
           // subscription is made.
           Reactiona575924e29e7e538cf31ffc1e7340210 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiona575924e29e7e538cf31ffc1e7340210"); 
           Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent; 
           // Both handlers are live from here, before the start hook has assigned browser.
           Reactiona575924e29e7e538cf31ffc1e7340210.ReactionStart += _OnReactiona575924e29e7e538cf31ffc1e7340210_Proxy.OnEvent; 
           
           
            // The start hook must succeed for MySendEvent to reach the alarm service, because it
            // is the only place browser is assigned.
            _StartUserCode();
        }
        /// <summary>
        /// Остановка модуля.
        /// </summary>
        public void _Stop() {
            // The user stop code runs first, then both events are detached with the stored
            // proxies. The fields are then nulled, so _Stop is meant for one call after a full
            // load.
            _StopUserCode();
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            Reactiona575924e29e7e538cf31ffc1e7340210.ReactionStart -= _OnReactiona575924e29e7e538cf31ffc1e7340210_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _OnReactiona575924e29e7e538cf31ffc1e7340210_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reactiona575924e29e7e538cf31ffc1e7340210 = null;
        }    
 private void OnOnTransformationText(object sender, EventArgs e) {
  try {
     Krug.GraphicEngine.Algorithms.InOutValuePairCollection param5 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();     	string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Low /* Предупредительный нижний Уставка */, param5, Client /* i */, new System.Guid("b2f37bd7-bc9f-42bd-85b9-141e366d391c") /* Снимок */);

     // Text is replaced only by a returned string; an exception, including one from a null result,
     // keeps the old Text and is logged.
     Client.Text = result.ToString();   

 } catch(Exception ex) {
// Logged as a warning under ScriptError and swallowed.
Krug.Tools.Logging.Log.System.TraceData(
          TraceEventType.Warning, 
          (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
          ex);
 }
 }
 
 private void OnReactiona575924e29e7e538cf31ffc1e7340210(object sender, EventArgs e) {
  try {
     	// The input-field step must return normally for the event to be sent; a throw here skips
     	// MySendEvent and is logged by the catch below.
     	Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client /* i */, new System.Guid("c03d7725-7194-45a5-b6d0-0f53c25b44e5") /* Поле ввода */);
     	// Errors inside MySendEvent are written to Trace by its own catch and do not reach this
     	// handler's log.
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
/// Set once in _StartUserCode; stays null if that creation fails.
/// </summary>
private ObjectModelBrowser browser;

/// <summary>
/// Логика для отправки событий алармов и уведомлений в "Служу оказания аварийных событий.
/// </summary>
private void MySendEvent()
{
  try
  {
    // Reading Node through a null browser throws, and MySendEvent's catch takes it.
    ObjectTreeNode node = browser.Node;
    // An event is sent only when the node's parent is not a folder; otherwise the method ends
    // quietly with no trace output.
    if (node.Parent.IsFolder)
      return;

    // The full name of the node, not of Client, is passed as the event's domain name.
    string objectModelDomainName = node.FullName;

    // Fixed group 500 and the Warning record type go with every event sent here.
    const int groupId = 500;
	const int typeRecord =  (int)Krug.ObjectModel.AlarmServiceInterfaces.Event.EventRecordType.Warning;  // 3.
    // Example: with Param_UserName set to op1, the message reads "op1. Изменена нижняя
    // предупредительная граница."; a null name leaves only the text after {0}.
    const string message = "{0}. Изменена нижняя предупредительная граница.";
    
    // The user name is fetched from its binding at this point, so the event reports the value
    // current when the reaction starts.
    AlarmServiceHelper.SendSimpleEvent(Client, objectModelDomainName, typeRecord, groupId, string.Format(message, Param_UserName)); 
  }
  catch(Exception ex) {
    // Failures are traced as "time - Client.FullName::message" through System.Diagnostics.Trace
    // instead of the script-error log.
    Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
  }
}

/// <summary>
/// Метод выполняется при запуске скрипта.
/// </summary>
private void _StartUserCode() {
   try {
      // Creates the browser from Client. A failure is logged with this script's name, and later
      // MySendEvent calls then fail into their own catch.
      browser = ObjectModelBrowser.CreateOnClient(Client);
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      "При выполнении _StartUserCode в скрипте Kruga6cd1e5fbb5a40b9b539dc2d9a3f5eed возникла ошибка.",
	      ex);
   }
}

/// <summary>
/// Метод выполняется при остановке скрипта.
/// </summary>
private void _StopUserCode() {
   // Empty user stop hook; failures would be logged and would not prevent unsubscribing.
   try {
   
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      "При выполнении _StopUserCode в скрипте Kruga6cd1e5fbb5a40b9b539dc2d9a3f5eed возникла ошибка.",
	      ex);
   }
}

#endregion КодаПользователя
}
}


namespace Kruga6cd1e5fbb5a40b9b539dc2d9a3f5eed.BindsFactory 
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

namespace Kruga6cd1e5fbb5a40b9b539dc2d9a3f5eed.ReactionsFactory 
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

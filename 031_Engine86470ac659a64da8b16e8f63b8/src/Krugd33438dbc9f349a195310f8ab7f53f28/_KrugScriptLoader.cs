/*
 * Keeps an RtfText client's Text in step with the HiHi binding. On each start of its reaction, it
 * runs an input-field action and then sends a warning event saying the upper pre-alarm limit
 * changed. _KrugScriptLoad resolves HiHi and Param_UserName by GUID, finds Transformation_Text and
 * the reaction by name and subscribes both through kept EventProxy objects. It then runs the start
 * hook, which creates the ObjectModelBrowser used by MySendEvent. _Stop runs the stop hook and
 * removes both subscriptions with those proxies.
 */
#pragma warning disable 1591
namespace Krugd33438dbc9f349a195310f8ab7f53f28 {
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
    using Krug.GraphicEngine;
    using Krug.GraphicEngine.Primitives;
#pragma warning disable 67
#pragma warning disable 219

    /// <summary>
    /// Обработчик скрипта для объекта "Text".
    /// </summary>
    [ScriptClass]
    public sealed class _KrugScriptLoader : 
         MarshalByRefObject, 
        IStandartScript {
        /// <summary>
        /// Client is read and written by the transform handler, and it is also the sender passed to
        /// AlarmServiceHelper.
        /// </summary>
        private RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
         private EventProxy _OnOnTransformationText_Proxy;
         /// <summary>
         /// Each event has its own stored proxy; _Stop must detach with these exact instances, or
         /// the handlers stay attached.
         /// </summary>
         private EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
         private RtfText _primitive;
         private Krug.GraphicEngine.Transformation Transformation_Text;
         /// <summary>
         /// Looked up by this name in _KrugScriptLoad; its ReactionStart drives the input-field
         /// step and the event.
         /// </summary>
         private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction733956c041684465894f0fa9a6c54ca0;
         private Krug.Tools.Binding.BoundValue _HiHi;
         /// <summary>
         /// Only MySendEvent reads Param_UserName, when it formats the message.
         /// </summary>
         private Krug.Tools.Binding.BoundValue _Param_UserName;
        
        /// <summary>
        /// Аварийная верхняя уставка.
        /// </summary>
        [Reactive]
        public float HiHi 
        { 
           get { 
              // Unbound, HiHi reads as the float of a default Single-typed AttributeValue; bound,
              // it converts the current value on every read.
              return _HiHi == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle : _HiHi.GetValue().AsSingle; 
           }
           set { 
               // Writes to an unbound HiHi are silently dropped.
               if (_HiHi != null) 
                   _HiHi.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Имя пользователя.
        /// </summary>
        [Reactive]
        public string Param_UserName 
        { 
           get { 
              // Unbound, the user name is the default AsString of a String-typed AttributeValue,
              // and that value goes into the event message.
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
            // Module is stored before anything else, because every lookup below goes through it.
            Module = module;
            Client = (RtfText)module.Client;
           // Both lookups need an ArgumentEngineWithBoundValues; any other engine type throws
           // InvalidCastException, and the load stops before any subscription.
           _HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
           _Param_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));
           _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
           _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new EventProxy(new EventHandler(OnReaction733956c041684465894f0fa9a6c54ca0));
           _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive"); 
           Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text"); 
           // If the source under this name is not a Reaction, the cast throws before either event
           // is wired.
           Reaction733956c041684465894f0fa9a6c54ca0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0"); 
           Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent; 
           // Both handlers are live from here, before browser exists.
           Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent; 
           
            // The start hook is the only place browser is assigned, so events can be sent only
            // after it succeeds.
            _StartUserCode();
        }
        /// <summary>
        /// Остановка модуля.
        /// </summary>
        public void _Stop() {
            // The stop hook runs first, then each event is detached with its stored proxy; the
            // nulling below means _Stop expects exactly one call after a full load.
            _StopUserCode();
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction733956c041684465894f0fa9a6c54ca0 = null;
        }    
 private void OnOnTransformationText(object sender, EventArgs e) {
  try {
     // A fresh, empty collection is passed on every transformation, so nothing carries over
     // through it from one call to the next.
     Krug.GraphicEngine.Algorithms.InOutValuePairCollection param5 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
     string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _HiHi, param5, Client, new System.Guid("bd8f0ab0-70ac-4473-93c6-be1ce044e552"));

     // Text is replaced only by a returned string; a throw, or a null result whose ToString
     // throws, keeps the old text and is logged.
     Client.Text = result.ToString();   

 } catch(Exception ex) {
// A ScriptError warning is logged, and the exception stops here.
Krug.Tools.Logging.Log.System.TraceData(
          TraceEventType.Warning, 
          (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
          ex);
 }
 }
 
 private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, EventArgs e) {
  try {
     // The input-field step has to return normally for the event to be sent; if it throws,
     // MySendEvent is skipped and the catch logs the error.
     Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new System.Guid("a374d62a-d507-4dbc-88a5-2737707dc7cf"));
     // MySendEvent reports its own failures through Trace, so they do not show up in this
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
/// Set once from Client by _StartUserCode, and null if that creation failed.
/// </summary>
private ObjectModelBrowser browser;

/// <summary>
/// Отправка события об изменении границы в службу аварийных событий.
/// </summary>
private void MySendEvent()
{
  try
  {
    // A null browser or a null node throws here, and the exception ends in the catch below.
    ObjectTreeNode node = browser.Node;
    // Nodes whose parent is a folder produce no event, and the method returns without any trace
    // output.
    if (node.Parent.IsFolder)
      return;

    // The node's full name, not the client's, is sent as the domain name.
    string objectModelDomainName = node.FullName;

    // Every event from this script uses group 500 and the Warning record type.
    const int groupId = 500;
	const int typeRecord =  (int)Krug.ObjectModel.AlarmServiceInterfaces.Event.EventRecordType.Warning;  // 3.
    // With Param_UserName op1 the text is "op1. Изменена верхняя предаварийная граница."; a null
    // name formats as empty.
    const string message = "{0}. Изменена верхняя предаварийная граница.";
    
    // The user name is read from its binding at this moment, so the event reflects the value
    // current when the reaction starts.
    AlarmServiceHelper.SendSimpleEvent(Client, objectModelDomainName, typeRecord, groupId, string.Format(message, Param_UserName)); 
  }
  catch(Exception ex) {
    // Failures are written to System.Diagnostics.Trace as "time - Client.FullName::message" and
    // are not added to the ScriptError log.
    Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
  }
}

/// <summary>
/// Метод выполняется при запуске скрипта.
/// </summary>
private void _StartUserCode() {
   try {
      // If creation throws, only the exception is logged; browser stays null, and every later
      // MySendEvent call ends in its catch.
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
   // Empty user stop hook; a failure here would be logged and the detach would still run.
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
#pragma warning restore 67
#pragma warning restore 219
#pragma warning restore 1591

/*
 * Keeps an RtfText client's Text in step with the Hi binding. Each time its reaction starts, it
 * runs an input-field action and then sends a warning event saying the upper warning limit
 * changed. _KrugScriptLoad resolves the Hi and Param_UserName bindings by GUID, looks up
 * Transformation_Text and the reaction by name and subscribes both through stored EventProxy
 * objects. Only then does the start hook create the ObjectModelBrowser that MySendEvent depends
 * on. _Stop runs the stop hook and detaches both handlers with the same proxies.
 */
#pragma warning disable 1591
namespace Krugb858811a0dce400683b47d597e56a0d7 {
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
        /// <summary>
        /// The transform reads this client's Text and writes its result back to it; MySendEvent
        /// also uses Client as the event sender.
        /// </summary>
        private RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
         private EventProxy _OnOnTransformationText_Proxy;
         /// <summary>
         /// Proxies are stored because removing an event handler needs the same delegate; one built
         /// from a new proxy would leave the handler attached.
         /// </summary>
         private EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
         private RtfText _primitive;
         private Krug.GraphicEngine.Transformation Transformation_Text;
         /// <summary>
         /// Resolved by name in _KrugScriptLoad; its ReactionStart starts the input-field step and
         /// the event.
         /// </summary>
         private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933;
         /// <summary>
         /// The Hi binding is handed to the text transform as the object itself, while
         /// Param_UserName is read as a string only when an event is built.
         /// </summary>
         private Krug.Tools.Binding.BoundValue _Hi;
         private Krug.Tools.Binding.BoundValue _Param_UserName;
        
        /// <summary>
        /// Предупредительный верхний Уставка
        /// </summary>
        [Reactive]
        public float Hi 
        { 
           get { 
              // Without a binding, Hi is the float of a default Single-typed AttributeValue; with
              // one, it converts the current value on each call.
              return _Hi == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle : _Hi.GetValue().AsSingle; 
           }
           set { 
               // Setting Hi before binding has no effect.
               if (_Hi != null) 
                   _Hi.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Имя пользователя
        /// </summary>
        [Reactive]
        public string Param_UserName 
        { 
           get { 
              // Unbound, the user name comes from a default String-typed AttributeValue and is
              // placed into the event text as such.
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
            // Module is set before any lookup, since the argument engine and event sources are
            // reached through it.
            Module = module;
            Client = (RtfText)module.Client;
           // Requires the argument engine to be an ArgumentEngineWithBoundValues; otherwise
           // InvalidCastException ends the load before any subscription.
           _Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6df3961b-b529-4933-8643-41bc0efa9e19"));
           _Param_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4fa85725-3126-4be5-8a0b-d17142f41159"));
           _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
           _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new EventProxy(new EventHandler(OnReactiona14a85b171514523a0c4c496750cd933));
           _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive"); 
           Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text"); 
           // A source of another type under this name throws InvalidCastException here, and
           // neither event is then wired.
           Reactiona14a85b171514523a0c4c496750cd933 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933"); 
           Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent; 
           // From here both events can reach their handlers, even though browser is not assigned
           // yet.
           Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent; 
           
           
            // Assigns browser; until it has done so, a reaction start still runs the input-field
            // step, but MySendEvent fails into its own catch.
            _StartUserCode();
        }
        /// <summary>
        /// Остановка модуля.
        /// </summary>
        public void _Stop() {
            // The stop hook comes first, then both detaches using the load-time proxies;
            // afterwards the fields are null, so a repeated _Stop cannot detach again.
            _StopUserCode();
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reactiona14a85b171514523a0c4c496750cd933 = null;
        }    
 private void OnOnTransformationText(object sender, EventArgs e) {
  try {
     Krug.GraphicEngine.Algorithms.InOutValuePairCollection param5 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();     	string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Hi /* Предупредительный верхний Уставка */, param5, Client /* i */, new System.Guid("a9a0f697-9ca5-4401-802e-ee28cd0ecf84") /* Снимок */);

     // Text changes only after a string comes back; if the transform throws or returns null, the
     // old text stays and the catch logs it.
     Client.Text = result.ToString();   

 } catch(Exception ex) {
// A warning under ScriptError is logged, and the exception stops here.
Krug.Tools.Logging.Log.System.TraceData(
          TraceEventType.Warning, 
          (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
          ex);
 }
 }
 
 private void OnReactiona14a85b171514523a0c4c496750cd933(object sender, EventArgs e) {
  try {
     	// If the input-field call throws, the catch logs it and MySendEvent does not run, so no
     	// event is sent for that reaction start.
     	Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client /* i */, new System.Guid("2e6e2255-7971-4213-a024-d40e90d19986") /* Поле ввода */);
     	// Runs only after the input-field step returned; its own failures go to Trace, not to the
     	// log below.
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
/// Set once in _StartUserCode from Client, and null if that creation failed.
/// </summary>
private ObjectModelBrowser browser;

/// <summary>
/// Логика для отправки событий алармов и уведомлений в "Служу оказания аварийных событий.
/// </summary>
private void MySendEvent()
{
  try
  {
    // The node comes from browser at each send; a null browser or node throws, and the catch below
    // handles it.
    ObjectTreeNode node = browser.Node;
    // No event is sent when the parent node is a folder; a null Parent throws into the catch
    // instead.
    if (node.Parent.IsFolder)
      return;

    // The node's FullName is the domain name given to SendSimpleEvent.
    string objectModelDomainName = node.FullName;

    // Group 500 and the Warning record type are fixed for all events this script sends.
    const int groupId = 500;
	const int typeRecord =  (int)Krug.ObjectModel.AlarmServiceInterfaces.Event.EventRecordType.Warning;  // 3.
    // Formatted with Param_UserName: for op1 the text is "op1. Изменена верхняя предупредительная
    // граница."; a null name formats as an empty string.
    const string message = "{0}. Изменена верхняя предупредительная граница.";
    
    // Param_UserName is read from its binding here, when the event is built.
    AlarmServiceHelper.SendSimpleEvent(Client, objectModelDomainName, typeRecord, groupId, string.Format(message, Param_UserName)); 
  }
  catch(Exception ex) {
    // Logged through System.Diagnostics.Trace as "time - Client.FullName::message", outside the
    // ScriptError log.
    Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
  }
}

/// <summary>
/// Метод выполняется при запуске скрипта.
/// </summary>
private void _StartUserCode() {
   try {
      // A failure here is logged with the exception only, and browser then stays null for the life
      // of the script.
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
   // Empty user stop hook; failures would be logged and unsubscribing would still follow.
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


namespace Krugb858811a0dce400683b47d597e56a0d7.BindsFactory 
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

namespace Krugb858811a0dce400683b47d597e56a0d7.ReactionsFactory 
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

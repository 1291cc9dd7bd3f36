/*
 * Rewrites the Text of an RtfText client each time the Transformation_declared_value object raises
 * OnTransformation, passing the current Text and the Hi binding through
 * AlgorithmBasicTransformString.FunctionExpressionDiscret and storing the returned string.
 * _KrugScriptLoad resolves the Hi binding by GUID, finds the event sources by name and subscribes
 * through an EventProxy before running the empty start hook. _Stop reverses this in the opposite
 * order.
 */
#pragma warning disable 1591
namespace Kruga48856f8fd50485dae1641d7ce6d3fcf {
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
    /// Обработчик скрипта для объекта "declared_value".
    /// </summary>
    [ScriptClass]
    public sealed class _KrugScriptLoader : 
         MarshalByRefObject, 
        IStandartScript {
        /// <summary>
        /// The client's Text is both the transform's input and the place its result goes.
        /// </summary>
        private RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
         /// <summary>
         /// The proxy is kept in a field because _Stop has to remove the identical OnEvent
         /// delegate; a delegate from a fresh proxy would not match.
         /// </summary>
         private EventProxy _OnOnTransformationdeclared_value_Proxy;
         private RtfText _primitive;
         /// <summary>
         /// Named after the object it transforms, unlike the Transformation_Text used by the
         /// neighbouring scripts; the lookup string in _KrugScriptLoad has to match it exactly.
         /// </summary>
         private Krug.GraphicEngine.Transformation Transformation_declared_value;
         /// <summary>
         /// Stays null until _KrugScriptLoad resolves it, or for good if no binding exists for the
         /// GUID.
         /// </summary>
         private Krug.Tools.Binding.BoundValue _Hi;
        
        /// <summary>
        /// Высокий предел
        /// </summary>
        [Reactive]
        public float Hi 
        { 
           get { 
              // With no binding the getter returns the float of a fresh Single-typed
              // AttributeValue instead of throwing; with one it converts the live value on each
              // read.
              return _Hi == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle : _Hi.GetValue().AsSingle; 
           }
           set { 
               // Assigning Hi while unbound has no effect.
               if (_Hi != null) 
                   _Hi.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Загрузка модуля.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) { 
            // Module goes first because the binding and event-source lookups below all go through
            // it.
            Module = module;
            Client = (RtfText)module.Client;
           // Requires an ArgumentEngineWithBoundValues; another engine type throws
           // InvalidCastException, and loading stops before the subscription.
           _Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("3e6185fd-7f49-4c08-add8-2b91e3ec811a"));
           _OnOnTransformationdeclared_value_Proxy = new EventProxy(new EventHandler(OnOnTransformationdeclared_value));
           _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive"); 
           // A source of another type under this name makes the cast throw InvalidCastException.
           Transformation_declared_value = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_declared_value"); 
           // From here on, each OnTransformation reaches OnOnTransformationdeclared_value.
           Transformation_declared_value.OnTransformation += _OnOnTransformationdeclared_value_Proxy.OnEvent; 
           
           
            _StartUserCode();
        }
        /// <summary>
        /// Остановка модуля.
        /// </summary>
        public void _Stop() {
            // The stop hook runs while the source is still set; the detach then needs the stored
            // proxy and source, so _Stop presumes a completed load.
            _StopUserCode();
            Transformation_declared_value.OnTransformation -= _OnOnTransformationdeclared_value_Proxy.OnEvent;
            _OnOnTransformationdeclared_value_Proxy = null;
            _primitive = null;
            Transformation_declared_value = null;
            
        }    
 private void OnOnTransformationdeclared_value(object sender, EventArgs e) {
  try {
     Krug.GraphicEngine.Algorithms.InOutValuePairCollection param5 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();     	string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Hi /* Высокий предел */, param5, Client /* i */, new System.Guid("4b8e6e98-1ce9-46ae-8fc1-27def851f56b") /* Снимок */);

     // The new text is stored only once the transform returns; a throw, or a null result whose
     // ToString throws, leaves the previous text and goes to the catch.
     Client.Text = result.ToString();   

 } catch(Exception ex) {
// The error is logged as a ScriptError warning and swallowed, so the transformation's raiser is
// not interrupted.
Krug.Tools.Logging.Log.System.TraceData(
          TraceEventType.Warning, 
          (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
          ex);
 }
 }
 
 
 #region КодаПользователя 


/// <summary>
/// Метод выполняется при запуске скрипта.
/// </summary>
private void _StartUserCode() {
   // Empty user hook; a failure added here would be logged with this script's name and would not
   // abort _KrugScriptLoad.
   try {
   
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      "При выполнении _StartUserCode в скрипте Kruga48856f8fd50485dae1641d7ce6d3fcf возникла ошибка.",
	      ex);
   }
}

/// <summary>
/// Метод выполняется при остановке скрипта.
/// </summary>
private void _StopUserCode() {
   // Empty; a failure here would be logged before the event is detached.
   try {
   
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      "При выполнении _StopUserCode в скрипте Kruga48856f8fd50485dae1641d7ce6d3fcf возникла ошибка.",
	      ex);
   }
}
#endregion КодаПользователя
}
}


namespace Kruga48856f8fd50485dae1641d7ce6d3fcf.BindsFactory 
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

namespace Kruga48856f8fd50485dae1641d7ce6d3fcf.ReactionsFactory 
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

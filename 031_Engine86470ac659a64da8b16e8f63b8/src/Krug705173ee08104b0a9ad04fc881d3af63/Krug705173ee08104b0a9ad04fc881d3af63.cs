/*
 * Rewrites the Text of an RtfText client each time its Transformation_Text object raises
 * OnTransformation. It passes the current text and the Value binding through
 * AlgorithmBasicTransformString.FunctionExpressionDiscret and stores the returned string.
 * _KrugScriptLoad must run first: it captures the module and client, resolves the DecimalCount and
 * Value bindings by GUID, looks up the named event sources and subscribes a kept EventProxy. _Stop
 * removes that subscription with the same proxy.
 */
#pragma warning disable 1591
namespace Krug705173ee08104b0a9ad04fc881d3af63 {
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
        /// Client is the module's client viewed as RtfText, and the transformation handler reads
        /// its Text as input and then overwrites it with the result.
        /// </summary>
        private RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
         /// <summary>
         /// Kept for the whole life of the script so that _Stop can detach the very same OnEvent
         /// delegate; a delegate from a new proxy would not compare equal, and removing it would do
         /// nothing.
         /// </summary>
         private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
         private Krug.GraphicEngine.Primitives.RtfText _primitive;
         private Krug.GraphicEngine.Transformation Transformation_Text;
         /// <summary>
         /// Both bindings stay null until _KrugScriptLoad resolves them, and they remain null if
         /// the argument engine returns none for the GUID.
         /// </summary>
         private Krug.Tools.Binding.BoundValue _DecimalCount;
         private Krug.Tools.Binding.BoundValue _Value;
        
        /// <summary>
        /// Кол-во знаков после запятой.
        /// </summary>
        [Reactive]
        public int DecimalCount 
        { 
           get { 
              // Without a binding the getter returns whatever a fresh Int32 AttributeValue
              // converts to, instead of throwing; with a binding it converts the current value on
              // every read.
              return _DecimalCount == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32 : _DecimalCount.GetValue().AsInt32; 
           }
           set { 
               // Writes made while unbound, including any made before _KrugScriptLoad, are dropped
               // without notice.
               if (_DecimalCount != null) 
                   _DecimalCount.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Значение.
        /// </summary>
        [Reactive]
        public float Value 
        { 
           get { 
              // Same fallback as DecimalCount, using a Single-typed AttributeValue.
              return _Value == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; 
           }
           set { 
               if (_Value != null) 
                   _Value.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Загрузка модуля.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) { 
            // Module is stored first because every later step reads the argument engine or the
            // client through it.
            Module = module;
            Client = (RtfText)module.Client;
           // The cast requires an ArgumentEngineWithBoundValues; any other engine type throws
           // InvalidCastException, and loading stops before anything is subscribed.
           _DecimalCount = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("45191770-37b7-4c6f-8292-09397fe821a7"));
           _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("12290760-b755-4eb4-b5b1-39fde3e591fc"));
           _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
           _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive"); 
           Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text"); 
           Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent; 
           
           
            // The user start code runs last, when the fields and the subscription are already in
            // place.
            _StartUserCode();
        }
        /// <summary>
        /// Остановка модуля.
        /// </summary>
        public void _Stop() {
            // The user stop code runs while the event sources are still set. The unsubscribe then
            // needs the proxy stored at load, so _Stop assumes a load that reached the
            // subscription, with Transformation_Text non-null.
            _StopUserCode();
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            
        }    
 private void OnOnTransformationText(object sender, EventArgs e) {
  try {
     // Only _Value is passed to the string transform. The current Text is the expression,
     // and the result overwrites it.
     Krug.GraphicEngine.Algorithms.InOutValuePairCollection param6 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();     	string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Value /* Значение */, param6, Client /* i */, new System.Guid("ab532ca6-1e61-496e-bfde-bf4703b0cd19") /* Снимок */);

     // Text changes only after the transform returns; if the transform throws, or returns null so
     // that ToString throws, the old text stays and the catch logs the error.
     Client.Text = result.ToString();   

 } catch(Exception ex) {
// Errors are logged as warnings under the ScriptError event id and then swallowed, so whatever
// raised OnTransformation never sees them.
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
   // The user region is empty. Anything added to this try is logged with the script's name on
   // failure instead of aborting _KrugScriptLoad, which calls this method last.
   try {
   
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      "При выполнении _StartUserCode в скрипте Krug705173ee08104b0a9ad04fc881d3af63 возникла ошибка.",
	      ex);
   }
}

/// <summary>
/// Метод выполняется при остановке скрипта.
/// </summary>
private void _StopUserCode() {
   // Also empty; a failure here is logged, and _Stop still goes on to unsubscribe.
   try {
   
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      "При выполнении _StopUserCode в скрипте Krug705173ee08104b0a9ad04fc881d3af63 возникла ошибка.",
	      ex);
   }
}
#endregion КодаПользователя
}
}


namespace Krug705173ee08104b0a9ad04fc881d3af63.BindsFactory 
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

namespace Krug705173ee08104b0a9ad04fc881d3af63.ReactionsFactory 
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

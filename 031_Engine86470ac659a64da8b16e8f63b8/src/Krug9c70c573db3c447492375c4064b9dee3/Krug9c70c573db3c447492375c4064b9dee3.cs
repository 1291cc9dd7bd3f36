/*
 * Rewrites the Text of an RtfText client whenever Transformation_Text raises OnTransformation,
 * sending the current text and the MeasureUnit binding through
 * AlgorithmBasicTransformString.FunctionExpressionDiscret and storing the result as the new Text.
 * _KrugScriptLoad must run before any event: it resolves the MeasureUnit binding by GUID, looks up
 * the event sources by name and subscribes through an EventProxy, which _Stop later detaches.
 */
#pragma warning disable 1591
namespace Krug9c70c573db3c447492375c4064b9dee3 {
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
        /// The handler reads and replaces this client's Text, so each transformation starts from
        /// the current Text. After the first run that is the previous result, unless something else
        /// has changed it.
        /// </summary>
        private RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
         /// <summary>
         /// Held so that _Stop removes the same OnEvent delegate that load added.
         /// </summary>
         private EventProxy _OnOnTransformationText_Proxy;
         private RtfText _primitive;
         private Krug.GraphicEngine.Transformation Transformation_Text;
         /// <summary>
         /// Null until _KrugScriptLoad runs, or if no binding exists for the GUID. The handler
         /// passes this field itself, not the MeasureUnit string.
         /// </summary>
         private Krug.Tools.Binding.BoundValue _MeasureUnit;
        
        /// <summary>
        /// Единица измерения.
        /// </summary>
        [Reactive]
        public string MeasureUnit 
        { 
           get { 
              // While unbound, the getter returns the AsString of a default String-typed
              // AttributeValue instead of throwing; once bound, it reads the live value each time.
              return _MeasureUnit == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString : _MeasureUnit.GetValue().AsString; 
           }
           set { 
               // Assignments made while unbound are ignored.
               if (_MeasureUnit != null) 
                   _MeasureUnit.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Загрузка модуля.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) { 
            // Module and Client are set first, since the binding lookup and the event-source
            // lookups below go through Module.
            Module = module;
            Client = (RtfText)module.Client;
           // Casting the argument engine throws InvalidCastException unless it is an
           // ArgumentEngineWithBoundValues, and that stops the load here.
           _MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a202737-4c6c-4c16-bc35-abfe656e248d"));
           _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
           _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive"); 
           Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text"); 
           // Subscribing comes after every lookup, so the handler cannot run before the binding
           // and the client are set.
           Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent; 
           
           
            // The start hook runs last, after the subscription is live.
            _StartUserCode();
        }
        /// <summary>
        /// Остановка модуля.
        /// </summary>
        public void _Stop() {
            // The stop hook runs before unsubscribing. The removal relies on the proxy and on
            // Transformation_Text from load, so _Stop is valid only after a completed load.
            _StopUserCode();
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            
        }    
 private void OnOnTransformationText(object sender, EventArgs e) {
  try {
     Krug.GraphicEngine.Algorithms.InOutValuePairCollection param5 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();     	string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _MeasureUnit /* Единица измерения */, param5, Client /* i */, new System.Guid("abe0cb6c-0ddf-4f47-b941-cf5ad4707f82") /* Снимок */);

     // Text is assigned only after FunctionExpressionDiscret returns; a throwing call or a null
     // result leaves Text as it was and lands in the catch.
     Client.Text = result.ToString();   

 } catch(Exception ex) {
// Logged as a warning with the ScriptError id, carrying only the exception, and not rethrown.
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
   // Empty user hook; unlike some other scripts, its catch logs only the exception, without the
   // script name.
   try {
   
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
   // Empty as well; any failure is logged and does not stop _Stop from unsubscribing.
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


namespace Krug9c70c573db3c447492375c4064b9dee3.BindsFactory 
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

namespace Krug9c70c573db3c447492375c4064b9dee3.ReactionsFactory 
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

/*
 * Rewrites the Text of an RtfText client whenever Transformation_Text raises OnTransformation,
 * passing the current text and the ValueProperty binding through
 * AlgorithmBasicTransformString.FunctionExpressionDiscret and storing the result. _KrugScriptLoad
 * resolves the ValueProperty binding by GUID, looks up the event sources by name and subscribes
 * through an EventProxy; the empty start hook then runs. _Stop calls the empty stop hook and
 * detaches the handler with the same proxy.
 */
#pragma warning disable 1591
namespace Krugcf8fb5d4a6f44da0b9e35dd3110b339d {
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
        /// Both the input and the output of each transformation live in this client's Text.
        /// </summary>
        private RtfText Client;
        private Krug.Tools.Scripting.ScriptModule Module;
         /// <summary>
         /// Stored because _Stop can only detach the handler with this same proxy's OnEvent
         /// delegate.
         /// </summary>
         private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
         private Krug.GraphicEngine.Primitives.RtfText _primitive;
         private Krug.GraphicEngine.Transformation Transformation_Text;
         /// <summary>
         /// Null before _KrugScriptLoad, or if the argument engine has no binding for the GUID; the
         /// handler passes it as the binding object, null included.
         /// </summary>
         private Krug.Tools.Binding.BoundValue _ValueProperty;
        
        /// <summary>
        /// Наименование свойства.
        /// </summary>
        [Reactive]
        public string ValueProperty 
        { 
           get { 
              // With no binding, the getter returns the AsString of a default String-typed
              // AttributeValue rather than throwing; with one, it reads the live value each time.
              return _ValueProperty == null ? new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString : _ValueProperty.GetValue().AsString; 
           }
           set { 
               // Values set while unbound are thrown away.
               if (_ValueProperty != null) 
                   _ValueProperty.SetValue(new AttributeValue(value)); 
           }
        }
        
        /// <summary>
        /// Загрузка модуля.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) { 
            // Module is stored first, as the binding and the event sources are all fetched through
            // it.
            Module = module;
            Client = (RtfText)module.Client;
           // The argument engine must be an ArgumentEngineWithBoundValues, or this cast throws
           // InvalidCastException and the script never subscribes.
           _ValueProperty = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2b54d239-cc17-476f-ae16-fe16e734206b"));
           _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
           _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive"); 
           // The lookup name must match the source's name exactly; a source of another type makes
           // the cast throw.
           Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text"); 
           // Transformations reach the handler only from this point on.
           Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent; 
           
           
            // Runs after the subscription is live, so code added to the hook may see
            // transformations already arriving.
            _StartUserCode();
        }
        /// <summary>
        /// Остановка модуля.
        /// </summary>
        public void _Stop() {
            // The stop hook runs before the detach, and the detach needs the proxy and source from
            // load, so _Stop presumes a finished load and a single call.
            _StopUserCode();
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            
        }    
 private void OnOnTransformationText(object sender, EventArgs e) {
  try {
     Krug.GraphicEngine.Algorithms.InOutValuePairCollection param5 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();     	string result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _ValueProperty /* Наименование свойства */, param5, Client /* i */, new System.Guid("16e94956-ca9a-423c-b9da-fa2085590932") /* Снимок */);

     // Assigned only after the transform returns a non-null string; otherwise the exception is
     // logged and the old Text remains.
     Client.Text = result.ToString();   

 } catch(Exception ex) {
// Logged as a ScriptError warning and not rethrown, so the transformation's raiser carries on.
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
   // Empty user hook; a failure added here would be logged with this script's name instead of
   // aborting the load.
   try {
   
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      "При выполнении _StartUserCode в скрипте Krugcf8fb5d4a6f44da0b9e35dd3110b339d возникла ошибка.",
	      ex);
   }
}

/// <summary>
/// Метод выполняется при остановке скрипта.
/// </summary>
private void _StopUserCode() {
   // Empty; any failure would be logged and unsubscribing would still follow.
   try {
   
   } catch (Exception ex) {
      Krug.Tools.Logging.Log.System.TraceData(
	      TraceEventType.Warning, 
	      (int)Krug.Tools.Logging.SystemEventId.ScriptError, 
	      "При выполнении _StopUserCode в скрипте Krugcf8fb5d4a6f44da0b9e35dd3110b339d возникла ошибка.",
	      ex);
   }
}
#endregion КодаПользователя
}
}


namespace Krugcf8fb5d4a6f44da0b9e35dd3110b339d.BindsFactory 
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

namespace Krugcf8fb5d4a6f44da0b9e35dd3110b339d.ReactionsFactory 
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

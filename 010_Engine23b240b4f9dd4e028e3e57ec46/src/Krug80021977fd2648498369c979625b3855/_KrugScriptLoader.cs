/*
 * Drives an RtfText primitive from two bound values and reports reactions to an alarm service.
 * Loading resolves the float HiHi and the string Param_UserName by fixed Guids and subscribes
 * proxies to Transformation_Text.OnTransformation and to a Reaction's ReactionStart; the start
 * hook then creates an ObjectModelBrowser for the client. A transformation rewrites the client
 * text from HiHi through FunctionExpressionDiscret. A reaction first runs the input field
 * algorithm on the client and then calls MySendEvent, which sends a simple event carrying the user
 * name. _Stop removes both subscriptions through the same proxy instances, so it needs a completed
 * load.
 */
using System;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Execution;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug80021977fd2648498369c979625b3855
{
  /// <summary>
  /// Класс с поддержкой инеграции в среду модулей скриптов.
  /// </summary>
  public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
  {
    /// <summary>
    /// Локальные переменные.
    /// </summary>
    RtfText Client;
    /// <summary>
    /// Связь с объектом модуля среды.
    /// </summary>
    ScriptModule Module;
    /// <summary>
    /// Перехватчик событий компонентов модуля.
    /// </summary>
    EventProxy _OnOnTransformationText_Proxy;
    /// <summary>
    /// Перехватчик событий компонентов модуля.
    /// </summary>
    EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
    /// <summary>
    /// Локальные переменные.
    /// </summary>
    RtfText _primitive;
    /// <summary>
    /// Локальные переменные.
    /// </summary>
    Transformation Transformation_Text;
    /// <summary>
    /// Локальные переменные.
    /// </summary>
    Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction733956c041684465894f0fa9a6c54ca0;
    /// <summary>
    /// Подлкючённая переменная-значение.
    /// </summary>
    BoundValue _HiHi;
    /// <summary>
    /// Подлкючённая переменная-значение.
    /// </summary>
    BoundValue _Param_UserName;

    /// <summary>
    /// Without a bound value, the getter returns the default of a new ST_Single AttributeValue and
    /// the setter ignores the write.
    /// </summary>
    public float HiHi
    {
      get
      {
        if (_HiHi == null)
          return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.ST_Single).AsSingle;
        else
          return _HiHi.GetValue().AsSingle;
      }
      set
      {
        if (_HiHi != null)
          _HiHi.SetValue(new AttributeValue(value));
      }
    }

    /// <summary>
    /// Read by MySendEvent to prefix the event text. It falls back to the default string of a new
    /// ST_String AttributeValue in the same way HiHi does.
    /// </summary>
    public string Param_UserName
    {
      get
      {
        if (_Param_UserName == null)
          return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.ST_String).AsString;
        else
          return _Param_UserName.GetValue().AsString;
      }
      set
      {
        if (_Param_UserName != null)
          _Param_UserName.SetValue(new AttributeValue(value));
      }
    }

    /// <summary>
    /// Set only by _StartUserCode. It stays null if CreateOnClient throws there, and MySendEvent
    /// then fails inside its own catch.
    /// </summary>
    ObjectModelBrowser browser;

    void MySendEvent()
    {
      try
      {
        global::Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
        // An event is sent only when the browser's node has a parent that is not a folder;
        // otherwise the reaction ends without a message. A null node or parent throws and is
        // handled by the catch below.
        if (!node.Parent.IsFolder)
        {
          string contragentName = node.FullName;
          // The node's full name identifies the event source. The Russian text says the upper
          // pre-alarm limit was changed, so for a Param_UserName of "Operator" the message begins
          // "Operator. ".
          AlarmServiceHelper.SendSimpleEvent(Client, contragentName, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Param_UserName));
        }
      }
      catch (Exception e)
      {
        // Failures here go to System.Diagnostics.Trace with a timestamp and the client's full
        // name, not to Log.System as in the handlers, and only the exception message is kept.
        System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
      }
    }

    /// <summary>
    /// Загрузка скрипта в среду модулей.
    /// </summary>
    /// <param name="module">Объект модуля среды</param>
    public void _KrugScriptLoad(ScriptModule module)
    {
      Module = module;
      Client = (RtfText)Module.Client;
      // Both lookups cast the argument engine unchecked. A null result is handled by the
      // properties, but the transformation handler passes _HiHi on as it is.
      _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
      _Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));
      _OnOnTransformationText_Proxy = new EventProxy
        (
        new EventHandler(OnOnTransformationText)
        );

      _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new EventProxy
        (
        new EventHandler(OnReaction733956c041684465894f0fa9a6c54ca0)
        );

      _primitive = (RtfText)(Module.Client.GetEventSourceInstance("_primitive"));
      Transformation_Text = (Transformation)(Module.Client.GetEventSourceInstance("Transformation_Text"));
      Reaction733956c041684465894f0fa9a6c54ca0 = (global::Krug.GraphicEngine.Algorithms.Reactions.Reaction)(Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0"));
      Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
      Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
      
      // Runs after both subscriptions, so the browser is created last; an exception from it is
      // logged and does not undo the load.
      _StartUserCode();
    }

    /// <summary>
    /// Остановка выполнения скрипта.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();

      Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
      // Removal relies on the proxies and sources still being set. A second _Stop call meets null
      // fields and throws NullReferenceException.
      Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
      _OnOnTransformationText_Proxy = null;
      _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
      _primitive = null;
      Transformation_Text = null;
      Reaction733956c041684465894f0fa9a6c54ca0 = null;
    }

    void OnOnTransformationText(object sender, EventArgs e)
    {
    try
    {    
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection ColInOutValues = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        string result;
        result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.
        FunctionExpressionDiscret(Client.Text, _HiHi,
        ColInOutValues, Client, new System.Guid("bd8f0ab0-70ac-4473-93c6-be1ce044e552"));
        Client.Text = result.ToString();
    }
    catch (Exception ex)
    {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
    }
    }

    /// <summary>
    /// The input field algorithm runs before MySendEvent, so an exception in it skips the alarm
    /// event and is logged as a warning.
    /// </summary>
    void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, EventArgs e)
    {
    try
    {    Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.
        FunctionExpressionDiscret2(Client, new System.Guid("a374d62a-d507-4dbc-88a5-2737707dc7cf"));
        MySendEvent();
    }
    catch (Exception ex)
    {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
    }
    }

    /// <summary>
    /// StartUserCode
    /// </summary>
    private void _StartUserCode()
    {
    try
    {
      // MySendEvent uses this browser to find the node whose full name names the event source.
      browser = ObjectModelBrowser.CreateOnClient(this.Client);
    }
    catch (Exception ex)
    {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
    }
    }
    /// <summary>
    /// StopUserCode
    /// </summary>
    private void _StopUserCode()
    {
    try
    {

    }
    catch (Exception ex)
    {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
    }
    }
    }
}

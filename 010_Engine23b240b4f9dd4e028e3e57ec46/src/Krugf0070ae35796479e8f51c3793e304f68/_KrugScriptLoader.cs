/*
 * Links an RtfText primitive to the float Hi and the string Param_UserName, and raises an alarm
 * service event when a reaction starts. _KrugScriptLoad resolves both bound values by fixed Guids
 * and attaches proxies to Transformation_Text.OnTransformation and to the ReactionStart of a
 * Reaction source; _StartUserCode then builds an ObjectModelBrowser. A transformation event
 * reformats the text from Hi. A reaction event runs InputField.FunctionExpressionDiscret2 on the
 * client and then MySendEvent. _Stop relies on a finished load and detaches both handlers through
 * the stored proxies before clearing the fields.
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

namespace Krugf0070ae35796479e8f51c3793e304f68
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
    EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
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
    Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933;
    /// <summary>
    /// Подлкючённая переменная-значение.
    /// </summary>
    BoundValue _Hi;
    /// <summary>
    /// Подлкючённая переменная-значение.
    /// </summary>
    BoundValue _Param_UserName;

    /// <summary>
    /// If the bound value was not found, the getter returns the default of a new ST_Single
    /// AttributeValue and the setter discards the value.
    /// </summary>
    public float Hi
    {
      get
      {
        if (_Hi == null)
          return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.ST_Single).AsSingle;
        else
          return _Hi.GetValue().AsSingle;
      }
      set
      {
        if (_Hi != null)
          _Hi.SetValue(new AttributeValue(value));
      }
    }

    /// <summary>
    /// Used only by MySendEvent for the message prefix. With no binding, it reads as the default
    /// string of a new ST_String AttributeValue, and writes are dropped.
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
    /// Assigned only in _StartUserCode. If CreateOnClient throws there, this stays null and
    /// MySendEvent fails inside its own catch.
    /// </summary>
    ObjectModelBrowser browser;

    void MySendEvent()
    {
      try
      {
        global::Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
        // Only a node whose parent is not a folder produces an event. A null node or parent throws
        // and ends in the catch below.
        if (!node.Parent.IsFolder)
        {
          string contragentName = node.FullName;
          // The node's full name is passed as the event source. The Russian text reports that the
          // upper warning limit was changed, so for a Param_UserName of "Operator" the message
          // starts "Operator. ".
          AlarmServiceHelper.SendSimpleEvent(Client, contragentName, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Param_UserName));
        }
      }
      catch (Exception e)
      {
        // Unlike the handlers, this catch writes to System.Diagnostics.Trace rather than
        // Log.System. It keeps only the exception message, together with a timestamp and the
        // client's full name.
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
      // Both casts are unchecked and have no catch. A missing bound value is tolerated by the
      // properties, but the transformation handler passes _Hi on unchanged.
      _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6df3961b-b529-4933-8643-41bc0efa9e19"));
      _Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4fa85725-3126-4be5-8a0b-d17142f41159"));
      _OnOnTransformationText_Proxy = new EventProxy
        (
        new EventHandler(OnOnTransformationText)
        );

      _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new EventProxy
        (
        new EventHandler(OnReactiona14a85b171514523a0c4c496750cd933)
        );

      _primitive = (RtfText)(Module.Client.GetEventSourceInstance("_primitive"));
      Transformation_Text = (Transformation)(Module.Client.GetEventSourceInstance("Transformation_Text"));
      Reactiona14a85b171514523a0c4c496750cd933 = (global::Krug.GraphicEngine.Algorithms.Reactions.Reaction)(Module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933"));
      Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
      // Both handlers are attached before the start hook runs, so the browser is created only
      // after the subscriptions are in place.
      Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
      
      _StartUserCode();
    }

    /// <summary>
    /// Остановка выполнения скрипта.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();

      Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
      // Detaching uses the same proxy instances that were attached. A second _Stop call finds null
      // fields and throws NullReferenceException.
      Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
      _OnOnTransformationText_Proxy = null;
      _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
      _primitive = null;
      Transformation_Text = null;
      Reactiona14a85b171514523a0c4c496750cd933 = null;
    }

    void OnOnTransformationText(object sender, EventArgs e)
    {
    try
    {    
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection ColInOutValues = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        string result;
        result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.
        FunctionExpressionDiscret(Client.Text, _Hi,
        ColInOutValues, Client, new System.Guid("a9a0f697-9ca5-4401-802e-ee28cd0ecf84"));
        Client.Text = result.ToString();
    }
    catch (Exception ex)
    {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
    }
    }

    /// <summary>
    /// The input field algorithm runs before MySendEvent, so an exception from it skips the alarm
    /// event and is logged as a warning.
    /// </summary>
    void OnReactiona14a85b171514523a0c4c496750cd933(object sender, EventArgs e)
    {
    try
    {    Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.
        FunctionExpressionDiscret2(Client, new System.Guid("2e6e2255-7971-4213-a024-d40e90d19986"));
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
      // The browser is bound to this client, and MySendEvent reads its node to name the event
      // source.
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

/*
 * Keeps the text of an RtfText primitive in step with one bound value. _KrugScriptLoad stores the
 * module, resolves the bound value by a fixed Guid, looks up the named event sources and
 * subscribes a proxy to Transformation_Text.OnTransformation. Each such event passes the current
 * text and the bound value through AlgorithmBasicTransformString.FunctionExpressionDiscret and
 * writes the result back. _Stop removes the subscription through the same proxy and drops the
 * references, so it expects _KrugScriptLoad to have run first.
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

namespace Krug333b8868832c479cb2c1946b7a2de6b8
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
    /// Локальные переменные.
    /// </summary>
    RtfText _primitive;
    /// <summary>
    /// Локальные переменные.
    /// </summary>
    Transformation Transformation_Text;
    /// <summary>
    /// Подлкючённая переменная-значение.
    /// </summary>
    BoundValue _UserName;

    /// <summary>
    /// When no bound value was found, the getter returns the default string of a new ST_String
    /// AttributeValue and the setter drops the write without error.
    /// </summary>
    public string UserName
    {
      get
      {
        if (_UserName == null)
          return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.ST_String).AsString;
        else
          return _UserName.GetValue().AsString;
      }
      set
      {
        if (_UserName != null)
          _UserName.SetValue(new AttributeValue(value));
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
      // The cast is unchecked. An argument engine of another type throws InvalidCastException out
      // of the load, because this method has no catch.
      _UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9913b770-2372-413d-84ff-f902a1343931"));
      // The proxy is held in a field because _Stop must remove the delegate built from this same
      // instance. A new proxy's OnEvent would not match, and the handler would stay attached.
      _OnOnTransformationText_Proxy = new EventProxy
        (
        new EventHandler(OnOnTransformationText)
        );

      _primitive = (RtfText)(Module.Client.GetEventSourceInstance("_primitive"));
      Transformation_Text = (Transformation)(Module.Client.GetEventSourceInstance("Transformation_Text"));
      Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
      
      _StartUserCode();
    }

    /// <summary>
    /// Остановка выполнения скрипта.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();

      // Without a prior load, Transformation_Text is null here and this line throws
      // NullReferenceException.
      Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
      _OnOnTransformationText_Proxy = null;
      _primitive = null;
      Transformation_Text = null;
    }

    void OnOnTransformationText(object sender, EventArgs e)
    {
    try
    {    
        // A new, empty collection is created for each event and is not read after the call.
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection ColInOutValues = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        string result;
        result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.
        FunctionExpressionDiscret(Client.Text, _UserName,
        ColInOutValues, Client, new System.Guid("717ab27e-4bc6-410a-9456-df586c4f59e2"));
        // If the transform throws or returns null, the exception is logged below and the text
        // keeps its previous value.
        Client.Text = result.ToString();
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

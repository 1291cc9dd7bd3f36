/*
 * Rewrites the text of an RtfText primitive from the bound value MeasureUnit whenever the
 * Transformation_Text source raises OnTransformation. Loading resolves the bound value by a fixed
 * Guid, looks up the named sources and subscribes through an EventProxy. _Stop, which needs a
 * prior load, detaches through the same proxy and clears the references.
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

namespace Krugd87387c20ca345afb63ae9da9b45a52c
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
    BoundValue _MeasureUnit;

    /// <summary>
    /// With no binding, the getter yields the default string of a new ST_String AttributeValue and
    /// the setter does nothing. The transformation handler uses the field, not this property.
    /// </summary>
    public string MeasureUnit
    {
      get
      {
        if (_MeasureUnit == null)
          return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.ST_String).AsString;
        else
          return _MeasureUnit.GetValue().AsString;
      }
      set
      {
        if (_MeasureUnit != null)
          _MeasureUnit.SetValue(new AttributeValue(value));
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
      // An argument engine of another type makes this cast throw. The load has no catch, so the
      // exception reaches the caller before anything is subscribed.
      _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a202737-4c6c-4c16-bc35-abfe656e248d"));
      _OnOnTransformationText_Proxy = new EventProxy
        (
        new EventHandler(OnOnTransformationText)
        );

      _primitive = (RtfText)(Module.Client.GetEventSourceInstance("_primitive"));
      Transformation_Text = (Transformation)(Module.Client.GetEventSourceInstance("Transformation_Text"));
      // The proxy's OnEvent is attached here. _Stop must detach it through this same proxy
      // instance, or the handler is not removed.
      Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
      
      // The start hook is empty, and its try block logs any exception as a warning instead of
      // failing the load.
      _StartUserCode();
    }

    /// <summary>
    /// Остановка выполнения скрипта.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();

      // The stop hook runs first, then the handler is detached, then the fields are cleared.
      // Clearing first would leave no source or proxy to unsubscribe with.
      Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
      _OnOnTransformationText_Proxy = null;
      _primitive = null;
      Transformation_Text = null;
    }

    void OnOnTransformationText(object sender, EventArgs e)
    {
    try
    {    
        // The in/out collection is created for each event and discarded once the call returns.
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection ColInOutValues = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        string result;
        result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.
        FunctionExpressionDiscret(Client.Text, _MeasureUnit,
        ColInOutValues, Client, new System.Guid("abe0cb6c-0ddf-4f47-b941-cf5ad4707f82"));
        // An exception in the transform or a null result leaves the text as it was and is logged
        // below.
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

using System;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Execution;
using Krug.GraphicEngine.Primitives.PrimitiveTable;

namespace Krug83ad6840ede44445b63f5a6b5220ca63
{
  /// <summary>
  /// Класс с поддержкой инеграции в среду модулей скриптов.
  /// </summary>
  public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
  {
    /// <summary>
    /// Локальные переменные.
    /// </summary>
    Table Client;
    /// <summary>
    /// Связь с объектом модуля среды.
    /// </summary>
    ScriptModule Module;
    /// <summary>
    /// Локальные переменные.
    /// </summary>
    Table _primitive;

    /// <summary>
    /// Загрузка скрипта в среду модулей.
    /// </summary>
    /// <param name="module">Объект модуля среды</param>
    public void _KrugScriptLoad(ScriptModule module)
    {
      Module = module;
      // The casts throw InvalidCastException if the module's client is not a Table, so this script
      // only fits table primitives.
      Client = (Table)Module.Client;
      _primitive = (Table)(Module.Client.GetEventSourceInstance("_primitive"));
      
      // User code starts only after all fields are set, so it can rely on Client and _primitive.
      _StartUserCode();
    }

    /// <summary>
    /// Остановка выполнения скрипта.
    /// </summary>
    public void _Stop()
    {
      // User code stops first, while _primitive is still set, and only then is the reference
      // dropped.
      _StopUserCode();

      _primitive = null;
    }

    /// <summary>
    /// StartUserCode
    /// </summary>
    private void _StartUserCode()
    {
    // Any exception from user code is logged as a warning and swallowed, so a failing script does
    // not stop loading.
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

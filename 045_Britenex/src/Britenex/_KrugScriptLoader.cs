/*
 * A script object that a host script module loads for a volume-rectangle client. On each of two
 * transformation events it recomputes the client's IsInversion flag or FillBrush from one bound
 * value. _KrugScriptLoad must run first: it stores the module and client, fetches the bound value
 * by a fixed Guid, wraps both handlers in EventProxy objects, resolves named event sources and
 * subscribes. _Stop undoes this through the same proxy instances and clears the fields. Each
 * handler builds the same twelve-pair lookup table, passes it with the current client value to a
 * library transform and writes the result back, logging any exception as a warning. Deriving from
 * MarshalByRefObject lets the host call it across an application-domain boundary.
 */
using System;
using Krug.Tools;
using Krug.ObjectModel;
using Krug.ObjectModel.Attributes;
using Krug.Tools.Language.ExpressionConstructor;
using Krug.SCADA.Core.Attributes;
using Krug.ObjectModel.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Math;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.LocalBasedScripting;
using Krug.Tools.Scripting.PrjBasedScripting;



namespace Britenex
{
  /// <summary>
  /// The host drives the whole lifetime through _KrugScriptLoad and _Stop; the event handlers run
  /// only while the subscriptions made in _KrugScriptLoad are in place.
  /// </summary>
  public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
  {
    /// <summary>
    /// Set from module.Client during loading; both handlers read its current IsInversion or
    /// FillBrush and assign the transformed result back to it.
    /// </summary>
    private Krug.GraphicEngine.Primitives.VolumeRectangle Client;
    /// <summary>
    /// Kept so the rest of loading can reach ArgumentEngine and Client after the argument has been
    /// stored.
    /// </summary>
    private ScriptModule Module;

    /// <summary>
    /// The proxies are held in fields because unsubscribing needs the OnEvent delegate of the very
    /// proxy that was subscribed. A delegate taken from a new proxy would not match, and the
    /// handler would stay attached.
    /// </summary>
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationIsInversion_Proxy;
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationFillBrush_Proxy;

    // параметры
    private Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
    #region Источники событий
    // источники событий
    private Krug.GraphicEngine.Transformation Transformation_IsInversion;
    /// <summary>
    /// Resolved by name from the client in _KrugScriptLoad and cleared in _Stop, so they are null
    /// before loading and after stopping.
    /// </summary>
    private Krug.GraphicEngine.Transformation Transformation_FillBrush;
    #endregion

    #region связанные значения
    // связанные значения
    private Krug.Tools.Binding.BoundValue _ТЗ;
    /// <summary>
    /// Gives the bound value as a double. The transform calls below pass the _ТЗ field itself
    /// rather than this property.
    /// </summary>
    public double ТЗ
    {
       get
       {
        // _ТЗ stays null until _KrugScriptLoad assigns it, so a read before loading returns the
        // AsDouble of a freshly made DoubleNumber AttributeValue, not a bound reading.
        if (this._ТЗ == null) return new AttributeValue(AttributeValue.TypeCode.DoubleNumber).AsDouble;
        else return this._ТЗ.GetValue().AsDouble;
       }
       set
       {
        // While unbound, writes are dropped without error; otherwise the double is wrapped in a
        // new AttributeValue before it is stored.
        if (this._ТЗ != null) this._ТЗ.SetValue(new AttributeValue(value));
       }
    }
    #endregion

    /// <summary>
    /// The order matters. The bound value and the proxies must exist before subscribing, because an
    /// event may invoke a handler that uses both. The user start hook runs only after every
    /// subscription is in place.
    /// </summary>
    public void _KrugScriptLoad(ScriptModule module)
    {
      // module.Client is cast twice: once to the client type here and once per lookup below
      // through Module.Client. A client of another type throws InvalidCastException and ends
      // loading.
      Module = module;
      // соотвествующий клиент
      Client = (Krug.GraphicEngine.Primitives.VolumeRectangle) module.Client;
      // Получение связаных значений;
      _ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1a911130-b146-44f4-a40a-3881be7fd9be"));
      // Преобразования делегата метода в прокси событие
      _OnOnTransformationIsInversion_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnOnTransformationIsInversion));
      // Each proxy wraps an EventHandler delegate bound to this instance's handler method; the
      // event sources are subscribed to the proxy's OnEvent, not to the handler directly.
      _OnOnTransformationFillBrush_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnOnTransformationFillBrush));
      // Получение параметров
      _primitive = (Krug.GraphicEngine.Primitives.VolumeRectangle) Module.Client.GetEventSourceInstance("_primitive");
      // Получение источников событий
      Transformation_IsInversion = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_IsInversion");
      // If a name resolves to an object that is not a Transformation, the cast throws. If it
      // resolves to null, the subscription on the next lines throws NullReferenceException.
      Transformation_FillBrush = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_FillBrush");
      // Подписка на событие
      Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
      Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
      // Any exception from the user start code is caught and logged inside _StartUserCode, so
      // loading still completes with the subscriptions active.
      _StartUserCode();
    }
    public void _Stop()
    {
      // The user stop hook runs first, while the event sources and proxies are still attached.
      _StopUserCode();
      // Отписка от события
      Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
      // Unsubscribing must come before the fields are nulled below, since it needs both the source
      // and the original proxy. For the same reason _Stop must follow a successful load and run
      // once: a second call would dereference null sources.
      Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
      // очищение прокси событий
      _OnOnTransformationIsInversion_Proxy = null;
      // Once the proxies and sources are cleared, nothing in this object still references them,
      // and the handlers receive no further events.
      _OnOnTransformationFillBrush_Proxy = null;
      // очищение параметров
      _primitive = null;
      // очищение источников событий
      Transformation_IsInversion = null;
      Transformation_FillBrush = null;
    }

    #region Методы событий
    // методы событий
    private void OnOnTransformationIsInversion(object sender, EventArgs e)
    {
      // Any exception from building the table, the transform or the assignment is logged as a
      // warning and not passed back to the event source, which keeps the client unchanged.
      try{
        // The table holds twelve pairs. In pair n (1 to 12), the input is an AttributeValue of
        // TypeCode Guid with AsObject set to n, and the output is an Int32 AttributeValue holding
        // n − 1, so input 1 maps to 0 and input 12 maps to 11. The table is rebuilt on every
        // event.
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection _condition = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        AttributeValue _condition_val_0 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_0.AsObject = 1;
        AttributeValue _condition_val_1 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_1.AsInt32 = 0;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_0, _condition_val_1));
        AttributeValue _condition_val_2 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_2.AsObject = 2;
        AttributeValue _condition_val_3 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_3.AsInt32 = 1;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_2, _condition_val_3));
        AttributeValue _condition_val_4 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_4.AsObject = 3;
        AttributeValue _condition_val_5 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_5.AsInt32 = 2;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_4, _condition_val_5));
        AttributeValue _condition_val_6 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_6.AsObject = 4;
        AttributeValue _condition_val_7 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_7.AsInt32 = 3;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_6, _condition_val_7));
        AttributeValue _condition_val_8 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_8.AsObject = 5;
        AttributeValue _condition_val_9 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_9.AsInt32 = 4;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_8, _condition_val_9));
        AttributeValue _condition_val_10 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_10.AsObject = 6;
        AttributeValue _condition_val_11 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_11.AsInt32 = 5;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_10, _condition_val_11));
        AttributeValue _condition_val_12 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_12.AsObject = 7;
        AttributeValue _condition_val_13 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_13.AsInt32 = 6;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_12, _condition_val_13));
        AttributeValue _condition_val_14 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_14.AsObject = 8;
        AttributeValue _condition_val_15 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_15.AsInt32 = 7;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_14, _condition_val_15));
        AttributeValue _condition_val_16 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_16.AsObject = 9;
        AttributeValue _condition_val_17 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_17.AsInt32 = 8;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_16, _condition_val_17));
        AttributeValue _condition_val_18 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_18.AsObject = 10;
        AttributeValue _condition_val_19 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_19.AsInt32 = 9;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_18, _condition_val_19));
        AttributeValue _condition_val_20 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_20.AsObject = 11;
        AttributeValue _condition_val_21 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_21.AsInt32 = 10;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_20, _condition_val_21));
        AttributeValue _condition_val_22 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_22.AsObject = 12;
        AttributeValue _condition_val_23 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_23.AsInt32 = 11;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_22, _condition_val_23));
        // The library routine receives the current IsInversion value, the bound value field (null
        // if loading never bound it), the table, the client and a fixed Guid, and returns the new
        // flag.
        bool _result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion, _ТЗ, _condition, Client, new System.Guid("53315b4a-92d0-4a29-8c23-45c927aa8292"));
        // Reached only when the transform returns normally, so a failed transform leaves
        // IsInversion at its previous value.
        Client.IsInversion = _result;
      }
      catch(Exception expt)
      {
        // Logged at Warning level with event id 0 through the system log; the exception object
        // itself is passed as trace data.
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, expt);
      }
    }
    /// <summary>
    /// Uses the same twelve-pair table as the IsInversion handler, but resolves a brush through the
    /// discrete transform variant.
    /// </summary>
    private void OnOnTransformationFillBrush(object sender, EventArgs e)
    {
      try{
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection _condition = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        AttributeValue _condition_val_0 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_0.AsObject = 1;
        AttributeValue _condition_val_1 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_1.AsInt32 = 0;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_0, _condition_val_1));
        AttributeValue _condition_val_2 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_2.AsObject = 2;
        AttributeValue _condition_val_3 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_3.AsInt32 = 1;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_2, _condition_val_3));
        AttributeValue _condition_val_4 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_4.AsObject = 3;
        AttributeValue _condition_val_5 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_5.AsInt32 = 2;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_4, _condition_val_5));
        AttributeValue _condition_val_6 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_6.AsObject = 4;
        AttributeValue _condition_val_7 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_7.AsInt32 = 3;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_6, _condition_val_7));
        AttributeValue _condition_val_8 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_8.AsObject = 5;
        AttributeValue _condition_val_9 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_9.AsInt32 = 4;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_8, _condition_val_9));
        AttributeValue _condition_val_10 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_10.AsObject = 6;
        AttributeValue _condition_val_11 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_11.AsInt32 = 5;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_10, _condition_val_11));
        AttributeValue _condition_val_12 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_12.AsObject = 7;
        AttributeValue _condition_val_13 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_13.AsInt32 = 6;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_12, _condition_val_13));
        AttributeValue _condition_val_14 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_14.AsObject = 8;
        AttributeValue _condition_val_15 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_15.AsInt32 = 7;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_14, _condition_val_15));
        AttributeValue _condition_val_16 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_16.AsObject = 9;
        AttributeValue _condition_val_17 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_17.AsInt32 = 8;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_16, _condition_val_17));
        AttributeValue _condition_val_18 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_18.AsObject = 10;
        AttributeValue _condition_val_19 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_19.AsInt32 = 9;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_18, _condition_val_19));
        AttributeValue _condition_val_20 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_20.AsObject = 11;
        AttributeValue _condition_val_21 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_21.AsInt32 = 10;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_20, _condition_val_21));
        AttributeValue _condition_val_22 = new AttributeValue(AttributeValue.TypeCode.Guid);
        _condition_val_22.AsObject = 12;
        AttributeValue _condition_val_23 = new AttributeValue(AttributeValue.TypeCode.Int32);
        _condition_val_23.AsInt32 = 11;
        _condition.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_condition_val_22, _condition_val_23));
        // The current FillBrush, the bound value field, the table, the client and a second fixed
        // Guid go to the discrete brush transform, which returns the brush to apply.
        Krug.Tools.Colors.BrushX _result = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client.FillBrush, _ТЗ, _condition, Client, new System.Guid("ffdd7df4-0b7a-4939-b382-b21acb1a61fa"));
        // Assigned only on success; if an exception is thrown, the previous brush remains.
        Client.FillBrush = _result;
      }
      catch(Exception expt)
      {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, expt);
      }
    }
    #endregion

    #region Методы всех алгоритмов скрипта
    /// Запускает пользовательский код скрипта
    private void _StartUserCode()
    {
      // Called as the last step of _KrugScriptLoad; anything thrown here is logged at Warning
      // level and not rethrown to the loader.
      try
      {
      }
      catch (Exception expt)
      {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, expt);
      }
    }
    /// Останавливает пользовательский код скрипта
    private void _StopUserCode()
    {
      // Called as the first step of _Stop; exceptions are logged, so unsubscribing and clearing
      // still run.
      try
      {
      }
      catch (Exception expt)
      {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, expt);
      }
    }
    #endregion

  }
}

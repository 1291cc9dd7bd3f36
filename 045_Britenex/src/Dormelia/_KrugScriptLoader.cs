/*
 * A script object for a group client that reacts to the ReactionStart events of two named
 * reactions. One handler writes 10 into the bound value ТЗ. The other deserializes a stored
 * presentation locator and hands it, with the client and the event arguments, to a desktop
 * algorithm routine, using a fixed position and size. _KrugScriptLoad binds the value, wraps the
 * handlers in EventProxy objects, resolves the sources and subscribes. _Stop reverses that through
 * the same proxies, and both handlers log exceptions instead of throwing.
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



namespace Dormelia
{
  public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
  {
    /// <summary>
    /// The module's client cast to a group; it is passed to the desktop routine as the first
    /// argument.
    /// </summary>
    private Krug.GraphicEngine.Group Client;
    private ScriptModule Module;

    /// <summary>
    /// Kept so that _Stop can remove exactly the OnEvent delegates that were added; a different
    /// proxy instance would not match them.
    /// </summary>
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction968bcdd7892945a8930fc4bcd0d88406_Proxy;
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction50e37f1728594deb915929fbb5868266_Proxy;

    // параметры
    private Krug.GraphicEngine.Group _primitive;
    #region Источники событий
    // источники событий
    private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction968bcdd7892945a8930fc4bcd0d88406;
    private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction50e37f1728594deb915929fbb5868266;
    #endregion

    #region связанные значения
    // связанные значения
    private Krug.Tools.Binding.BoundValue _ТЗ;
    /// <summary>
    /// While unbound, reads return the AsDouble of a default DoubleNumber AttributeValue and writes
    /// are ignored.
    /// </summary>
    public double ТЗ
    {
       get
       {
        if (this._ТЗ == null) return new AttributeValue(AttributeValue.TypeCode.DoubleNumber).AsDouble;
        else return this._ТЗ.GetValue().AsDouble;
       }
       set
       {
        if (this._ТЗ != null) this._ТЗ.SetValue(new AttributeValue(value));
       }
    }
    #endregion

    /// <summary>
    /// The bound value and the proxies must exist before the subscriptions, and the user start hook
    /// runs only after both reactions are subscribed.
    /// </summary>
    public void _KrugScriptLoad(ScriptModule module)
    {
      Module = module;
      // соотвествующий клиент
      Client = (Krug.GraphicEngine.Group) module.Client;
      // Получение связаных значений;
      _ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("8addf3d6-aaf2-46b3-80b5-dfd7aae5ad69"));
      // Преобразования делегата метода в прокси событие
      _OnReaction968bcdd7892945a8930fc4bcd0d88406_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnReaction968bcdd7892945a8930fc4bcd0d88406));
      // Each proxy wraps a delegate bound to this instance's handler; the reactions are subscribed
      // to the proxy's OnEvent.
      _OnReaction50e37f1728594deb915929fbb5868266_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnReaction50e37f1728594deb915929fbb5868266));
      // Получение параметров
      _primitive = (Krug.GraphicEngine.Group) Module.Client.GetEventSourceInstance("_primitive");
      // Получение источников событий
      Reaction968bcdd7892945a8930fc4bcd0d88406 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction) Module.Client.GetEventSourceInstance("Reaction968bcdd7892945a8930fc4bcd0d88406");
      // A lookup returning a non-Reaction throws on the cast; a null result throws when the event
      // is subscribed.
      Reaction50e37f1728594deb915929fbb5868266 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction) Module.Client.GetEventSourceInstance("Reaction50e37f1728594deb915929fbb5868266");
      // Подписка на событие
      Reaction968bcdd7892945a8930fc4bcd0d88406.ReactionStart += _OnReaction968bcdd7892945a8930fc4bcd0d88406_Proxy.OnEvent;
      Reaction50e37f1728594deb915929fbb5868266.ReactionStart += _OnReaction50e37f1728594deb915929fbb5868266_Proxy.OnEvent;
      // Exceptions from the user start code are logged inside the call and do not undo the
      // subscriptions.
      _StartUserCode();
    }
    public void _Stop()
    {
      // The stop hook runs while both reactions are still subscribed.
      _StopUserCode();
      // Отписка от события
      Reaction968bcdd7892945a8930fc4bcd0d88406.ReactionStart -= _OnReaction968bcdd7892945a8930fc4bcd0d88406_Proxy.OnEvent;
      // Needs both the source and its original proxy, so it must come before they are nulled, and
      // _Stop must run only once after a successful load.
      Reaction50e37f1728594deb915929fbb5868266.ReactionStart -= _OnReaction50e37f1728594deb915929fbb5868266_Proxy.OnEvent;
      // очищение прокси событий
      _OnReaction968bcdd7892945a8930fc4bcd0d88406_Proxy = null;
      _OnReaction50e37f1728594deb915929fbb5868266_Proxy = null;
      // очищение параметров
      _primitive = null;
      // очищение источников событий
      Reaction968bcdd7892945a8930fc4bcd0d88406 = null;
      // After clearing, this object holds no references to the reactions or their proxies.
      Reaction50e37f1728594deb915929fbb5868266 = null;
    }

    #region Методы событий
    // методы событий
    private void OnReaction968bcdd7892945a8930fc4bcd0d88406(object sender, EventArgs e)
    {
      // The value passes through a DoubleNumber AttributeValue and is read back as a double before
      // it reaches the ТЗ setter. If the setter finds no binding, the write is dropped.
      try{
        AttributeValue value = new AttributeValue(AttributeValue.TypeCode.DoubleNumber);
        value.AsDouble = 10;
        ТЗ = value.AsDouble;
      }
      catch(Exception expt)
      {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, expt);
      }
    }
    private void OnReaction50e37f1728594deb915929fbb5868266(object sender, EventArgs e)
    {
      try{
        // The library turns the stored string into a presentation locator; if the result is not a
        // PresentationLocator, the cast throws and the exception is logged.
        Krug.ObjectModel.Binding.PresentationLocator _locator = (Krug.ObjectModel.Binding.PresentationLocator)Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACAAdCt0LvQtdC80LXQvdGCINC/0YDQvtC10LrRgtCwLkVsbmV0IE1DNS5FbG5ldF9NQzVfSzEwW9Cg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzFdBgQAAABJ0KDQsNGB0YjQuNGA0LXQvdC90L7QtSDQvtC60L3QviDRgtGA0LXRhdGE0LDQt9C90L7Qs9C+INGB0YfRkdGC0YfQuNC60LBfMQkFAAAABQUAAAAuS3J1Zy5PYmplY3RNb2RlbC5CaW5kaW5nLk9iamVjdFRyZWVOb2RlTG9jYXRvcgYAAAAIUGF0aFR5cGUISGludFBhdGgNUHJvamVjdEl0ZW1JZAZUcmVlSWQKVHJlZU5vZGVJZAxSZWxhdGl2ZVBhdGgAAQMDAwEIC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkAgAAAAEAAAAGBgAAADXQrdC70LXQvNC10L3RgiDQv9GA0L7QtdC60YLQsC5FbG5ldCBNQzUuRWxuZXRfTUM1X0sxMAT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA8uLkVsbmV0X01DNV9LMTALAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
        // The locator is passed with the client, the Ignore crossing behavior, a point of (200,
        // 200), a size of (800, 600) and this event's arguments e.
        Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Ignore, new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), new System.Guid("00000000-0000-0000-0000-000000000000"), _locator, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, "", "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
      }
      catch(Exception expt)
      {
        // Any failure in deserializing the locator or in the crossing call ends up here as a
        // warning, and nothing is rethrown to the reaction.
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, expt);
      }
    }
    #endregion

    #region Методы всех алгоритмов скрипта
    /// Запускает пользовательский код скрипта
    private void _StartUserCode()
    {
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

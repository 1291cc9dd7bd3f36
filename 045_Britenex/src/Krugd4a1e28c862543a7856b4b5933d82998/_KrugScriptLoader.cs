/*
 * Drives two reactions attached to a Group client. _KrugScriptLoad takes the client from the
 * ScriptModule, looks up a bound value by a fixed Guid, resolves two named Reaction sources and
 * subscribes a handler to each one's ReactionStart event through an EventProxy. One handler writes
 * the constant 12 into the bound value through the ТЗ property. The other calls AlgorithmCrossing
 * with a serialized presentation locator and the CloseForms behavior. _Stop removes the
 * subscriptions and clears the references, so it depends on a completed load, and exceptions in
 * the handlers and hooks are logged as warnings and not rethrown.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.Trends.TrendSource;
using Krug.ObjectModel.Names;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.Calculate;
using Krug.DataProxy.Client;
using Krug.SCADA.Core.Debugging;
using Krug.SCADA.Core.Alarms;
using Krug.SCADA.Core.Functions;
using Krug.SCADA.Core.Diagnostics;
using Krug.SCADA.Core.Reports;
using Krug.SCADA.Core.Desktops;
using Krug.SCADA.Core.Core;
using Krug.Tools;
using Med = Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.ProjectComponents;
using Krug.Tools.Scripting.ProjectComponents.Strategies;
using Krug.Tools.Scripting.ProjectComponents.ObjectModel;
using Krug.Tools.Scripting.ProjectComponents.ObjectModel.Composition;
using Krug.Tools.Scripting.ProjectComponents.ObjectModel.Screening;
using Krug.Tools.Scripting.ProjectComponents.ValuesSharing;
using Krug.Tools.Scripting.ProjectComponents.ValuesSharing.Localizator;
using Krug.Tools.Scripting.ProjectComponents.ValuesSharing.Localizator.Diagnostics;
using Krug.Tools.Scripting.ProjectComponents.States;
using Krug.Tools.Scripting.ProjectComponents.States.S7;
using Krug.Tools.Scripting.ProjectComponents.ProjectData;
using Krug.Tools.Scripting.ProjectComponents.ProjectData.ProjectContent;
using Krug.Tools.Scripting.ProjectComponents.Dependents.Report;
using Krug.Tools.Scripting.ProjectComponents.Dependents.Reports;
using Krug.Tools.Scripting.ProjectComponents.Dependents.Trend;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Functions;
using Krug.Tools.Scripting.Functions.Specialized;
using Krug.Tools.Scripting.Specialized;
using Krug.DataProxy;
using Krug.DataProxy.Specialized.Softkey;
using Krug.VisualServices;
using Krug.VisualServices.GraphicScene;
using Krug.VisualServices.Editors.ObjectModel.Screening;
using Krug.VisualServices.Dialogs;
using Krug.VisualServices.Utilities;
using Krug.VisualServices.Utilities.Dialogs;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms.Reactions.UserActions;

namespace Krugd4a1e28c862543a7856b4b5933d82998
{
  /// <summary>
  /// The host-facing entry points are _KrugScriptLoad and _Stop; the rest is private wiring called
  /// from them or from the reactions.
  /// </summary>
  public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
  {
    /// <summary>
    /// The client is a Group here, so the cast in load fails for any other primitive type.
    /// </summary>
    Krug.GraphicEngine.Group Client;
    Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Each proxy field is named after the Reaction it serves, and the same proxy instance is used
    /// to subscribe and to unsubscribe.
    /// </summary>
    Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactionf79ebb3007b5482bb9b335eae7755dfa_Proxy;
    Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction85a2d532b8964b0b82134ec0a5c63c43_Proxy;
    Krug.GraphicEngine.Group _primitive;
    /// <summary>
    /// Reaction event sources, resolved by the same names as these fields.
    /// </summary>
    Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionf79ebb3007b5482bb9b335eae7755dfa;
    Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction85a2d532b8964b0b82134ec0a5c63c43;

    /// <summary>
    /// Bound value fetched by Guid during load; ТЗ tolerates it being null.
    /// </summary>
    Krug.Tools.Binding.BoundValue _ТЗ;
    public System.Double ТЗ
    {
      get
      {
        // With no bound value, a read gives the AsDouble of a new Double AttributeValue.
        if (_ТЗ == null) return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
        else return _ТЗ.GetValue().AsDouble;
      }
      set
      {
        // With no bound value, writes are ignored, and the first reaction handler then has no
        // visible effect.
        if (_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value));
      }
    }

    /// <summary>
    /// The steps run in this order: store the module and client, fetch the bound value, create the
    /// proxies, resolve the sources, subscribe, then run the start hook. An invalid cast throws out
    /// of this method before any subscription is made.
    /// </summary>
    public void _KrugScriptLoad(ScriptModule module)
    {
      Module = module;
      Client = (Krug.GraphicEngine.Group)module.Client;

      // The ArgumentEngine must be an ArgumentEngineWithBoundValues, or the cast throws.
      _ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("a3f5dde2-2b59-40f4-aabf-f927cf04acc6"));

      _OnReactionf79ebb3007b5482bb9b335eae7755dfa_Proxy = new EventProxy(OnReactionf79ebb3007b5482bb9b335eae7755dfa);
      _OnReaction85a2d532b8964b0b82134ec0a5c63c43_Proxy = new EventProxy(OnReaction85a2d532b8964b0b82134ec0a5c63c43);
      _primitive =  (Group)Module.Client.GetEventSourceInstance("_primitive");
      Reactionf79ebb3007b5482bb9b335eae7755dfa =  (Reaction)Module.Client.GetEventSourceInstance("Reactionf79ebb3007b5482bb9b335eae7755dfa");
      Reaction85a2d532b8964b0b82134ec0a5c63c43 =  (Reaction)Module.Client.GetEventSourceInstance("Reaction85a2d532b8964b0b82134ec0a5c63c43");


      // From here on, each ReactionStart invokes its handler through the matching proxy.
      Reactionf79ebb3007b5482bb9b335eae7755dfa.ReactionStart += _OnReactionf79ebb3007b5482bb9b335eae7755dfa_Proxy.OnEvent;
      Reaction85a2d532b8964b0b82134ec0a5c63c43.ReactionStart += _OnReaction85a2d532b8964b0b82134ec0a5c63c43_Proxy.OnEvent;

      _StartUserCode();
    }

    /// <summary>
    /// Runs the stop hook, then unsubscribes with the stored proxies before clearing them. Doing
    /// those two steps the other way round would hand a null proxy to the removal.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();

      Reactionf79ebb3007b5482bb9b335eae7755dfa.ReactionStart -= _OnReactionf79ebb3007b5482bb9b335eae7755dfa_Proxy.OnEvent;
      Reaction85a2d532b8964b0b82134ec0a5c63c43.ReactionStart -= _OnReaction85a2d532b8964b0b82134ec0a5c63c43_Proxy.OnEvent;

      _OnReactionf79ebb3007b5482bb9b335eae7755dfa_Proxy = null;
      _OnReaction85a2d532b8964b0b82134ec0a5c63c43_Proxy = null;
      _primitive = null;
      Reactionf79ebb3007b5482bb9b335eae7755dfa = null;
      Reaction85a2d532b8964b0b82134ec0a5c63c43 = null;
    }
    /// <summary>
    /// Example: when the reaction starts, a Double AttributeValue is set to 12 and its AsDouble is
    /// assigned to ТЗ. The setter then calls SetValue on the bound value, if one exists, with a new
    /// AttributeValue holding 12.
    /// </summary>
    private void OnReactionf79ebb3007b5482bb9b335eae7755dfa(object sender, System.EventArgs e)
    {
      try
      {
      	// вычисляется выражение
        AttributeValue scope0 = new AttributeValue(AttributeValue.TypeCode.Double);
        scope0.AsDouble = 12;

        // присваивается значение переменной 
        ТЗ = scope0.AsDouble;
      }
      catch(System.Exception exc)
      {
        // Any exception, for instance one from SetValue, is logged as a warning and is not passed
        // back to the code that raised the event.
        Log.System.TraceData(TraceEventType.Warning, 0, exc);
      }
    }

    /// <summary>
    /// Builds a PresentationLocator from the embedded Base64 string and passes it to
    /// AlgorithmCrossing.FunctionExpression. The other arguments are the client, the CloseForms
    /// behavior, three Guids, a Point of 200,200, a Size of 800 by 600, the event arguments, a
    /// second encoded string, four flags and two further strings. AlgorithmCrossing decides what is
    /// done with them.
    /// </summary>
    private void OnReaction85a2d532b8964b0b82134ec0a5c63c43(object sender, System.EventArgs e)
    {
      // If decoding the locator throws, the crossing call is skipped and the exception is only
      // logged.
      try
      {
        // экранная форма вызывается для алгоритма "Вызов экранной формы"
        PresentationLocator scope0 = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACAAdCt0LvQtdC80LXQvdGCINC/0YDQvtC10LrRgtCwLkVsbmV0IE1DNS5FbG5ldF9NQzVfSzEyW9Cg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzFdBgQAAABJ0KDQsNGB0YjQuNGA0LXQvdC90L7QtSDQvtC60L3QviDRgtGA0LXRhdGE0LDQt9C90L7Qs9C+INGB0YfRkdGC0YfQuNC60LBfMQkFAAAABQUAAAAuS3J1Zy5PYmplY3RNb2RlbC5CaW5kaW5nLk9iamVjdFRyZWVOb2RlTG9jYXRvcgYAAAAIUGF0aFR5cGUISGludFBhdGgNUHJvamVjdEl0ZW1JZAZUcmVlSWQKVHJlZU5vZGVJZAxSZWxhdGl2ZVBhdGgAAQMDAwEIC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkAgAAAAEAAAAGBgAAADXQrdC70LXQvNC10L3RgiDQv9GA0L7QtdC60YLQsC5FbG5ldCBNQzUuRWxuZXRfTUM1X0sxMgT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA8uLkVsbmV0X01DNV9LMTILAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");

        // выполняется функция

        Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(
       	Client,
       	Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.CloseForms,
       	new Guid("00000000-0000-0000-0000-000000000000"),
       	new Guid("00000000-0000-0000-0000-000000000000"),
       	new Guid("00000000-0000-0000-0000-000000000000"),
       	scope0,
       	new Point(200, 200),
       	new Size(800, 600),
         e,
       	 "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==",
       	false,
       	false,
       	true,
       	false,
       	"",
         "AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=="
        );
      }
      catch(System.Exception exc)
      {
        Log.System.TraceData(TraceEventType.Warning, 0, exc);
      }
    }

    /// <summary>
    /// Called last in load; the try block is empty. Exceptions from anything placed in it are
    /// logged and do not fail the load.
    /// </summary>
    private void _StartUserCode()
    {
      try
      {
      }
      catch (System.Exception exc)
      {
        Log.System.TraceData(TraceEventType.Warning, 0, exc);
      }
    }

    /// <summary>
    /// Called first in _Stop, while both ReactionStart handlers are still subscribed.
    /// </summary>
    private void _StopUserCode()
    {
      try
      {
      }
      catch (System.Exception exc)
      {
        Log.System.TraceData(TraceEventType.Warning, 0, exc);
      }
    }
  }
}

/*
 * Drives a rectangle primitive from script. _KrugScriptLoad takes the module's client and binds
 * the boolean value Тренд. It then looks up two reactions and one transformation by name and hooks
 * each one to a private handler through its own EventProxy. On each transformation the rectangle's
 * line and fill are recoloured from Тренд; when either reaction starts, a presentation locator is
 * rebuilt from a serialized string and passed with the client and event args to
 * AlgorithmCrossing.FunctionExpression. _Stop undoes this wiring and depends on the fields that
 * load set, and every handler catches and logs its own exceptions as warnings.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.ScadaGraphicsBehaviors;
using Krug.ObjectModel.Library;
using Krug.ObjectModel.Visuals;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.IO.FileManager;
using Krug.SCADA.Core.Desktops;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.ControlUtilities;
using Krug.Tools.Logging;
using System.Diagnostics;

namespace Krug4f872ec00d08419b88b335e214ecfb15
{
  /// <summary>
  /// Because the class derives from MarshalByRefObject, a caller in another application domain gets
  /// a proxy to this instance instead of a serialized copy.
  /// </summary>
  public sealed class _KrugScriptLoader: System.MarshalByRefObject, IStandartScript
  {
    /// <summary>
    /// This is the same object as Module.Client, cast to Rectangle once at load so the handlers can
    /// set LineColor and FillBrush directly. It is null until _KrugScriptLoad runs.
    /// </summary>
    Rectangle Client;
    ScriptModule Module;
    ////event proxies
    Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy;
    /// <summary>
    /// Each proxy wraps one private handler, and its OnEvent is the exact delegate added at load
    /// and removed in _Stop. Because of this, a proxy must still be held when its subscription is
    /// removed.
    /// </summary>
    Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationLineColor_Proxy;
    Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiond3f49bb519684dfa85fb298254625601_Proxy;

    ////event providers
    
    ////event handlers
    
    ////bound values
    Krug.Tools.Binding.BoundValue _Тренд;
    ////events subscriptions
    Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction267d74ef4fce4d7891a1462c75667b5c;
    /// <summary>
    /// These are event sources resolved by name from the client at load. Their ReactionStart and
    /// OnTransformation events are what invoke the three handlers.
    /// </summary>
    Krug.GraphicEngine.Transformation Transformation_LineColor;
    Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiond3f49bb519684dfa85fb298254625601;

    ////events definitions
    
    ////transformations

    ////algorithm constants
    
    ////algorithm primitives
    Rectangle _primitive;
    
    ////properties
    public bool Тренд {
      // Without a binding, the getter returns the default of a new Boolean AttributeValue instead
      // of dereferencing null.
      get {
        if (_Тренд == null)
          return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
        else
          return _Тренд.GetValue().AsBoolean;
      }
      // Writes are dropped silently when there is no binding. Otherwise the bool is wrapped in a
      // new AttributeValue and pushed through the bound value.
      set {
        if (_Тренд != null)
          _Тренд.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    /// <summary>
    /// The order matters: Module and Client, then the bound value, then proxies, then named
    /// sources, then subscriptions, and only then the start hook. That way no handler can be
    /// reached before the fields it reads are assigned.
    /// </summary>
    public void _KrugScriptLoad(ScriptModule module)
    {
      this.Module = module;
      // The cast throws InvalidCastException if the client is not a Rectangle, which stops the
      // load before any event is hooked.
      this.Client = (Rectangle)module.Client;
      ////bound values
      _Тренд = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("557ed434-d084-4cbe-97ba-803ad2ffc6cc"));
      ////proxies initialize
      _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction267d74ef4fce4d7891a1462c75667b5c);

      _OnOnTransformationLineColor_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationLineColor);

      _OnReactiond3f49bb519684dfa85fb298254625601_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactiond3f49bb519684dfa85fb298254625601);

      ////primitives
      _primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");
      // A lookup that returns null passes the cast but makes the matching subscription below throw
      // NullReferenceException. A lookup of the wrong type throws InvalidCastException here.
      Reaction267d74ef4fce4d7891a1462c75667b5c = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction267d74ef4fce4d7891a1462c75667b5c");
      Transformation_LineColor = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_LineColor");
      Reactiond3f49bb519684dfa85fb298254625601 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiond3f49bb519684dfa85fb298254625601");
      ////Events subscription
      Reaction267d74ef4fce4d7891a1462c75667b5c.ReactionStart += new System.EventHandler(_OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy.OnEvent);
      // The subscription is to the proxy's OnEvent rather than to the handler itself, so removal
      // in _Stop needs this same proxy instance.
      Transformation_LineColor.OnTransformation += new System.EventHandler(_OnOnTransformationLineColor_Proxy.OnEvent);
      Reactiond3f49bb519684dfa85fb298254625601.ReactionStart += new System.EventHandler(_OnReactiond3f49bb519684dfa85fb298254625601_Proxy.OnEvent);

      // Runs after every subscription, so start code sees a fully wired script.
      _StartUserCode();
    }

    /// <summary>
    /// Precondition: a completed _KrugScriptLoad. Sources and proxies are dereferenced here, so
    /// calling _Stop before load, or a second time, throws NullReferenceException.
    /// </summary>
    public void _Stop() {
      // The stop hook runs first, while events are still hooked and every field is still set.
      _StopUserCode();
      ////Events unsubscription
      Reaction267d74ef4fce4d7891a1462c75667b5c.ReactionStart -= new System.EventHandler(_OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy.OnEvent);
      // A new EventHandler over the same proxy method compares equal to the one added at load,
      // because the target and method match, so this removes exactly that subscription.
      Transformation_LineColor.OnTransformation -= new System.EventHandler(_OnOnTransformationLineColor_Proxy.OnEvent);
      Reactiond3f49bb519684dfa85fb298254625601.ReactionStart -= new System.EventHandler(_OnReactiond3f49bb519684dfa85fb298254625601_Proxy.OnEvent);
      ////proxies release
      _OnReaction267d74ef4fce4d7891a1462c75667b5c_Proxy = null;
      // The proxies are released only after unsubscription, since the lines above read them.
      _OnOnTransformationLineColor_Proxy = null;
      _OnReactiond3f49bb519684dfa85fb298254625601_Proxy = null;
      ////primitives
      _primitive = null;
      // Clearing these drops the script's references to the event sources; Client, Module and
      // _Тренд are left unchanged.
      Reaction267d74ef4fce4d7891a1462c75667b5c = null;
      Transformation_LineColor = null;
      Reactiond3f49bb519684dfa85fb298254625601 = null;
    }

    /// <summary>
    /// Runs when the first reaction starts. Any exception is logged instead of propagating back to
    /// whatever raised ReactionStart.
    /// </summary>
    private void OnReaction267d74ef4fce4d7891a1462c75667b5c(object sender, System.EventArgs e) {
      try
      {
        // The locator is deserialized from the embedded Base64 string on every event rather than
        // cached, so each reaction start gets its own instance.
        Krug.ObjectModel.Binding.PresentationLocator _Обьекты_учета_ЭПБ_Электросчетчиков = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMTgyLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAAn0J/QtdC90LfQsC7Qn9Cw0YDQsNC80LXRgtGAW9Ci0YDQtdC90LRdBgQAAAAK0KLRgNC10L3QtAkFAAAABQUAAAAuS3J1Zy5PYmplY3RNb2RlbC5CaW5kaW5nLk9iamVjdFRyZWVOb2RlTG9jYXRvcgYAAAAIUGF0aFR5cGUISGludFBhdGgNUHJvamVjdEl0ZW1JZAZUcmVlSWQKVHJlZU5vZGVJZAxSZWxhdGl2ZVBhdGgAAQMDAwEIC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkC1N5c3RlbS5HdWlkAgAAAAEAAAAGBgAAABvQn9C10L3Qt9CwLtCf0LDRgNCw0LzQtdGC0YAE+f///wtTeXN0ZW0uR3VpZAsAAAACX2ECX2ICX2MCX2QCX2UCX2YCX2cCX2gCX2kCX2oCX2sAAAAAAAAAAAAAAAgHBwICAgICAgICAAAAAAAAAAAAAAAAAAAAAAH4////+f///wAAAAAAAAAAAAAAAAAAAAAB9/////n///8AAAAAAAAAAAAAAAAAAAAABgoAAAAACwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
        // Passes the client, the XML-serializer crossing behaviour, three empty Guids, the
        // locator, the fixed point (200,200) and size (800,600), the event args, the encoded
        // strings and four flags. Compared with the other reaction, the fourth flag here is false
        // and the title string is empty.
        Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client,Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.CrossingThroughXmlSerializer,new System.Guid("00000000-0000-0000-0000-000000000000"),new System.Guid("00000000-0000-0000-0000-000000000000"),new System.Guid("00000000-0000-0000-0000-000000000000"),_Обьекты_учета_ЭПБ_Электросчетчиков, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), (System.EventArgs)e, @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, @"", @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
      }
      catch (Exception ex) 
      {
        // Logged at Warning level with event id 0, and the handler then returns normally.
        Log.System.TraceData(TraceEventType.Warning, 0, ex);
      }
    }
    /// <summary>
    /// Runs on each line-colour transformation and reapplies both colours from the current Тренд,
    /// so the rectangle follows the binding every time the transformation fires.
    /// </summary>
    private void OnOnTransformationLineColor(object sender, System.EventArgs e) {
      try
      {
        // With no binding, Тренд yields the Boolean default, and that default selects one of the
        // two branches.
        if (Тренд)
        {
          Client.LineColor = System.Drawing.Color.Orange;
          // FromArgb(255,255,224,192) is opaque, with red 255, green 224 and blue 192. A new solid
          // brush is created on every call.
          Client.FillBrush = Krug.Tools.Colors.BrushX.CreateSolid(System.Drawing.Color.FromArgb(255, 255, 224, 192));
        }
        else
        {
          // The false branch gives a black outline with a solid white fill.
          Client.LineColor = System.Drawing.Color.Black;
          Client.FillBrush = Krug.Tools.Colors.BrushX.CreateSolid(System.Drawing.Color.White);
        }
      }
      catch (Exception ex) 
      {
        Log.System.TraceData(TraceEventType.Warning, 0, ex);
      }
    }
    /// <summary>
    /// Same pattern as the first reaction handler, but with a different serialized locator.
    /// </summary>
    private void OnReactiond3f49bb519684dfa85fb298254625601(object sender, System.EventArgs e) {
      try
      {
        Krug.ObjectModel.Binding.PresentationLocator _Обьекты_учета_ЭПБ_Электросчетчиков_Электросчетчик_1 = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjI4LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAACrAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQVvQndCw0YHRgtGA0L7QudC60LAg0LPRgNCw0L3QuNGGX9GC0LDQsdC7XQYEAAAAKNCd0LDRgdGC0YDQvtC50LrQsCDQs9GA0LDQvdC40YZf0YLQsNCx0LsJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAACBAdCR0LjQsdC70LjQvtGC0LXQutCwINC+0LHRitC10LrRgtC+0LIg0YPRh9GR0YLQsCDRjdC90LXRgNCz0L7RgNC10YHRg9GA0YHQvtCyLtCt0LvQtdC60YLRgNC+0Y3QvdC10YDQs9C40Y8u0JzQtdGA0LrRg9GA0LjQuSAyMzAuQQT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAAALAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=="); 
        // Differs from the first reaction's call only in the locator, the fourth flag (true here)
        // and the non-empty title argument. Position, size, crossing behaviour and Guids are the
        // same.
        Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression(Client,Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.CrossingThroughXmlSerializer,new System.Guid("00000000-0000-0000-0000-000000000000"),new System.Guid("00000000-0000-0000-0000-000000000000"),new System.Guid("00000000-0000-0000-0000-000000000000"),_Обьекты_учета_ЭПБ_Электросчетчиков_Электросчетчик_1, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), (System.EventArgs)e, @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, true, @"Настройка границ", @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");
      }
      catch (Exception ex) 
      {
        Log.System.TraceData(TraceEventType.Warning, 0, ex);
      }
    }

    /// <summary>
    /// Called last in load. Anything thrown inside the try is logged as a warning instead of
    /// failing the load.
    /// </summary>
    private void _StartUserCode()
    {
      try
      {
      }
      catch (Exception e) 
      {
        Log.System.TraceData(TraceEventType.Warning, 0, e);
      }
    }

    /// <summary>
    /// Called first in _Stop. An exception here is logged, and _Stop still goes on to unsubscribe.
    /// </summary>
    private void _StopUserCode()
    {
      try
      {
      }
      catch (Exception e) 
      {
        Log.System.TraceData(TraceEventType.Warning, 0, e);
      }
    }
  }
}

/*
 * Drives two display properties of a VolumeRectangle client from one bound value. _KrugScriptLoad
 * takes the client from the ScriptModule, looks up the bound value by a fixed Guid, resolves two
 * named Transformation sources and subscribes a handler to each one's OnTransformation event
 * through an EventProxy. On each event a handler builds a twelve-pair in/out table and passes the
 * client's current property value, the bound value and the table to a graphic-engine algorithm,
 * then writes the result back: one handler updates IsInversion, the other FillBrush. _Stop undoes
 * the subscriptions and clears the references, so it must run after a completed load. Exceptions
 * in the handlers and user-code hooks are logged as warnings and not rethrown.
 */
using System;
using System.Reflection;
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

namespace Krugbc9406a10028403895cf929b4d357fea
{
  /// <summary>
  /// Implements IStandartScript and derives from MarshalByRefObject, so a host can call
  /// _KrugScriptLoad and _Stop on it through a reference across application-domain boundaries.
  /// </summary>
  public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
  {
    /// <summary>
    /// Owner primitive, cast from module.Client during load; both handlers read and write its
    /// properties.
    /// </summary>
    Krug.GraphicEngine.Primitives.VolumeRectangle Client;
    /// <summary>
    /// Kept so the load can reach the module's ArgumentEngine and its GetEventSourceInstance
    /// lookups.
    /// </summary>
    Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// The same proxy instances are used to add the subscriptions in load and to remove them in
    /// _Stop, so the removal matches what was added.
    /// </summary>
    Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationIsInversion_Proxy;
    Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationFillBrush_Proxy;
    /// <summary>
    /// Resolved from the event source named "_primitive" during load and set to null in _Stop.
    /// </summary>
    Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
    /// <summary>
    /// Event sources whose OnTransformation events trigger the two handlers.
    /// </summary>
    Krug.GraphicEngine.Transformation Transformation_IsInversion;
    Krug.GraphicEngine.Transformation Transformation_FillBrush;

    /// <summary>
    /// Bound value fetched by Guid during load; the ТЗ property below tolerates it being null.
    /// </summary>
    Krug.Tools.Binding.BoundValue _ТЗ;
    /// <summary>
    /// Exposes the bound value as a Double: reads convert its AttributeValue with AsDouble, and
    /// writes wrap the Double in a new AttributeValue.
    /// </summary>
    public System.Double ТЗ
    {
      get
      {
        // With no bound value, a read returns the AsDouble of a freshly created Double
        // AttributeValue instead of throwing.
        if (_ТЗ == null) return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
        else return _ТЗ.GetValue().AsDouble;
      }
      set
      {
        // With no bound value, the assignment is dropped silently.
        if (_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value));
      }
    }

    /// <summary>
    /// Order matters: the bound value and proxies exist before the events are subscribed, so a
    /// transformation raised right after subscription finds every field set. The casts of the
    /// client and the event sources are not guarded; a wrong type throws InvalidCastException out
    /// of this method. Because those casts come before the subscriptions, nothing is subscribed in
    /// that case.
    /// </summary>
    public void _KrugScriptLoad(ScriptModule module)
    {
      Module = module;
      Client = (Krug.GraphicEngine.Primitives.VolumeRectangle)module.Client;

      // The Guid selects the argument inside the module's ArgumentEngine. The engine must be an
      // ArgumentEngineWithBoundValues, or the cast throws.
      _ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("287e17f4-478d-4be3-91c4-4e649a77bba9"));

      _OnOnTransformationIsInversion_Proxy = new EventProxy(OnOnTransformationIsInversion);
      _OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
      _primitive =  (Krug.GraphicEngine.Primitives.VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive");
      Transformation_IsInversion =  (Transformation)Module.Client.GetEventSourceInstance("Transformation_IsInversion");
      Transformation_FillBrush =  (Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");


      // From here on, each OnTransformation raised by either source invokes its handler through
      // the proxy.
      Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
      Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;

      // The user-code hook runs last, after all subscriptions are in place.
      _StartUserCode();
    }

    /// <summary>
    /// Reverses the load: user stop hook first, then unsubscribing, then clearing fields.
    /// Unsubscribing must come before the proxies are set to null, because the removal uses each
    /// proxy's OnEvent delegate.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();

      Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
      Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;

      // Drops this script's references to the proxies and event sources.
      _OnOnTransformationIsInversion_Proxy = null;
      _OnOnTransformationFillBrush_Proxy = null;
      _primitive = null;
      Transformation_IsInversion = null;
      Transformation_FillBrush = null;
    }
    /// <summary>
    /// Recomputes Client.IsInversion. It passes the current value, the bound value _ТЗ, the table
    /// built below, the client and a fixed Guid to AlgorithmBasicTransformBool.FunctionExpression,
    /// then assigns what that call returns. If anything throws, the assignment is skipped, the
    /// property keeps its previous value and the exception is only logged.
    /// </summary>
    private void OnOnTransformationIsInversion(object sender, System.EventArgs e)
    {
      try
      {
        // управляющее выражение дискретного антипреобразования для алгоритма "Базовое преобразование"
        InOutValuePairCollection scope0 = new InOutValuePairCollection();

        // Each pair pairs an Object input with an Int32 output, built in two steps: create the
        // typed AttributeValue, then set its value.
        AttributeValue scope1 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope1.AsObject = 1;

        AttributeValue scope2 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope2.AsInt32 = 0;
        // First pair: input 1, output 0. Every pair that follows has the same shape, with the
        // output one below the input.
        scope0.Add(new InOutValuePair(scope1, scope2));

        AttributeValue scope3 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope3.AsObject = 2;

        AttributeValue scope4 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope4.AsInt32 = 1;
        scope0.Add(new InOutValuePair(scope3, scope4));

        AttributeValue scope5 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope5.AsObject = 3;

        AttributeValue scope6 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope6.AsInt32 = 2;
        scope0.Add(new InOutValuePair(scope5, scope6));

        AttributeValue scope7 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope7.AsObject = 4;

        AttributeValue scope8 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope8.AsInt32 = 3;
        scope0.Add(new InOutValuePair(scope7, scope8));

        AttributeValue scope9 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope9.AsObject = 5;

        AttributeValue scope10 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope10.AsInt32 = 4;
        scope0.Add(new InOutValuePair(scope9, scope10));

        AttributeValue scope11 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope11.AsObject = 6;

        AttributeValue scope12 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope12.AsInt32 = 5;
        scope0.Add(new InOutValuePair(scope11, scope12));

        AttributeValue scope13 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope13.AsObject = 7;

        AttributeValue scope14 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope14.AsInt32 = 6;
        scope0.Add(new InOutValuePair(scope13, scope14));

        AttributeValue scope15 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope15.AsObject = 8;

        AttributeValue scope16 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope16.AsInt32 = 7;
        scope0.Add(new InOutValuePair(scope15, scope16));

        AttributeValue scope17 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope17.AsObject = 9;

        AttributeValue scope18 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope18.AsInt32 = 8;
        scope0.Add(new InOutValuePair(scope17, scope18));

        AttributeValue scope19 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope19.AsObject = 10;

        AttributeValue scope20 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope20.AsInt32 = 9;
        scope0.Add(new InOutValuePair(scope19, scope20));

        AttributeValue scope21 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope21.AsObject = 11;

        AttributeValue scope22 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope22.AsInt32 = 10;
        scope0.Add(new InOutValuePair(scope21, scope22));

        AttributeValue scope23 = new AttributeValue(AttributeValue.TypeCode.Object);
        // Last of the twelve pairs: input 12, output 11. The table thus covers inputs 1 through 12
        // and outputs 0 through 11.
        scope23.AsObject = 12;

        AttributeValue scope24 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope24.AsInt32 = 11;
        scope0.Add(new InOutValuePair(scope23, scope24));


       	// вычисляется значение свойства
        Boolean scope25 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(
          // значение
          Client.IsInversion,

          //Выражение, выдающее управляющее значение
          _ТЗ,
          //Выражение, выдающее все пары возможных управляющих и результирующих значений
          scope0, 
          //Модель сценария
          Client,
          // guid сценария
          new System.Guid("42e40694-1ed1-4f43-afdc-7aa6b2b59a33"));

        // свойству присваивается значение
        Client.IsInversion = scope25;
      }
      catch(System.Exception exc)
      {
        // Warning-level trace with event id 0 that carries the exception object itself.
        Log.System.TraceData(TraceEventType.Warning, 0, exc);
      }
    }

    /// <summary>
    /// Same flow as the IsInversion handler, with three differences. The value is the FillBrush of
    /// the client cast to ClosedFigure, the algorithm is
    /// AlgorithmBasicTransformBrushX.FunctionExpressionDiscret, and the result is a BrushX assigned
    /// back to FillBrush. It also passes its own scenario Guid.
    /// </summary>
    private void OnOnTransformationFillBrush(object sender, System.EventArgs e)
    {
      try
      {
        // управляющее выражение дискретного антипреобразования для алгоритма "Замена кисти"
        InOutValuePairCollection scope0 = new InOutValuePairCollection();

        // This table holds the same pairs as the IsInversion handler's, 1→0 up to 12→11. Each
        // handler builds its own table, so changing one leaves the other as it is.
        AttributeValue scope1 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope1.AsObject = 1;

        AttributeValue scope2 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope2.AsInt32 = 0;
        scope0.Add(new InOutValuePair(scope1, scope2));

        AttributeValue scope3 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope3.AsObject = 2;

        AttributeValue scope4 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope4.AsInt32 = 1;
        scope0.Add(new InOutValuePair(scope3, scope4));

        AttributeValue scope5 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope5.AsObject = 3;

        AttributeValue scope6 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope6.AsInt32 = 2;
        scope0.Add(new InOutValuePair(scope5, scope6));

        AttributeValue scope7 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope7.AsObject = 4;

        AttributeValue scope8 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope8.AsInt32 = 3;
        scope0.Add(new InOutValuePair(scope7, scope8));

        AttributeValue scope9 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope9.AsObject = 5;

        AttributeValue scope10 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope10.AsInt32 = 4;
        scope0.Add(new InOutValuePair(scope9, scope10));

        AttributeValue scope11 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope11.AsObject = 6;

        AttributeValue scope12 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope12.AsInt32 = 5;
        scope0.Add(new InOutValuePair(scope11, scope12));

        AttributeValue scope13 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope13.AsObject = 7;

        AttributeValue scope14 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope14.AsInt32 = 6;
        scope0.Add(new InOutValuePair(scope13, scope14));

        AttributeValue scope15 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope15.AsObject = 8;

        AttributeValue scope16 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope16.AsInt32 = 7;
        scope0.Add(new InOutValuePair(scope15, scope16));

        AttributeValue scope17 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope17.AsObject = 9;

        AttributeValue scope18 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope18.AsInt32 = 8;
        scope0.Add(new InOutValuePair(scope17, scope18));

        AttributeValue scope19 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope19.AsObject = 10;

        AttributeValue scope20 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope20.AsInt32 = 9;
        scope0.Add(new InOutValuePair(scope19, scope20));

        AttributeValue scope21 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope21.AsObject = 11;

        AttributeValue scope22 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope22.AsInt32 = 10;
        scope0.Add(new InOutValuePair(scope21, scope22));

        AttributeValue scope23 = new AttributeValue(AttributeValue.TypeCode.Object);
        scope23.AsObject = 12;

        AttributeValue scope24 = new AttributeValue(AttributeValue.TypeCode.Int32);
        scope24.AsInt32 = 11;
        // Twelfth and last pair: input 12 maps to output 11.
        scope0.Add(new InOutValuePair(scope23, scope24));


       	// вычисляется значение свойства
        Krug.Tools.Colors.BrushX scope25 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(
          // значение
          ((ClosedFigure)Client).FillBrush,

          //Выражение, выдающее управляющее значение
          _ТЗ,
          //Выражение, выдающее все пары возможных управляющих и результирующих значений
          scope0, 
          //Модель сценария
          Client,
          // guid сценария
          new System.Guid("4319a9c5-2d64-49d0-ab74-0bbdaca9d3f2"));

        // свойству присваивается значение
        ((ClosedFigure)Client).FillBrush = scope25;
      }
      catch(System.Exception exc)
      {
        // A failed cast to ClosedFigure or a failing algorithm call ends up here, and FillBrush is
        // left unchanged.
        Log.System.TraceData(TraceEventType.Warning, 0, exc);
      }
    }

    /// <summary>
    /// Called last in load; its try block is empty. Exceptions from any code placed there are
    /// logged and do not abort the load.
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
    /// Called first in _Stop, before the subscriptions are removed, so code here still runs while
    /// both handlers are attached.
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

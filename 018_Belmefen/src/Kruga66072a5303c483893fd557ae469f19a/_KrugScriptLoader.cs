/*
 * Drives both the fill brush and the line color of one Polygon primitive from a single bound
 * Boolean argument. _KrugScriptLoad resolves that argument by a fixed Guid, looks up the primitive
 * and two transformations by name on the module client, and subscribes one event proxy to each
 * transformation's OnTransformation event. The fill handler sends the current FillBrush through
 * AlgorithmBasicTransformBrushX.FunctionExpressionDiscret, the line handler sends the current
 * LineColor through AlgorithmBasicTransformColor.FunctionExpressionDiscret, each with the same
 * bound argument and a Boolean-to-Int32 table, and each stores its result back on the client. The
 * two handlers run independently, and _Stop detaches both.
 */
namespace Kruga66072a5303c483893fd557ae469f19a
{
	using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Helpers;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.EventAlgorithms;
using Krug.GraphicEngine.Algorithms.Events;
using Krug.Tools.Colors;
using Krug.Tools.MathEx;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms.Interactors;
using Krug.GraphicEngine.Algorithms.MathStats;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms.Timers;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using System.Drawing;
using Krug.GraphicEngine.Tools;

    /// <summary>
    /// MarshalByRefObject lets a host in another application domain use this instance by reference
    /// through a proxy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private Krug.GraphicEngine.Primitives.Polygon Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// One proxy per subscribed event; each must stay referenced until _Stop so the same
        /// OnEvent delegate can be removed.
        /// </summary>
        private EventProxy _OnOnTransformationFillBrush_Proxy;
        private EventProxy _OnOnTransformationLineColor_Proxy;
        private Krug.GraphicEngine.Primitives.Polygon _primitive;
        private Krug.GraphicEngine.Transformation Transformation_FillBrush;
        private Krug.GraphicEngine.Transformation Transformation_LineColor;
        /// <summary>
        /// Shared by both handlers; null until _KrugScriptLoad assigns it.
        /// </summary>
        private BoundValue _IsLightPenMode;
public bool IsLightPenMode 
{
	get 
	{
		// Unbound: returns the default of a new Boolean AttributeValue rather than throwing.
		if (_IsLightPenMode == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
		return _IsLightPenMode.GetValue().AsBoolean;
	}
	set 
	{
		// Assignments are ignored while nothing is bound.
		if (_IsLightPenMode != null) _IsLightPenMode.SetValue(new AttributeValue(value));
	}
}

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.Polygon)module.Client;
            // The same Guid key feeds both the fill and the line transformations, so one argument
            // change affects both outputs.
            _IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d07be4c6-4bf7-4413-9714-e330b142038f"));
            _OnOnTransformationFillBrush_Proxy = new EventProxy(new System.EventHandler(OnOnTransformationFillBrush));
            _OnOnTransformationLineColor_Proxy = new EventProxy(new System.EventHandler(OnOnTransformationLineColor));
            _primitive = (Krug.GraphicEngine.Primitives.Polygon)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_FillBrush = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
            Transformation_LineColor = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_LineColor");
            // Both subscriptions come after every field the handlers use is set.
            Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
            Transformation_LineColor.OnTransformation += _OnOnTransformationLineColor_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Unsubscribe through the still-live proxies; nulling them first would throw
            // NullReferenceException here and leave both handlers attached.
            Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
            Transformation_LineColor.OnTransformation -= _OnOnTransformationLineColor_Proxy.OnEvent;
            _OnOnTransformationFillBrush_Proxy = null;
            _OnOnTransformationLineColor_Proxy = null;
            _primitive = null;
            Transformation_FillBrush = null;
            Transformation_LineColor = null;
        }

        /// <summary>
        /// Raised by Transformation_FillBrush; updates only FillBrush, leaving LineColor to the
        /// other handler.
        /// </summary>
        private void OnOnTransformationFillBrush(object sender, System.EventArgs e)
        {
            try
            {
				InOutValuePairCollection inOutValuePairCollection = new InOutValuePairCollection();
				// A fresh table per event: Boolean false is paired with Int32 0 and true with
				// Int32 1.
				inOutValuePairCollection.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject=false}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32=(int)0}));
				inOutValuePairCollection.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject=true}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32=(int)1}));
				// Client is cast to ClosedFigure to reach FillBrush; if the call throws, the
				// assignment is skipped and the old brush stays.
				BrushX brushX = AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((ClosedFigure)Client).FillBrush, _IsLightPenMode, inOutValuePairCollection, Client, new System.Guid("8c51c690-4a37-4b89-9f3f-7dd677da5b02"));
				((ClosedFigure)Client).FillBrush = brushX;
            }
            catch (Exception scriptException)
            {
                // The failure is traced as a warning with id 0 and not rethrown, so the raising
                // transformation and the other handler are unaffected.
                Log.System.TraceData(TraceEventType.Warning, 0, scriptException);
            }
        }

        /// <summary>
        /// Raised by Transformation_LineColor; reads and writes LineColor through a Figure cast of
        /// Client.
        /// </summary>
        private void OnOnTransformationLineColor(object sender, System.EventArgs e)
        {
            try
            {
				InOutValuePairCollection inOutValuePairCollection = new InOutValuePairCollection();
				inOutValuePairCollection.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject=false}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32=(int)0}));
				inOutValuePairCollection.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject=true}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32=(int)1}));
				// Same bound argument and same pair table as the fill handler, but the Color
				// result only reaches LineColor when this call returns normally.
				Color color = AlgorithmBasicTransformColor.FunctionExpressionDiscret(((Krug.GraphicEngine.Figure)Client).LineColor, _IsLightPenMode, inOutValuePairCollection, Client, new System.Guid("ad4f9ebd-3bd2-46ae-a0ac-eded499e06dc"));
				((Krug.GraphicEngine.Figure)Client).LineColor = color;
            }
            catch (Exception scriptException)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, scriptException);
            }
        }
        private void _StartUserCode()
        {
            // Empty start hook; anything added here is guarded so its exceptions are logged
            // instead of breaking the load.
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
        private void _StopUserCode()
        {
            // Runs first in _Stop, before any subscription is removed.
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

/*
 * Drives the Visibility of one Image primitive from a single bound Boolean argument. The host
 * calls _KrugScriptLoad first, which resolves the argument by a fixed Guid, fetches the primitive
 * and a transformation by name from the module client, and subscribes an event proxy to that
 * transformation's OnTransformation event. Each time the event fires, the handler passes the
 * current visibility, the bound argument and a two-entry Boolean-to-Int32 table to
 * AlgorithmBasicTransformVisibilityX.FunctionExpression and writes the result back onto the
 * client. _Stop removes the subscription, so it needs a load that completed first.
 */
namespace Krug57354c48688f4f3aaaad826dca9dbff2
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
using Krug.GraphicEngine.Tools;
using System.Drawing;

    /// <summary>
    /// Derives from MarshalByRefObject, so a host in another application domain holds it by
    /// reference and calls its load and stop methods through a proxy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private Krug.GraphicEngine.Primitives.Image Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private EventProxy _OnOnTransformationVisibility_Proxy;
        private Krug.GraphicEngine.Primitives.Image _primitive;
        private Krug.GraphicEngine.Transformation Transformation_Visibility;
        /// <summary>
        /// Bound argument handle, null until _KrugScriptLoad assigns it; the property below
        /// tolerates the null case.
        /// </summary>
        private BoundValue _IsLightPenSet;
public bool IsLightPenSet 
{
	get 
	{
		// Without a bound value the getter returns the default of a freshly built Boolean
		// AttributeValue instead of throwing.
		if (_IsLightPenSet == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
		return _IsLightPenSet.GetValue().AsBoolean;
	}
	set 
	{
		// Writes are dropped silently while no bound value is attached.
		if (_IsLightPenSet != null) _IsLightPenSet.SetValue(new AttributeValue(value));
	}
}

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.Image)module.Client;
            _IsLightPenSet = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("0190e5a8-23a1-4117-8b25-7ab2a172e3cf"));
            _OnOnTransformationVisibility_Proxy = new EventProxy(new System.EventHandler(OnOnTransformationVisibility));
            _primitive = (Krug.GraphicEngine.Primitives.Image)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Visibility = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Visibility");
            // Subscribing comes after the fields the handler reads are assigned, so an event
            // raised from here on finds that state ready.
            Transformation_Visibility.OnTransformation += _OnOnTransformationVisibility_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // The proxy's OnEvent must be removed before the proxy field is nulled; swapping these
            // lines would dereference null and leave the handler attached.
            Transformation_Visibility.OnTransformation -= _OnOnTransformationVisibility_Proxy.OnEvent;
            _OnOnTransformationVisibility_Proxy = null;
            _primitive = null;
            Transformation_Visibility = null;
        }

        private void OnOnTransformationVisibility(object sender, System.EventArgs e)
        {
            try
            {
				InOutValuePairCollection inOutValuePairCollection = new InOutValuePairCollection();
				// Rebuilt on every event: pairs a Boolean object false with Int32 0 and true with
				// Int32 1.
				inOutValuePairCollection.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject=false}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32=(int)0}));
				inOutValuePairCollection.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject=true}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32=(int)1}));
				// Visibility is replaced only if this call returns; if it throws, the catch logs a
				// warning and the primitive keeps its previous visibility.
				VisibilityX visibilityX = AlgorithmBasicTransformVisibilityX.FunctionExpression(((Krug.GraphicEngine.Primitive)Client).Visibility, _IsLightPenSet, inOutValuePairCollection, Client, new System.Guid("2e4c4a72-8ccc-4e6d-a54b-7c4de9be65fc"));
				((Krug.GraphicEngine.Primitive)Client).Visibility = visibilityX;
            }
            catch (Exception scriptException)
            {
                // Exceptions never propagate back to the transformation that raised the event;
                // they are traced as warnings with event id 0.
                Log.System.TraceData(TraceEventType.Warning, 0, scriptException);
            }
        }
        private void _StartUserCode()
        {
            // Empty hook run at the end of load; code added here has its exceptions logged rather
            // than aborting the load.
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
            // Runs first in _Stop, while the subscription and fields are still in place.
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

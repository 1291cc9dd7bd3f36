/*
 * Shifts a bound draw time backwards by half of a bound time window whenever a reaction starts and
 * a bound Boolean flag is set. _KrugScriptLoad resolves three bound arguments by fixed Guids,
 * fetches the Rectangle primitive and a Reaction by name from the module client, and subscribes a
 * proxy to that reaction's ReactionStart event. The handler reads each argument through its
 * property, so every access goes to the bound value, and writes the new time back through the
 * CurrentDrawTime setter. _Stop detaches the handler and clears the looked-up references.
 */
namespace Krugc00489403a204263b43c16395f5f9140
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
    /// MarshalByRefObject allows use by reference from another application domain through a proxy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private Krug.GraphicEngine.Primitives.Rectangle Client;
        private Krug.Tools.Scripting.ScriptModule Module;
        private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
        private BoundValue _IsLightPenMode;
public bool IsLightPenMode 
{
	get 
	{
		// With no bound value the getter gives the default of a new Boolean AttributeValue.
		if (_IsLightPenMode == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
		return _IsLightPenMode.GetValue().AsBoolean;
	}
	set 
	{
		if (_IsLightPenMode != null) _IsLightPenMode.SetValue(new AttributeValue(value));
	}
}
        private BoundValue _CurrentDrawTime;
public System.DateTime CurrentDrawTime 
{
	get 
	{
		// Unbound: returns the default of a new DateTime AttributeValue instead of throwing.
		if (_CurrentDrawTime == null) return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime;
		return _CurrentDrawTime.GetValue().AsDateTime;
	}
	set 
	{
		if (_CurrentDrawTime != null) _CurrentDrawTime.SetValue(new AttributeValue(value));
	}
}
        private BoundValue _TimeWindowWidth;
/// <summary>
/// Typed as object, so callers must cast; the handler unboxes it to TimeSpan.
/// </summary>
public object TimeWindowWidth 
{
	get 
	{
		// Unbound: yields the object of a new TimeSpan-typed AttributeValue.
		if (_TimeWindowWidth == null) return new AttributeValue(AttributeValue.TypeCode.TimeSpan).AsObject;
		return _TimeWindowWidth.GetValue().AsObject;
	}
	set 
	{
		if (_TimeWindowWidth != null) _TimeWindowWidth.SetValue(new AttributeValue(value));
	}
}

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
            _IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
            _CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
            _TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
            _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(new System.EventHandler(OnReactionc6a4aa071a7e47528dea60e67f5be257));
            _primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
            Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
            // Subscribed after all three bound values and the reaction reference are set.
            Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // The proxy is used here before being nulled below; the reverse order would throw and
            // leave the handler attached.
            Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
            _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
            _primitive = null;
            Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
        }

        private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, System.EventArgs e)
        {
            try
            {
                // Unary minus binds to Ticks before the division, so the shift is minus half the
                // window, truncated toward zero: a window of 10 minutes is 6,000,000,000 ticks,
                // giving -3,000,000,000 ticks, so a draw time of 12:00 becomes 11:55; an odd count
                // such as 7 ticks gives -3. If the flag is false nothing is read or written.
                if (IsLightPenMode)
                CurrentDrawTime = CurrentDrawTime.AddTicks(-((TimeSpan)TimeWindowWidth).Ticks / 2);
            }
            catch (Exception scriptException)
            {
                // A non-TimeSpan window value, a null unbox, or AddTicks leaving the DateTime
                // range throws; the catch logs it as a warning with id 0 and CurrentDrawTime stays
                // unchanged.
                Log.System.TraceData(TraceEventType.Warning, 0, scriptException);
            }
        }
        private void _StartUserCode()
        {
            // Empty hook at the end of load; the try keeps future code from failing the load.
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
            // Runs before the reaction subscription is removed.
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

/*
 * Defines TRACE so that calls marked Conditional("TRACE") in this file are compiled in. Loading
 * goes through _KrugScriptLoad, which binds three attribute values by Guid, finds a rectangle
 * primitive and a reaction by name on the module's client, and subscribes to the reaction's
 * ReactionStart through an EventProxy. Each time the reaction starts with light pen mode on, the
 * current draw time moves forward by half the time window width. _Stop removes the subscription
 * and drops the references, so it must follow a load.
 */
#define TRACE

using System;
using System.Drawing;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.GraphicEngine.Core;

namespace Krug473e2a84165f4f99812ace8983019210
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		/// <summary>
		/// Reads and writes go through the bound value; with no binding, the getter falls back to a
		/// fresh Boolean AttributeValue and the setter does nothing.
		/// </summary>
		public bool IsLightPenMode
		{
			get
			{
				if (_IsLightPenMode == null)
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _IsLightPenMode.GetValue().AsBoolean;
			}
			set
			{
				if (_IsLightPenMode != null)
					_IsLightPenMode.SetValue(new AttributeValue(value));
			}
		}
		public System.DateTime CurrentDrawTime
		{
			get
			{
				if (_CurrentDrawTime == null)
					return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime;
				return _CurrentDrawTime.GetValue().AsDateTime;
			}
			set
			{
				if (_CurrentDrawTime != null)
					_CurrentDrawTime.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Exposed as object; the reaction handler unboxes it as TimeSpan, so a binding that holds
		/// any other type makes that handler throw.
		/// </summary>
		public object TimeWindowWidth
		{
			get
			{
				if (_TimeWindowWidth == null)
					return new AttributeValue(AttributeValue.TypeCode.Object).AsObject;
				return _TimeWindowWidth.GetValue().AsObject;
			}
			set
			{
				if (_TimeWindowWidth != null)
					_TimeWindowWidth.SetValue(new AttributeValue(value));
			}
		}
		private Krug.Tools.Binding.BoundValue _IsLightPenMode;
		private Krug.Tools.Binding.BoundValue _CurrentDrawTime;
		private Krug.Tools.Binding.BoundValue _TimeWindowWidth;
		/// <summary>
		/// Call by module loader to execute generated class constructor logic
		/// </summary>
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			// The cast of ArgumentEngine throws if the module uses a different argument engine
			// type; the properties above check these fields for null before use.
			_IsLightPenMode = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_CurrentDrawTime = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
			_TimeWindowWidth = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnReactionc6a4aa071a7e47528dea60e67f5be257));
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
			// Subscribes through the proxy rather than directly to the handler method.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Must run before the proxy is nulled: a new delegate to the same proxy method
			// compares equal to the subscribed one, and that equality is how -= finds and removes
			// it.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
		}
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
		private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, EventArgs e)
		{
			try
			{
				if ((this.IsLightPenMode))
				{
					// Integer division truncates: a 10-minute width (6,000,000,000 ticks) adds 5
					// minutes, and an odd tick count loses one tick. A width that is not a
					// TimeSpan throws here and is caught below.
					CurrentDrawTime = CurrentDrawTime.AddTicks(((System.TimeSpan)TimeWindowWidth).Ticks / 2L);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged as warnings and not rethrown, so nothing propagates back to
				// the code that raised ReactionStart.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		/// <summary>
		/// Called last in the load, after the subscription is in place; any exception is logged as
		/// a warning instead of stopping the load.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		/// <summary>
		/// Runs first in _Stop, while the reaction and primitive references are still set.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
	}
}

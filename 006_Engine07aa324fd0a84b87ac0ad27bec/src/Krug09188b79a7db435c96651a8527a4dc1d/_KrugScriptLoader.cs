/*
 * Binds one script to a rectangle primitive and a reaction on it. While the light-pen mode flag is
 * set, each start of that reaction moves the current draw time forward by half the time window
 * width. _KrugScriptLoad must run first: it reads the module, resolves three bound values by fixed
 * identifiers, subscribes a proxy to ReactionStart and then calls the start hook. _Stop reverses
 * this in the opposite order.
 */
#region Using directives
using System;
using System.Diagnostics;
using Krug.ObjectModel.History;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Math;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Primitives.Data;
using Krug.GraphicEngine.Primitives.Enums;
#endregion

namespace Krug09188b79a7db435c96651a8527a4dc1d
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		private Rectangle Client;
		private ScriptModule Module;
		/// <summary>
		/// When no bound value was found, the getter returns a fresh AttributeValue of the matching
		/// type code and the setter does nothing. A missing binding is therefore read as that
		/// default, and writes to it are dropped.
		/// </summary>
		public bool IsLightPenMode
		{
			get
			{
				if (_IsLightPenMode == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				else  return _IsLightPenMode.GetValue().AsBoolean;
			}
			set
			{
				if (_IsLightPenMode != null)
					_IsLightPenMode.SetValue(new AttributeValue(value));
			}
		}
		public DateTime CurrentDrawTime
		{
			get
			{
				if (_CurrentDrawTime == null) return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime;
				else  return _CurrentDrawTime.GetValue().AsDateTime;
			}
			set
			{
				if (_CurrentDrawTime != null)
					_CurrentDrawTime.SetValue(new AttributeValue(value));
			}
		}
		public object TimeWindowWidth
		{
			get
			{
				if (_TimeWindowWidth == null) return new AttributeValue(AttributeValue.TypeCode.TimeSpan).AsObject;
				else  return _TimeWindowWidth.GetValue().AsObject;
			}
			set
			{
				if (_TimeWindowWidth != null)
					_TimeWindowWidth.SetValue(new AttributeValue(value));
			}
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Rectangle)module.Client;
			// The casts assume the module's argument engine and client are these concrete types. A
			// mismatch throws here, before any subscription is made.
			_IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
			_TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(new EventHandler(OnReactionc6a4aa071a7e47528dea60e67f5be257));
			_primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reactionc6a4aa071a7e47528dea60e67f5be257 = (Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
			// The reaction is subscribed through the proxy, and _Stop detaches the same proxy
			// delegate, which is why the proxy is kept in a field.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			_StartUserCode();
		}
		/// <summary>
		/// Calling this before _KrugScriptLoad, or twice, dereferences a null reaction field.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
		}
#region Event handlers
		private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
		private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, EventArgs e)
		{
			try
			{
				// Integer division truncates. A 10-second width is 100,000,000 ticks, so the draw
				// time advances by 50,000,000 ticks, or 5 seconds. An odd count such as 3 ticks
				// gives 1.
				if (IsLightPenMode== true)
				CurrentDrawTime = CurrentDrawTime.AddTicks( ((TimeSpan)TimeWindowWidth).Ticks/2);
			}
			catch (Exception ex)
			{
				// A null or non-TimeSpan width, or a failing write, ends up here and is only
				// logged as a warning, so the reaction keeps firing.
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
#endregion
#region Primitives
		private Rectangle _primitive;
		private Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
#endregion
#region Bound values
		private Krug.Tools.Binding.BoundValue _IsLightPenMode;
		private Krug.Tools.Binding.BoundValue _CurrentDrawTime;
		private Krug.Tools.Binding.BoundValue _TimeWindowWidth;
#endregion
#region User code
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
#endregion
	}
}

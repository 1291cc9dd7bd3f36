/*
 * Connects one scripted module to its host. On load it takes bound values for three arguments from
 * the module's argument engine, finds a reaction by name among the client's event sources, and
 * subscribes a handler to its ReactionStart event. When the reaction starts in light-pen mode, the
 * handler moves CurrentDrawTime forward by half of TimeWindowWidth. _KrugScriptLoad must run
 * before _Stop, which detaches the handler and drops the references.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Primitives;
using System.Windows.Forms;
using System.Drawing;

namespace Krugce394da6f02140829dff4094de40a4b4
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another AppDomain use this loader through
	/// a proxy rather than a copy.
	/// </summary>
	public sealed class _KrugScriptLoader: MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
		private Krug.Tools.Binding.BoundValue _IsLightPenMode;
		private Krug.Tools.Binding.BoundValue _CurrentDrawTime;
		private Krug.Tools.Binding.BoundValue _TimeWindowWidth;
		public bool IsLightPenMode
		{
			get
			{
				return _IsLightPenMode == null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsLightPenMode.GetValue().AsBoolean;
			}
			set
			{
				if (_IsLightPenMode != null) _IsLightPenMode.SetValue(new AttributeValue(value));
			}
		}
		public System.DateTime CurrentDrawTime
		{
			get
			{
				return _CurrentDrawTime == null ? new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime : _CurrentDrawTime.GetValue().AsDateTime;
			}
			set
			{
				if (_CurrentDrawTime != null) _CurrentDrawTime.SetValue(new AttributeValue(value));
			}
		}
		public System.Object TimeWindowWidth
		{
			get
			{
				return _TimeWindowWidth == null ? new AttributeValue(AttributeValue.TypeCode.TimeSpan).AsObject : _TimeWindowWidth.GetValue().AsObject;
			}
			set
			{
				if (_TimeWindowWidth != null) _TimeWindowWidth.SetValue(new AttributeValue(value));
			}
		}
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			// Each argument is looked up by a fixed Guid. The cast requires the argument engine to
			// be an ArgumentEngineWithBoundValues, otherwise an InvalidCastException stops the
			// load midway.
			_IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(@"2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(@"9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
			_TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(@"076591dc-e68e-4755-a634-3e8d4051de43"));
			// The same proxy instance is used to subscribe here and to unsubscribe in _Stop, so it
			// must stay unchanged in between.
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactionc6a4aa071a7e47528dea60e67f5be257);
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Unsubscribing must happen before the proxy field is cleared. Calling _Stop without a
			// prior load throws here, because the reaction field is still null.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
		}
		void OnReactionc6a4aa071a7e47528dea60e67f5be257(Object sender, System.EventArgs e)
		{
			try
			{
				if(IsLightPenMode)
				{
					// Uses integer tick division to move by half the window: a 10-minute window is
					// 6,000,000,000 ticks, so the time advances 3,000,000,000 ticks, or 5 minutes.
					// An odd tick count drops its remainder.
					CurrentDrawTime=CurrentDrawTime.AddTicks(((System.TimeSpan)TimeWindowWidth).Ticks/2);
				}
			}
			catch(System.Exception ex)
			{
				// A failed TimeSpan cast or an out-of-range date is logged as a warning, so the
				// exception never reaches the code raising ReactionStart.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,ex);
			}
		}
		void _StartUserCode()
		{
			try
			{
			}
			catch(System.Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,ex);
			}
		}
		void _StopUserCode()
		{
			try
			{
			}
			catch(System.Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,ex);
			}
		}
	}
}

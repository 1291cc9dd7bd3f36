/*
 * Binds a script to its host rectangle and to three argument values. When the host's reaction
 * starts and light pen mode is on, the current draw time moves forward by half the time window
 * width. _KrugScriptLoad must run before _Stop: it fetches the bound values by Guid, looks up the
 * event sources by name and subscribes through a proxy. _Stop undoes the subscription and drops
 * the references.
 */
using System;
using System.Diagnostics;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Primitives;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Logging;
using Krug.Tools.Binding;
using Arguments = Krug.Tools.Scripting.Arguments;

namespace Krug7a9aa52c8d1747a2bff1e376a8b9b91f
{
	public sealed class _KrugScriptLoader: System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
	{
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private Krug.Tools.Scripting.ScriptModule Module;

		private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;

		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;

		private BoundValue _IsLightPenMode;
		/// <summary>
		/// If the value is unbound, the getter returns the default of a fresh Bool AttributeValue
		/// and the setter does nothing; the other two properties follow the same rule.
		/// </summary>
		public bool IsLightPenMode
		{
			get { return _IsLightPenMode == null ? (new AttributeValue(AttributeValue.TypeCode.Bool)).AsBoolean : _IsLightPenMode.GetValue().AsBoolean; }
			set { if(_IsLightPenMode != null) _IsLightPenMode.SetValue(new AttributeValue(value)); }
		}
		private BoundValue _CurrentDrawTime;
		public System.DateTime CurrentDrawTime
		{
			get { return _CurrentDrawTime == null ? (new AttributeValue(AttributeValue.TypeCode.DateTime)).AsDateTime : _CurrentDrawTime.GetValue().AsDateTime; }
			set { if(_CurrentDrawTime != null) _CurrentDrawTime.SetValue(new AttributeValue(value)); }
		}
		private BoundValue _TimeWindowWidth;
		public object TimeWindowWidth
		{
			get { return _TimeWindowWidth == null ? (new AttributeValue(AttributeValue.TypeCode.Object)).AsObject : _TimeWindowWidth.GetValue().AsObject; }
			set { if(_TimeWindowWidth != null) _TimeWindowWidth.SetValue(new AttributeValue(value)); }
		}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;

			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;

			// The cast assumes the module's argument engine is an ArgumentEngineWithBoundValues
			// and throws if it is not.
			_IsLightPenMode = ((Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(
				new System.Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_CurrentDrawTime = ((Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(
				new System.Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
			_TimeWindowWidth = ((Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(
				new System.Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
			// The proxy is kept in a field so that _Stop can remove a handler built from the same
			// proxy's OnEvent.
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(
				OnReactionc6a4aa071a7e47528dea60e67f5be257);

			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");

			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += new System.EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);

			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			
			// This needs _KrugScriptLoad to have run, or the reaction field is null; the handler
			// is removed before the proxy field is cleared.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= new System.EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);

			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;

			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
		}
		private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, System.EventArgs e)
		{
			try
			{


				if(IsLightPenMode)
				{
					// Example: a 10-minute TimeSpan gives Ticks / 2 = 5 minutes, so 12:00 becomes
					// 12:05. Integer division drops half a tick on odd counts, and a non-TimeSpan
					// value throws InvalidCastException, which the catch below handles.
					CurrentDrawTime = CurrentDrawTime.AddTicks(((TimeSpan)TimeWindowWidth).Ticks / 2);
				}
				
			}
			catch(Exception exception)
			{
				// Failures are logged as warnings and not rethrown, so the event source's raise
				// call does not see them.
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		private void _StartUserCode()
		{
			try
			{
				
	
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		private void _StopUserCode()
		{
			try
			{
				
	
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

/*
 * When a script module loads, binds three script arguments to fields by Guid and subscribes a
 * handler to the client's named reaction. When that reaction starts and the light-pen flag is set,
 * the handler moves the bound draw time forward by half of the bound time window width. _Stop
 * undoes the subscription and clears the references taken at load.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Db;
using Krug.Tools.Exceptions;
using Krug.Tools.Reflection;
using Krug.Tools.Querying;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Localization;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using GraphicEngineTypes = Krug.GraphicEngine.Primitives.Rectangle;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms.Reactions;

namespace Synofen
{
		public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
		{
			private GraphicEngineTypes Client;
			private ScriptModule Module;
			/// <summary>
			/// Until _KrugScriptLoad binds _IsLightPenMode, the getter returns whatever a fresh
			/// Boolean AttributeValue yields, and the setter drops the value without error. The
			/// other two properties follow the same pattern.
			/// </summary>
			public bool IsLightPenMode
			{
				get
				{
					if(_IsLightPenMode == null)
						return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
					return _IsLightPenMode.GetValue().AsBoolean;
				}
				set
				{
					if(_IsLightPenMode != null)
						_IsLightPenMode.SetValue(new AttributeValue(value));
				}
			}

			private BoundValue _IsLightPenMode;
			public DateTime CurrentDrawTime
			{
				get
				{
					if(_CurrentDrawTime == null)
						return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime;
					return _CurrentDrawTime.GetValue().AsDateTime;
				}
				set
				{
					if(_CurrentDrawTime != null)
						_CurrentDrawTime.SetValue(new AttributeValue(value));
				}
			}

			private BoundValue _CurrentDrawTime;
			/// <summary>
			/// Typed as object, so the handler must unbox it to TimeSpan before use.
			/// </summary>
			public object TimeWindowWidth
			{
				get
				{
					if(_TimeWindowWidth == null)
						return new AttributeValue(AttributeValue.TypeCode.Object).AsObject;
					return _TimeWindowWidth.GetValue().AsObject;
				}
				set
				{
					if(_TimeWindowWidth != null)
						_TimeWindowWidth.SetValue(new AttributeValue(value));
				}
			}

			private BoundValue _TimeWindowWidth;
			public void _KrugScriptLoad(ScriptModule module)
			{
				this.Module = module;
				// The cast throws InvalidCastException if the module's client is not a Rectangle,
				// and this happens before any argument is bound.
				this.Client = (GraphicEngineTypes)module.Client;
				// The BoundValue returned for each Guid backs the matching property above, which
				// reads and writes through it.
				_IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
				_CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
				_TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
				_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(new EventHandler(OnReactionc6a4aa071a7e47528dea60e67f5be257));
				_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
				Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
				// The delegate is kept in a field so _Stop can remove exactly the same delegate
				// later.
				Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
				// User code starts only after every field and the subscription are in place.
				_StartUserCode();
			}
			private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
			private Krug.GraphicEngine.Primitives.Rectangle _primitive;
			private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
			/// <summary>
			/// Stops the user code first, then unsubscribes before clearing the fields, so the
			/// handler never runs against fields that are already null. Calling this before
			/// _KrugScriptLoad, or calling it twice, throws NullReferenceException because the
			/// reaction field is null.
			/// </summary>
			public void _Stop()
			{
				_StopUserCode();
				Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent;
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
				        // Integer division halves the width's ticks. For example, a 10 s window is
				        // 100,000,000 ticks; halving gives 50,000,000 ticks, so a draw time of
				        // 12:00:00 becomes 12:00:05. With an odd tick count, the remainder tick is
				        // dropped.
				        CurrentDrawTime = CurrentDrawTime.AddTicks(((TimeSpan)TimeWindowWidth).Ticks / 2);
				    }
				}
				catch(System.Exception ex)
				{
					// Any exception is logged as a warning and not rethrown, and the draw time
					// stays unchanged. This covers a null or non-TimeSpan width, or an AddTicks
					// result past DateTime.MaxValue.
					Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
				}
			}

			private void _StartUserCode()
			{
				try
			    {
			    }
			    catch(Exception ex)
			    {
					Log.System.TraceData(TraceEventType.Warning, 0, ex);
			    }
			}
			
			private void _StopUserCode()
			{
				try
			    {
			    }
			    catch(Exception ex)
			    {
					Log.System.TraceData(TraceEventType.Warning, 0, ex);
			    }
			}
		}
	
}

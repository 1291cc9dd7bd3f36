/*
 * Shifts a bound draw time back by half a bound time window each time a reaction starts, but only
 * while the IsLightPenMode argument reads true. _KrugScriptLoad resolves three bound values by
 * GUID, wraps the handler in an EventProxy, looks up the reaction on the client and subscribes
 * before running the empty start hook. _Stop unsubscribes and clears the proxy, so it needs a
 * prior successful load.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Runtime;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Logging;
using Krug.Tools.ServicesStatistics;
using Krug.Tools.Binding;
using Krug.SCADA.Core;
using ObjectModel = Krug.ObjectModel;
using HistoricalService = Krug.ObjectModel.HistoricalService;
using GraphicEngine = Krug.GraphicEngine;
using GraphicEngineCore = Krug.GraphicEngine.Core;
using GraphicEnginePrimitives = Krug.GraphicEngine.Primitives;
using GraphicEngineAlgo = Krug.GraphicEngine.Algorithms;
using GraphicEngineAlgoMath = Krug.GraphicEngine.Algorithms.Math;
using GraphicEngineAlgoReactions = Krug.GraphicEngine.Algorithms.Reactions;
namespace Krugc704fbeeac244d799773202ff27973a3
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript 
	{
		GraphicEnginePrimitives.Rectangle Client;
		ScriptModule Module;
		EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
		GraphicEnginePrimitives.Rectangle _primitive;
		GraphicEngineAlgoReactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
		Krug.Tools.Binding.BoundValue _IsLightPenMode;
		Krug.Tools.Binding.BoundValue _CurrentDrawTime;
		Krug.Tools.Binding.BoundValue _TimeWindowWidth;
		public bool IsLightPenMode
		{
			// When unbound, the getter returns a fresh AttributeValue of the matching type and the
			// setter drops the write; CurrentDrawTime and TimeWindowWidth follow the same rule.
			get{return (_IsLightPenMode == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsLightPenMode.GetValue().AsBoolean;}
			set{if (_IsLightPenMode != null) _IsLightPenMode.SetValue(new AttributeValue(value));}
		}
		public DateTime CurrentDrawTime
		{
			get{return (_CurrentDrawTime == null) ? new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime : _CurrentDrawTime.GetValue().AsDateTime;}
			set{if (_CurrentDrawTime != null) _CurrentDrawTime.SetValue(new AttributeValue(value));}
		}
		public object TimeWindowWidth
		{
			// Because this is typed as object, the handler must unbox it; anything other than a
			// boxed TimeSpan fails there.
			get{return (_TimeWindowWidth == null) ? new AttributeValue(AttributeValue.TypeCode.Object).AsObject : _TimeWindowWidth.GetValue().AsObject;}
			set{if (_TimeWindowWidth != null) _TimeWindowWidth.SetValue(new AttributeValue(value));}
		}
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) 
		{
			Module = module;
			Client = (GraphicEnginePrimitives.Rectangle)module.Client;
			_IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831"));
			_TimeWindowWidth = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("076591dc-e68e-4755-a634-3e8d4051de43"));
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy=new EventProxy(new EventHandler(OnReactionc6a4aa071a7e47528dea60e67f5be257));
			_primitive = ((GraphicEnginePrimitives.Rectangle)(Module.Client.GetEventSourceInstance("_primitive")));
			Reactionc6a4aa071a7e47528dea60e67f5be257 = ((GraphicEngineAlgoReactions.Reaction)(Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257")));
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
			_StartUserCode();
		}
		public void _Stop() 
		{
			_StopUserCode();
			// Removal builds a delegate equal to the one added at load, so it has to precede
			// nulling the proxy.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
		}
		void OnReactionc6a4aa071a7e47528dea60e67f5be257 (object sender, EventArgs e)
		{
			try{

// When the flag reads false, the draw time is left untouched.
if (IsLightPenMode)
{
DateTime date2 = CurrentDrawTime;
// The negated tick count is halved with integer division, truncating toward zero; for example, a
// 10-minute window moves 12:10:00 to 12:05:00. A failed unbox or a result outside the DateTime
// range throws, is logged, and leaves CurrentDrawTime unchanged.
CurrentDrawTime=date2.AddTicks(-((TimeSpan)TimeWindowWidth).Ticks / 2 );
}

} catch(Exception exc) {
// Exceptions are logged as warnings with event id 0 and swallowed, so the reaction itself is not
// interrupted.
Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
}}
		private void _StartUserCode(){try{

} catch(Exception exc) {
Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
}}
		private void _StopUserCode(){try{

} catch(Exception exc) {
Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
}}
	}
}

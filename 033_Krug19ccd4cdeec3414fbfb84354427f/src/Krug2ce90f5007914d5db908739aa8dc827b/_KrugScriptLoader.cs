/*
 * Toggles one bound Boolean argument, IsLightPenMode, when a reaction starts, and recomputes the
 * rectangle client's FillBrush from that argument whenever a transformation event fires.
 * _KrugScriptLoad resolves the bound value by GUID, wraps both handlers in EventProxy objects,
 * looks up the reaction and transformation on the client, subscribes, then runs the empty start
 * hook. _Stop runs the stop hook, unsubscribes through the same proxies and then clears them, so
 * it needs a prior successful load.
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
namespace Krug2ce90f5007914d5db908739aa8dc827b
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript 
	{
		GraphicEnginePrimitives.Rectangle Client;
		ScriptModule Module;
		EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
		EventProxy _OnOnTransformationFillBrush_Proxy;
		GraphicEnginePrimitives.Rectangle _primitive;
		GraphicEngineAlgoReactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
		GraphicEngine.Transformation Transformation_FillBrush;
		Krug.Tools.Binding.BoundValue _IsLightPenMode;
		public bool IsLightPenMode
		{
			// When unbound, the getter yields a fresh Boolean AttributeValue's AsBoolean and the
			// setter ignores the write.
			get{return (_IsLightPenMode == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsLightPenMode.GetValue().AsBoolean;}
			set{if (_IsLightPenMode != null) _IsLightPenMode.SetValue(new AttributeValue(value));}
		}
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) 
		{
			Module = module;
			Client = (GraphicEnginePrimitives.Rectangle)module.Client;
			_IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy=new EventProxy(new EventHandler(OnReactionc6a4aa071a7e47528dea60e67f5be257));
			_OnOnTransformationFillBrush_Proxy=new EventProxy(new EventHandler(OnOnTransformationFillBrush));
			_primitive = ((GraphicEnginePrimitives.Rectangle)(Module.Client.GetEventSourceInstance("_primitive")));
			Reactionc6a4aa071a7e47528dea60e67f5be257 = ((GraphicEngineAlgoReactions.Reaction)(Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257")));
			Transformation_FillBrush = ((GraphicEngine.Transformation)(Module.Client.GetEventSourceInstance("Transformation_FillBrush")));
			// Subscriptions go through the proxies' OnEvent methods, so the proxies created above
			// must exist first.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
			Transformation_FillBrush.OnTransformation += new EventHandler(_OnOnTransformationFillBrush_Proxy.OnEvent);
			_StartUserCode();
		}
		public void _Stop() 
		{
			_StopUserCode();
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
			// Each removal builds a delegate equal to the one added at load, and it must come
			// before the proxy fields are nulled.
			Transformation_FillBrush.OnTransformation -= new EventHandler(_OnOnTransformationFillBrush_Proxy.OnEvent);
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			_OnOnTransformationFillBrush_Proxy = null;
			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
			Transformation_FillBrush = null;
		}
		void OnReactionc6a4aa071a7e47528dea60e67f5be257 (object sender, EventArgs e)
		{
			try{

 // The inverse passes through a Boolean AttributeValue before being written back; for example,
 // true becomes false. When the argument is unbound the write is ignored, so the value read next
 // time is unchanged.
 AttributeValue value = new AttributeValue(AttributeValue.TypeCode.Boolean);
 value.AsBoolean = !IsLightPenMode; 
IsLightPenMode = value.AsBoolean;

} catch(Exception exc) {
Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
}}
		void OnOnTransformationFillBrush (object sender, EventArgs e)
		{
			try{

 var checkBox110 = new GraphicEngineAlgo.InOutValuePairCollection();
// Input true maps to output 0 and false maps to 1; inputs are Object-typed AttributeValues and
// outputs are Int32.
checkBox110.Add(new GraphicEngineAlgo.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = true}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 0}));
checkBox110.Add(new GraphicEngineAlgo.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = false}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 1}));
// The bound value, not the property, is passed along with the current brush, the table, the client
// and a fixed GUID. The client must be a ClosedFigure, and the result replaces its FillBrush.
Krug.Tools.Colors.BrushX ggg = GraphicEngineAlgo.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((GraphicEngine.ClosedFigure)Client).FillBrush, _IsLightPenMode, checkBox110, Client, new Guid("c045e915-c822-41e7-9d5a-51ba4ee3e0a1") );
((GraphicEngine.ClosedFigure)Client).FillBrush = ggg;

} catch(Exception exc) {
// Exceptions are logged as warnings with event id 0 and swallowed, leaving FillBrush as it was if
// the call failed.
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

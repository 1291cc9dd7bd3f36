/*
 * Keeps five bound Boolean arguments and a rectangle's fill brush in step with a reaction and a
 * transformation event source. _KrugScriptLoad resolves the bound values by GUID from the module's
 * argument engine, wraps both handlers in EventProxy objects, looks up the event sources on the
 * client and subscribes, then runs the empty start hook. A reaction start flips all five flags to
 * the inverse of IsFilled1, and each transformation recomputes FillBrush from _IsFilled1 through a
 * two-entry lookup table. _Stop must follow a successful load, because it unsubscribes through the
 * proxies and event sources that the load set.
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
namespace Krug1c824932e7a94705a5feecf99c96c11d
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
		Krug.Tools.Binding.BoundValue _IsFilled1;
		Krug.Tools.Binding.BoundValue _IsFilled2;
		Krug.Tools.Binding.BoundValue _IsFilled3;
		Krug.Tools.Binding.BoundValue _IsFilled4;
		Krug.Tools.Binding.BoundValue _IsFilled5;
		public bool IsFilled1
		{
			// When the argument is unbound, the getter returns a fresh Boolean AttributeValue's
			// AsBoolean and the setter drops the write; the other four flags follow the same rule.
			get{return (_IsFilled1 == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsFilled1.GetValue().AsBoolean;}
			set{if (_IsFilled1 != null) _IsFilled1.SetValue(new AttributeValue(value));}
		}
		public bool IsFilled2
		{
			get{return (_IsFilled2 == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsFilled2.GetValue().AsBoolean;}
			set{if (_IsFilled2 != null) _IsFilled2.SetValue(new AttributeValue(value));}
		}
		public bool IsFilled3
		{
			get{return (_IsFilled3 == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsFilled3.GetValue().AsBoolean;}
			set{if (_IsFilled3 != null) _IsFilled3.SetValue(new AttributeValue(value));}
		}
		public bool IsFilled4
		{
			get{return (_IsFilled4 == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsFilled4.GetValue().AsBoolean;}
			set{if (_IsFilled4 != null) _IsFilled4.SetValue(new AttributeValue(value));}
		}
		public bool IsFilled5
		{
			get{return (_IsFilled5 == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsFilled5.GetValue().AsBoolean;}
			set{if (_IsFilled5 != null) _IsFilled5.SetValue(new AttributeValue(value));}
		}
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) 
		{
			Module = module;
			Client = (GraphicEnginePrimitives.Rectangle)module.Client;
			// The cast requires the module's argument engine to be an
			// ArgumentEngineWithBoundValues, and each GUID selects one argument.
			_IsFilled1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fa30821c-455e-42d0-a53a-d31a0030a9d9"));
			_IsFilled2 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d1bd92cf-a571-4472-a93d-f12e8823f0cc"));
			_IsFilled3 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1486c5e1-c675-4828-b843-be96f3f10b2b"));
			_IsFilled4 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ec68a00c-9ab3-47cb-956b-4857c1594810"));
			_IsFilled5 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("68f44fa5-2db5-492b-bebc-ffd293779245"));
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy=new EventProxy(new EventHandler(OnReactionc6a4aa071a7e47528dea60e67f5be257));
			_OnOnTransformationFillBrush_Proxy=new EventProxy(new EventHandler(OnOnTransformationFillBrush));
			_primitive = ((GraphicEnginePrimitives.Rectangle)(Module.Client.GetEventSourceInstance("_primitive")));
			Reactionc6a4aa071a7e47528dea60e67f5be257 = ((GraphicEngineAlgoReactions.Reaction)(Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257")));
			Transformation_FillBrush = ((GraphicEngine.Transformation)(Module.Client.GetEventSourceInstance("Transformation_FillBrush")));
			// The event calls the proxy's OnEvent, which holds the delegate to the handler created
			// above, so the proxies must exist before these subscriptions.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
			Transformation_FillBrush.OnTransformation += new EventHandler(_OnOnTransformationFillBrush_Proxy.OnEvent);
			_StartUserCode();
		}
		public void _Stop() 
		{
			_StopUserCode();
			// Removal builds a new delegate on the same proxy method, which compares equal to the
			// one added at load; it has to run before the proxies are set to null below.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= new EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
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
// !IsFilled1 is read once, and the setters then run from IsFilled5 to IsFilled1, each getting that
// same value; for example, IsFilled1 true sets all five to false. If a setter throws, the ones to
// its left are skipped and the exception is only logged.
IsFilled1 = IsFilled2 = IsFilled3 = IsFilled4 = IsFilled5 = !IsFilled1;

} catch(Exception exc) {
Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
}}
		void OnOnTransformationFillBrush (object sender, EventArgs e)
		{
			try{

 var checkBox110 = new GraphicEngineAlgo.InOutValuePairCollection();
// The table maps input true to output 0 and input false to output 1, with inputs stored as
// Object-typed AttributeValues and outputs as Int32.
checkBox110.Add(new GraphicEngineAlgo.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = true}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 0}));
checkBox110.Add(new GraphicEngineAlgo.InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object){AsObject = false}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 1}));
// The call takes the current brush, the bound value itself rather than the IsFilled1 property, the
// table, the client and a fixed GUID. The returned brush replaces the client's FillBrush, and the
// cast requires the client to be a ClosedFigure.
Krug.Tools.Colors.BrushX ggg = GraphicEngineAlgo.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((GraphicEngine.ClosedFigure)Client).FillBrush, _IsFilled1, checkBox110, Client, new Guid("c045e915-c822-41e7-9d5a-51ba4ee3e0a1") );
((GraphicEngine.ClosedFigure)Client).FillBrush = ggg;

} catch(Exception exc) {
// If the brush call throws, the assignment above is skipped and FillBrush keeps its previous
// value.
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

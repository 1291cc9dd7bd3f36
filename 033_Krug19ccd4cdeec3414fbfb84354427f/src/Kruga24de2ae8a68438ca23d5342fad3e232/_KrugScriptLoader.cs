/*
 * Binds a script to a rectangle client and looks up its "_primitive" event source. It subscribes
 * to no events, and its user-code hooks are empty. _KrugScriptLoad stores the module and client,
 * resolves the primitive, then runs the start hook. _Stop runs the stop hook and then drops the
 * primitive reference.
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
namespace Kruga24de2ae8a68438ca23d5342fad3e232
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript 
	{
		GraphicEnginePrimitives.Rectangle Client;
		ScriptModule Module;
		GraphicEnginePrimitives.Rectangle _primitive;
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) 
		{
			Module = module;
			// A client that is not a Rectangle throws here, before the start hook runs.
			Client = (GraphicEnginePrimitives.Rectangle)module.Client;
			_primitive = ((GraphicEnginePrimitives.Rectangle)(Module.Client.GetEventSourceInstance("_primitive")));
			_StartUserCode();
		}
		public void _Stop() 
		{
			_StopUserCode();
			_primitive = null;
		}
		private void _StartUserCode(){try{

} catch(Exception exc) {
// Any exception from the hook is logged as a warning with event id 0 and not rethrown, so loading
// still completes.
Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
}}
		private void _StopUserCode(){try{

} catch(Exception exc) {
Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
}}
	}
}

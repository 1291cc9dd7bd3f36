/*
 * Binds a script to the StrightLine client of a host ScriptModule. _KrugScriptLoad stores the
 * module, the typed client and the "_primitive" instance, then runs the start hook. _Stop runs the
 * stop hook while that instance is still set, then clears it.
 */
using System;
using Krug.Tools;
using Krug.Tools.Attributes;
using Krug.Tools.Collections;
using Krug.Tools.Registry;
using Krug.Tools.Persistence;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.NodePropertyPages;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;

namespace Telledor {
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript {
		private Krug.GraphicEngine.Primitives.StrightLine Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.StrightLine _primitive;
		public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.StrightLine)module.Client;
			_primitive = (Krug.GraphicEngine.Primitives.StrightLine)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}
		/// <summary>
		/// _Stop assumes _KrugScriptLoad has already run; it only runs the stop hook and nulls
		/// _primitive.
		/// </summary>
		public void _Stop() {
			_StopUserCode();
			_primitive = null;
		}
		private void _StartUserCode() {
			try {
			}
			catch(Exception exception) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,exception);
			}
		}
		private void _StopUserCode() {
			try {
			}
			catch(Exception exception) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,exception);
			}
		}
	}
}

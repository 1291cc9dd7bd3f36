namespace Selvavio
{
	using System;

	using Ralvatix.Tools;
	using Ralvatix.Tools.Scripting;
	using Ralvatix.Tools.Scripting.Arguments;
	using Ralvatix.Tools.Scripting.TypedWrapper;
	using Ralvatix.Tools.Scripting.EventsBasedScripting;
	using Ralvatix.Tools.Logging;
	using Ralvatix.Tools.Colors;
	using Ralvatix.Tools.SyntaxisTools;
	using Ralvatix.Tools.Binding;
	using Ralvatix.Tools.Collections;
	using Ralvatix.Tools.Collections.Generic;
	using Ralvatix.GraphicEngine;
	using Ralvatix.GraphicEngine.Primitives;
	using Ralvatix.GraphicEngine.Algorithms;

	/// <summary>
	/// Script for a rectangle element that only fetches its primitive and runs the empty start and
	/// stop hooks; it subscribes to no events.
	/// </summary>
	public sealed class _RalvatixScriptLoader : MarshalByRefObject, IStandartScript
	{
		#region private fields		
		private Ralvatix.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		private Ralvatix.GraphicEngine.Primitives.Rectangle _primitive;
		#endregion

		#region Инициализация

		#region RalvatixScriptLoad
		public void _RalvatixScriptLoad(ScriptModule module)
		{
			Module = module;
			
			Client = (Ralvatix.GraphicEngine.Primitives.Rectangle)module.Client;
			
			
			// The primitive is looked up by the fixed source name "_primitive" and cast without a
			// check, so a different element type throws here.
			_primitive = (Ralvatix.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			
			
			_StartUserCode();
		}
		#endregion

		#region StopCode
		public void _Stop()
		{
			_StopUserCode();
			
			// Only _primitive is cleared on stop; Client and Module keep their references.
			_primitive = null;
		}
		#endregion		
		#endregion

		#region User code

		private void _StartUserCode() 
		{
			try {

			} catch(Exception exc) { Ralvatix.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}

		private void _StopUserCode() 
		{
			try {

			} catch(Exception exc) { Ralvatix.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}


		#endregion
	}
}

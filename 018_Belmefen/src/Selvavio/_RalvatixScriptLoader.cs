/*
 * Minimal script for a rectangle primitive: _KrugScriptLoad stores the module, casts its client to
 * Rectangle, fetches the "_primitive" event source and runs the empty start hook; _Stop runs the
 * empty stop hook and clears that reference, and no events are subscribed.
 */
namespace Selvavio
{
	using System;

	using Krug.Tools;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.TypedWrapper;
	using Krug.Tools.Scripting.EventsBasedScripting;
	using Krug.Tools.Logging;
	using Krug.Tools.Colors;
	using Krug.Tools.SyntaxisTools;
	using Krug.Tools.Binding;
	using Krug.Tools.Collections;
	using Krug.Tools.Collections.Generic;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Algorithms;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		#region private fields		
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		#endregion

		#region Инициализация

		#region KrugScriptLoad
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			// Throws InvalidCastException when the client is not a Rectangle; nothing here catches
			// it.
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			
			
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			
			
			_StartUserCode();
		}
		#endregion

		#region StopCode
		public void _Stop()
		{
			_StopUserCode();
			
			_primitive = null;
		}
		#endregion		
		#endregion

		#region User code

		/// <summary>
		/// Any exception raised in these hooks is logged as a warning.
		/// </summary>
		private void _StartUserCode() 
		{
			try {

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}

		private void _StopUserCode() 
		{
			try {

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}


		#endregion
	}
}

/*
 * Attaches a script module to a table primitive that has no event handlers or bound values.
 * Loading stores the module and client, fetches the _primitive event source and runs the empty
 * start hook. Stopping runs the empty stop hook and clears that field.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.Tools.Scripting.EventsBasedScripting;

using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Primitives = Krug.GraphicEngine.Primitives;
using PrimitivesStd = Krug.GraphicEngine.Primitives.Standard;
using PrimitivesTree = Krug.GraphicEngine.Primitives.DataInterfaces.Prototypes.Trees;
using PrimitiveTable = Krug.GraphicEngine.Primitives.PrimitiveTable;

namespace Kruge95c1de331854f739338f17b6af707b4
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
        private Primitives.PrimitiveTable.Table Client;
        private ScriptModule Module;
		private Primitives.PrimitiveTable.Table _primitive;
	
		#region _KrugScriptLoad
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
			// The cast throws if the module's client is not a table, so the module must belong to
			// a table primitive.
			Client = (Primitives.PrimitiveTable.Table)module.Client;
			_primitive = (Primitives.PrimitiveTable.Table)Module.Client.GetEventSourceInstance("_primitive");

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
            _primitive = null;
        }
		#endregion

		#region _Methods
		/// <summary>
		/// Both hooks are empty; their try blocks would log any exception as a warning.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
	}
}

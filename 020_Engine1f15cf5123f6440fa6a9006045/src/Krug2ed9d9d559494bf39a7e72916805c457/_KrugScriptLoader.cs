/*
 * Attaches a script to a table primitive that handles no events. _KrugScriptLoad caches the
 * module, its client and the child named "_primitive", then runs the empty start hook. _Stop runs
 * the empty stop hook and drops the child reference. Both hooks catch any exception and log it as
 * a warning instead of passing it to the caller.
 */
#pragma warning disable 1591
// ----------------------------------------------------------------
// Автоматически сгенерированный код
// ----------------------------------------------------------------
namespace Krug2ed9d9d559494bf39a7e72916805c457
{
	using System;
	using System.Reflection;
	using System.Diagnostics;
	
	using Krug;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	using Krug.Tools.Binding;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Primitives.PrimitiveTable;
	using Krug.GraphicEngine.Algorithms.Reactions;
	using System.Windows.Forms;
	using System.Diagnostics;
	using Krug.GraphicEngine.Core;
	using Krug.Tools.Serialization;
	using System.Windows.Forms;
	using Krug.ObjectModel.Trees;
		
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		Table Client;
		ScriptModule Module;
		
		// Экземпляры дочерних элементов
		Table _primitive;
		
						

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// The cast throws InvalidCastException if the module's client is not a Table, which
			// ends loading before the start hook runs.
			this.Client = (Table) module.Client;
			
			// Ссылки на экземпляры дочерних элементов
			this._primitive = (Table) Module.Client.GetEventSourceInstance("_primitive");
			

			
			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();			
			
			this._primitive = null;
		}
		

		#region UserCode - {0250534F-A132-4C9C-98DC-9DD008EE8B52}
		
		private void _StartUserCode() 
		{
			try
			{
			
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode() 
		{
			try
			{
			
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		#endregion
				
	}
}

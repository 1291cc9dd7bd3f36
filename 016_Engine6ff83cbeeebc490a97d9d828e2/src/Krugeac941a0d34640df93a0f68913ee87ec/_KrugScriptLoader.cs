/*
 * Attaches a script to a mnemoscheme primitive without handling any events. _KrugScriptLoad stores
 * the module, resolves the client and its _primitive event source, then runs the empty start hook.
 * _Stop runs the empty stop hook and clears _primitive.
 */
namespace Krugeac941a0d34640df93a0f68913ee87ec
{
	using System;
	using System.Diagnostics;
	using System.Drawing.Drawing2D;
	using System.Reflection;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Algorithms.Filters;
	using Krug.GraphicEngine.Algorithms.Reactions;
	using Krug.GraphicEngine.Primitives;
	using Krug.Mnemoscheme;
	using Krug.SCADA.Core.Desktops;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.EventsBasedScripting;
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		#region Автоматически созданные переменые
		private Mnemoscheme Client;
		private ScriptModule Module;
		private Mnemoscheme _primitive;
		#endregion
		
		#region Автоматически созданные функции
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// The casts throw InvalidCastException if the client or the event source is not a
			// Mnemoscheme, and the load stops there.
			Client = (Mnemoscheme)module.Client;
			_primitive = (Mnemoscheme)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		#endregion
		
		#region Функции UserCode
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0,e);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0,e);
			}
		}
		#endregion
	}
}

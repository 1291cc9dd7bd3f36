/*
 * Attaches a script to a group primitive that has no event handlers or bound values.
 * _KrugScriptLoad stores the module, casts its client to Group, caches the child event source
 * named "_primitive", and then runs the start hook. _Stop runs the stop hook and then clears that
 * cache.
 */
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Compatibility;
using Krug.GraphicEngine.Compatibility.Styles;
using Krug.GraphicEngine.ControlStyles.Basic;
using Krug.GraphicEngine.ControlStyles.Brushes;
using Krug.GraphicEngine.ControlStyles.Data;
using Krug.GraphicEngine.ControlStyles.Pens;
using Krug.GraphicEngine.ControlStyles.PrimitiveEventsHandlerCollections;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Primitives.Collections;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Collections;
using Krug.Tools.Collections.ConnectionPoints;
using Krug.Tools.Colors;
using Krug.Tools.Containers;
using Krug.Tools.Data;
using Krug.Tools.Geometry;
using Krug.Tools.Graphics;
using Krug.Tools.Language;
using Krug.Tools.Logging;
using Krug.Tools.Reflection;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Krug492c83c84a154acd8967d56c123d96d5
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Same object as Module.Client, cast to Group; the cast throws InvalidCastException if the
		/// client is another type.
		/// </summary>
		private Krug.GraphicEngine.Group Client;
		private ScriptModule Module;
		#region Обработчики событий

		#endregion
		#region Прокси для обработчиков и реакций

		#endregion
		#region Поля Для событий

		#endregion
		#region Сохранение состояния

		#endregion
		#region КЭШ children-элементов
		private Krug.GraphicEngine.Group	_primitive;

		#endregion
		/// <summary>
		/// The start hook runs only after the module, client and child are stored, so it can use
		/// them.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Group)module.Client;

			// Child looked up by name; a null result is stored without error, but an object of
			// another type makes the cast throw.
			_primitive = (Krug.GraphicEngine.Group)Module.Client.GetEventSourceInstance("_primitive");

			
			//Вызов пользовательского кода
			_StartUserCode();
		}
		/// <summary>
		/// Stop hook first, then clearing; nothing here dereferences a cached field, so this code
		/// does not throw if called before load or twice.
		/// </summary>
		public void _Stop()
		{
			//Вызов пользовательского кода
			_StopUserCode();
			
			_primitive = null;
		}
		#region Внутренние методы
		/// <summary>
		/// Exceptions from the start and stop hooks are logged as warnings and swallowed, so load
		/// and stop still complete.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
				//Код старта	
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		private void _StopUserCode()
		{
			try
			{
				//Код останова	
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		#endregion
	}
}

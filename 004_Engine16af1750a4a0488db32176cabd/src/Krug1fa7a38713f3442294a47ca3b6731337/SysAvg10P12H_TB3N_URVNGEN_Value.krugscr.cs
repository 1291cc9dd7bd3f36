using System;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.StateBasedScripting;
using Krug.Tools.Scripting.CustomScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.ArgumentTypes;
using Krug.Tools.Scripting.AssistantTypes;
using Krug.Tools.Logging;
using Krug.Tools.Execution;

using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Trees.Scripting;
using Krug.ObjectModel.Trees.Scripting.ObjectTreeNodeType;
using Krug.ObjectModel.Trees.Scripting.ObjectTreeNodeType.Arguments;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Painters;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Scripting;
using Krug.GraphicEngine.Scripting.EventsBasedScripting;
using Krug.GraphicEngine.Scripting.StateBasedScripting;
using Krug.GraphicEngine.Scripting.CustomScripting;

namespace Krug1fa7a38713f3442294a47ca3b6731337
{
	/// <summary>
	/// Этот класс загрузчик. Он выполняет роль декоратора кода пользователя.
	/// <br>В котором описано его обычное поведение. Поведение может быть уточнено методами _StartUserCode и  _StopUserCode()</br>
	/// Так этот класс может быть использован в сценариях как <see cref="Krug1fa7a38713f3442294a47ca3b6731337._KrugScriptLoader"/> 
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject , IStandartScript
	{
		#region Variables and parameters

		/// <summary>
		/// Клиент этого модуля - он представлен в области видимости скрипта.
		/// </summary>
		private Mnemoscheme Client;
		/// <summary>
		/// Модуль скрипта. Представлен в области видимости скрипта.
		/// </summary>
		private ScriptModule Module;
		
		#endregion

		#region Event cookies

		/// <summary>
		/// Это ссылка на источник события _primitive.
		/// </summary>
		private Mnemoscheme	_primitive;
		
		#endregion

		#region Scriptlet Event's handlers

		/// <summary>
		/// Метод загрузки скрипта. Выполняется при запуске системы.
		/// Реализация обработчиков скриптов должна быть приведена в __StartUserCode и _StopUserCode
		/// </summary>
		public void _KrugScriptLoad( ScriptModule module )
		{
			this.Module	= module;
			// This loader expects a Mnemoscheme client, unlike the text scripts, and the cast
			// fails for any other element.
			this.Client = ( Mnemoscheme ) module.Client;


			//Связывание с переменными
			_primitive = ( Mnemoscheme ) Module.Client.GetEventSourceInstance( "_primitive" );
			
			
			//Пользовательская часть инициализации
			_StartUserCode();
		}
		
		/// <summary>
		/// Метод останова скрипта. Выполняется при останове системы.
		/// </summary>
		public void _Stop()
		{
			// User code stops before the source reference is cleared, so it can still use it.
			_StopUserCode();

			//Деинициализация
			_primitive = null;
		}
		
		
		#endregion
		
		#region Auxilary methods

		/// <summary>
		/// Метод запуска пользовательской части скрипта. 
		/// <br>Пользователь в этом методе может написать обработчики скрипта.</br>
		/// </summary>
		private void _StartUserCode()
		{
			// Empty user start section; anything placed here runs after the source reference is
			// bound.
			try
			{
			}
			catch( Exception ex )
			{
				Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, ex );
			}
		}

		/// <summary>
		/// Метод останова пользовательской части скрипта. 
		/// <br>Пользователь в этом методе может обнулить объекты в своих скриптах или сделать событийные куки равными нулю.</br>
		/// </summary>
		private void _StopUserCode()
		{
			// Empty user stop section; it runs before _primitive is cleared.
			try
			{
			}
			catch( Exception ex )
			{
				Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, ex );
			}
		}
		#endregion
	}
}

using System;

using Krug.Tools;
using Krug.Tools.Binding;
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

namespace Krug5fc0d286d45e46eb92414ebc86f504c5
{
	/// <summary>
	/// Этот класс загрузчик. Он выполняет роль декоратора кода пользователя.
	/// <br>В котором описано его обычное поведение. Поведение может быть уточнено методами _StartUserCode и  _StopUserCode()</br>
	/// Так этот класс может быть использован в сценариях как <see cref="Krug5fc0d286d45e46eb92414ebc86f504c5._KrugScriptLoader"/> 
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject , IStandartScript
	{
		#region Variables and parameters

		/// <summary>
		/// Клиент этого модуля - он представлен в области видимости скрипта.
		/// </summary>
		private RtfText Client;
		/// <summary>
		/// Модуль скрипта. Представлен в области видимости скрипта.
		/// </summary>
		private ScriptModule Module;
		
		#endregion

		#region Event cookies

		/// <summary>
		/// Это куки описания обработчика события OnOnTransformationText.
		/// </summary>
		private EventProxy	_OnOnTransformationText_Proxy;
		/// <summary>
		/// Это ссылка на источник события _primitive.
		/// </summary>
		private RtfText	_primitive;
		/// <summary>
		/// Это ссылка на источник события Transformation_Text.
		/// </summary>
		private Transformation	Transformation_Text;
		
		#endregion

		#region Argument parameters

		/// <summary>
		/// Параметр скрипта _KrugScriptLoader.
		/// </summary>
		private	BoundValue	_MeasureUnit;
		
		#endregion

		#region Argument's Accessory

		/// <summary>
		/// <br>Обращение к типу аргумента: System.String</br>
		/// </summary>
		public string MeasureUnit
		{
			// An unbound unit reads as the default of a fresh String attribute value.
			get
			{ 
				if (_MeasureUnit == null ) 
					return new AttributeValue( AttributeValue.TypeCode.String ).AsString;

				return _MeasureUnit.GetValue().AsString;
			}
			// Writes to an unbound unit are dropped without notice.
			set
			{ 
				if (_MeasureUnit != null)
					_MeasureUnit.SetValue( new AttributeValue(value) );
			}
		}
		
		#endregion

		#region Scriptlet Event's handlers

		/// <summary>
		/// Метод загрузки скрипта. Выполняется при запуске системы.
		/// Реализация обработчиков скриптов должна быть приведена в __StartUserCode и _StopUserCode
		/// </summary>
		public void _KrugScriptLoad( ScriptModule module )
		{
			this.Module	= module;
			// The cast requires the client to be an RtfText element.
			this.Client = ( RtfText ) module.Client;

			//Связывание с параметрами
			_MeasureUnit = ( ( ArgumentEngineWithBoundValues )Module.ArgumentEngine ).GetBoundValue( new Guid("4a202737-4c6c-4c16-bc35-abfe656e248d") );

			//Создание прокси для обработчиков событий
			_OnOnTransformationText_Proxy = new EventProxy( new EventHandler( OnOnTransformationText ) );

			//Связывание с переменными
			_primitive = ( RtfText ) Module.Client.GetEventSourceInstance( "_primitive" );
			// The name must match an event source on the client, or the subscription below throws
			// on null.
			Transformation_Text = ( Transformation ) Module.Client.GetEventSourceInstance( "Transformation_Text" );

			//Подключение обработчиков к событиям
			Transformation_Text.OnTransformation += new EventHandler( _OnOnTransformationText_Proxy.OnEvent );
			
			
			//Пользовательская часть инициализации
			_StartUserCode();
		}
		
		/// <summary>
		/// Метод останова скрипта. Выполняется при останове системы.
		/// </summary>
		public void _Stop()
		{
			// User code stops while the sources and the proxy are still set.
			_StopUserCode();

			//Отключение обработчиков от событий
			Transformation_Text.OnTransformation -= new EventHandler( _OnOnTransformationText_Proxy.OnEvent );

			//Деинициализация
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			// Cleared after detaching; a second _Stop would throw on the null source.
			Transformation_Text = null;
		}
		
		
		#endregion
		
		#region Auxilary methods

		/// <summary>
		/// Обработчик события Transformation.OnTransformation 
		/// <br>При разрыве связей необходимо разорвать связь с источником (Transformation_Text).OnTransformation</br>
		/// </summary>
		private void OnOnTransformationText(Object sender, EventArgs e)
		{
			try
			{ 
				//Передача параметров через пару параметров
				InOutValuePairCollection fromBVtoineParams = new InOutValuePairCollection();
				// The current text serves as template and is overwritten with the result on each
				// redraw.
				string tempResult2 = AlgorithmBasicTransformString.FunctionExpressionDiscret(
						Client.Text, 
						_MeasureUnit,
						fromBVtoineParams, 
						( IScriptModuleClient )this.Client, new Guid("abe0cb6c-0ddf-4f47-b941-cf5ad4707f82") );

				// On failure the text is left as it was and a warning is logged.
				Client.Text = tempResult2.ToString();
			}
			catch( Exception ex )
			{
				Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, ex );
			}
		}
		
		/// <summary>
		/// Метод запуска пользовательской части скрипта. 
		/// <br>Пользователь в этом методе может написать обработчики скрипта.</br>
		/// </summary>
		private void _StartUserCode()
		{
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

using System;
using System.ComponentModel;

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
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Scripting;
using Krug.GraphicEngine.Scripting.EventsBasedScripting;
using Krug.GraphicEngine.Scripting.StateBasedScripting;
using Krug.GraphicEngine.Scripting.CustomScripting;

namespace Kruga928447e4fcb4afdb857d4b50b12b99d
{
	/// <summary>
	/// Этот класс загрузчик. Он выполняет роль декоратора кода пользователя.
	/// <br>В котором описано его обычное поведение. Поведение может быть уточнено методами _StartUserCode и  _StopUserCode()</br>
	/// Так этот класс может быть использован в сценариях как <see cref="Kruga928447e4fcb4afdb857d4b50b12b99d._KrugScriptLoader"/> 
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
		/// Это куки описания обработчика события OnReaction9b5e99fc09644acea82b020ecd4d7326.
		/// </summary>
		private EventProxy	_OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy;
		/// <summary>
		/// Это ссылка на источник события _primitive.
		/// </summary>
		private RtfText	_primitive;
		/// <summary>
		/// Это ссылка на источник события Transformation_Text.
		/// </summary>
		private Transformation	Transformation_Text;
		/// <summary>
		/// Это ссылка на источник события Reaction9b5e99fc09644acea82b020ecd4d7326.
		/// </summary>
		private Reaction	Reaction9b5e99fc09644acea82b020ecd4d7326;
		
		#endregion

		#region Argument parameters

		/// <summary>
		/// Параметр скрипта _KrugScriptLoader.
		/// </summary>
		private	BoundValue	_Description;
		/// <summary>
		/// Параметр скрипта _KrugScriptLoader.
		/// </summary>
		private	BoundValue	_Value_UserName;
		
		#endregion

		#region Argument's Accessory

		/// <summary>
		/// <br>Обращение к типу аргумента: System.String</br>
		/// </summary>
		public string Description
		{
			// An unbound description reads as the default of a fresh String attribute value
			// instead of throwing.
			get
			{ 
				if (_Description == null ) 
					return new AttributeValue( AttributeValue.TypeCode.String ).AsString;

				return _Description.GetValue().AsString;
			}
			// Writes to an unbound description are dropped without notice.
			set
			{ 
				if (_Description != null)
					_Description.SetValue( new AttributeValue(value) );
			}
		}

		/// <summary>
		/// <br>Обращение к типу аргумента: System.String</br>
		/// </summary>
		public string Value_UserName
		{
			get
			{ 
				if (_Value_UserName == null ) 
					return new AttributeValue( AttributeValue.TypeCode.String ).AsString;

				return _Value_UserName.GetValue().AsString;
			}
			set
			{ 
				if (_Value_UserName != null)
					_Value_UserName.SetValue( new AttributeValue(value) );
			}
		}
		
		#endregion

		#region Scriptlet Event's handlers

		/// <summary>
		/// Вспомогательный метод отсылки события в лог
		/// </summary>
		private void MySendEvent ()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
				// Events are sent only when the node's parent is not a folder; a null browser from
				// a failed start-up surfaces here as a caught exception.
				if (!node.Parent.IsFolder)
				{
					// Despite the variable name, this is the node's own full name.
					string parentFullPath = node.FullName;
					string msg = string.Format("{0}. Изменено описание параметра.",Value_UserName);
					// Severity 3 and code 500 match the lower-limit script; a change here should
					// be made in both.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, parentFullPath, 3, 500, msg);
				}
			}
			catch (Exception ex)
			{
				// Failures only reach the trace output, so a lost event does not interrupt the
				// caller.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));

			}
		}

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
			_Description = ( ( ArgumentEngineWithBoundValues )Module.ArgumentEngine ).GetBoundValue( new Guid("18cbb235-ef0e-43f7-820f-e8446c37248f") );
			// GUIDs must match the argument ids in the module; an unmatched id leaves the binding
			// null and the accessors return defaults.
			_Value_UserName = ( ( ArgumentEngineWithBoundValues )Module.ArgumentEngine ).GetBoundValue( new Guid("3386801e-cd72-4119-89ad-dbb764c14bb5") );

			//Создание прокси для обработчиков событий
			_OnOnTransformationText_Proxy = new EventProxy( new EventHandler( OnOnTransformationText ) );
			_OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy = new EventProxy( new EventHandler( OnReaction9b5e99fc09644acea82b020ecd4d7326 ) );

			//Связывание с переменными
			_primitive = ( RtfText ) Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = ( Transformation ) Module.Client.GetEventSourceInstance( "Transformation_Text" );
			// Source names must match the client's event sources, or the subscriptions below throw
			// on null.
			Reaction9b5e99fc09644acea82b020ecd4d7326 = ( Reaction ) Module.Client.GetEventSourceInstance( "Reaction9b5e99fc09644acea82b020ecd4d7326" );

			//Подключение обработчиков к событиям
			Transformation_Text.OnTransformation += new EventHandler( _OnOnTransformationText_Proxy.OnEvent );
			// Handlers are live before _StartUserCode creates the browser.
			Reaction9b5e99fc09644acea82b020ecd4d7326.ReactionStart += new EventHandler( _OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy.OnEvent );
			
			
			//Пользовательская часть инициализации
			_StartUserCode();
		}
		
		/// <summary>
		/// Метод останова скрипта. Выполняется при останове системы.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			//Отключение обработчиков от событий
			Transformation_Text.OnTransformation -= new EventHandler( _OnOnTransformationText_Proxy.OnEvent );
			// Removal relies on the same proxy instance used in _KrugScriptLoad; the proxy fields
			// must stay unchanged until here.
			Reaction9b5e99fc09644acea82b020ecd4d7326.ReactionStart -= new EventHandler( _OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy.OnEvent );

			//Деинициализация
			_OnOnTransformationText_Proxy = null;
			_OnReaction9b5e99fc09644acea82b020ecd4d7326_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			// Fields are cleared only after detaching; a second _Stop would throw on the null
			// sources.
			Reaction9b5e99fc09644acea82b020ecd4d7326 = null;
		}
		
		
		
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
				// The text is both template and target, so every redraw works on the output of the
				// previous one.
				string tempResult2 = AlgorithmBasicTransformString.FunctionExpressionDiscret(
						Client.Text, 
						_Description,
						fromBVtoineParams, 
						( IScriptModuleClient )this.Client, new Guid("d07fc476-c3e6-40bd-9466-8e9bb21ca3c5") );

				Client.Text = tempResult2.ToString();
			}
			catch( Exception ex )
			{
				Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, ex );
			}
		}
		
		/// <summary>
		/// Обработчик события Reaction.ReactionStart 
		/// <br>При разрыве связей необходимо разорвать связь с источником (Reaction9b5e99fc09644acea82b020ecd4d7326).ReactionStart</br>
		/// </summary>
		private void OnReaction9b5e99fc09644acea82b020ecd4d7326(Object sender, EventArgs e)
		{
			try
			{ 
				// The GUID selects the input-field configuration for this element and must match
				// its definition.
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(  ( IScriptModuleClient )this.Client, new Guid("ed112458-fbb1-4fa0-b717-3bdac9f6c01c") );
				MySendEvent();
			}
			catch( Exception ex )
			{
				Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, ex );
			}
		}
		
		#endregion
		
		#region Auxilary methods

		/// <summary>
		/// Browser instance
		/// </summary>
		ObjectModelBrowser browser = null;

		/// <summary>
		/// Метод запуска пользовательской части скрипта. 
		/// <br>Пользователь в этом методе может написать обработчики скрипта.</br>
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
				// A failed browser creation is only logged, leaving browser null.
				browser = ObjectModelBrowser.CreateOnClient(this.Client);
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

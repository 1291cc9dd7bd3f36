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
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Scripting;
using Krug.GraphicEngine.Scripting.EventsBasedScripting;
using Krug.GraphicEngine.Scripting.StateBasedScripting;
using Krug.GraphicEngine.Scripting.CustomScripting;

namespace Krugad4f38d09c9944619ce4af52a5a856b4
{
	/// <summary>
	/// Этот класс загрузчик. Он выполняет роль декоратора кода пользователя.
	/// <br>В котором описано его обычное поведение. Поведение может быть уточнено методами _StartUserCode и  _StopUserCode()</br>
	/// Так этот класс может быть использован в сценариях как <see cref="Krugad4f38d09c9944619ce4af52a5a856b4._KrugScriptLoader"/> 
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
		/// Это куки описания обработчика события OnReaction1b15dfb6231a48559324018db4a953c0.
		/// </summary>
		private EventProxy	_OnReaction1b15dfb6231a48559324018db4a953c0_Proxy;
		/// <summary>
		/// Это ссылка на источник события _primitive.
		/// </summary>
		private RtfText	_primitive;
		/// <summary>
		/// Это ссылка на источник события Transformation_Text.
		/// </summary>
		private Transformation	Transformation_Text;
		/// <summary>
		/// Это ссылка на источник события Reaction1b15dfb6231a48559324018db4a953c0.
		/// </summary>
		private Reaction	Reaction1b15dfb6231a48559324018db4a953c0;
		
		#endregion

		#region Argument parameters

		/// <summary>
		/// Параметр скрипта _KrugScriptLoader.
		/// </summary>
		private	BoundValue	_LowLow;
		/// <summary>
		/// Параметр скрипта _KrugScriptLoader.
		/// </summary>
		private	BoundValue	_Value_UserName;
		
		#endregion

		#region Argument's Accessory

		/// <summary>
		/// <br>Обращение к типу аргумента: System.Single</br>
		/// </summary>
		public float LowLow
		{
			// An unbound limit reads as the default of a fresh Single attribute value instead of
			// throwing, so the redraw path never fails on a missing binding.
			get
			{ 
				if (_LowLow == null ) 
					return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle;

				return _LowLow.GetValue().AsSingle;
			}
			// Writes to an unbound limit are dropped without notice; callers cannot tell a lost
			// write from a stored one.
			set
			{ 
				if (_LowLow != null)
					_LowLow.SetValue( new AttributeValue(value) );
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
				// Events are sent only when the node's parent is not a folder. If _StartUserCode
				// failed to create the browser, browser is null here and the exception lands in
				// the catch below.
				if (!node.Parent.IsFolder)
				{
					// Despite the variable name, this is the node's own full name, not its
					// parent's path.
					string parentFullPath = node.FullName;
					// The text starts with the bound user name; an unbound name yields whatever a
					// fresh String attribute value gives.
					string msg = string.Format("{0}. Изменена нижняя предаварийная граница.",Value_UserName);
					// Severity 3 and code 500 are passed through as they stand; keep them matched
					// with the description script, which sends the same pair.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, parentFullPath, 3, 500, msg);
				}
			}
			catch (Exception ex)
			{
				// Failures go only to the trace output, so a lost alarm event never interrupts the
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
			// The cast fails unless the module's client is an RtfText; every later handler relies
			// on Client being that text element.
			this.Client = ( RtfText ) module.Client;

			//Связывание с параметрами
			_LowLow = ( ( ArgumentEngineWithBoundValues )Module.ArgumentEngine ).GetBoundValue( new Guid("61cff1ea-9c12-4abe-841e-3e5b84867cf2") );
			// These GUIDs must match the argument ids in the module's argument engine; an
			// unmatched id leaves the field null and the accessors fall back to defaults.
			_Value_UserName = ( ( ArgumentEngineWithBoundValues )Module.ArgumentEngine ).GetBoundValue( new Guid("ba69f97a-7ad7-43ac-9f33-74ba67750ada") );

			//Создание прокси для обработчиков событий
			_OnOnTransformationText_Proxy = new EventProxy( new EventHandler( OnOnTransformationText ) );
			// Handlers are wrapped in EventProxy so that the same proxy instance can be used later
			// to detach them in _Stop.
			_OnReaction1b15dfb6231a48559324018db4a953c0_Proxy = new EventProxy( new EventHandler( OnReaction1b15dfb6231a48559324018db4a953c0 ) );

			//Связывание с переменными
			_primitive = ( RtfText ) Module.Client.GetEventSourceInstance( "_primitive" );
			Transformation_Text = ( Transformation ) Module.Client.GetEventSourceInstance( "Transformation_Text" );
			// The names passed here must match the event sources defined on the client; a wrong
			// name leaves a null field and the subscription below throws.
			Reaction1b15dfb6231a48559324018db4a953c0 = ( Reaction ) Module.Client.GetEventSourceInstance( "Reaction1b15dfb6231a48559324018db4a953c0" );

			//Подключение обработчиков к событиям
			Transformation_Text.OnTransformation += new EventHandler( _OnOnTransformationText_Proxy.OnEvent );
			// Handlers are attached before _StartUserCode runs, so an event raised during start-up
			// may reach MySendEvent while browser is still null.
			Reaction1b15dfb6231a48559324018db4a953c0.ReactionStart += new EventHandler( _OnReaction1b15dfb6231a48559324018db4a953c0_Proxy.OnEvent );
			
			
			//Пользовательская часть инициализации
			_StartUserCode();
		}
		
		/// <summary>
		/// Метод останова скрипта. Выполняется при останове системы.
		/// </summary>
		public void _Stop()
		{
			// User code stops first, while the event sources and proxies are still set.
			_StopUserCode();

			//Отключение обработчиков от событий
			Transformation_Text.OnTransformation -= new EventHandler( _OnOnTransformationText_Proxy.OnEvent );
			// Detaching builds a new delegate over the same proxy's OnEvent; this removes the
			// earlier one only because the target and method match, so the proxy fields must not
			// be replaced between load and stop.
			Reaction1b15dfb6231a48559324018db4a953c0.ReactionStart -= new EventHandler( _OnReaction1b15dfb6231a48559324018db4a953c0_Proxy.OnEvent );

			//Деинициализация
			_OnOnTransformationText_Proxy = null;
			_OnReaction1b15dfb6231a48559324018db4a953c0_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			// The fields are cleared after detaching; calling _Stop twice would then throw on the
			// null sources.
			Reaction1b15dfb6231a48559324018db4a953c0 = null;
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
				// The current text is used as the template and the result is written back to it,
				// so each redraw transforms the text already produced by the last redraw.
				string tempResult2 = AlgorithmBasicTransformString.FunctionExpressionDiscret(
						Client.Text, 
						_LowLow,
						fromBVtoineParams, 
						( IScriptModuleClient )this.Client, new Guid("2b949ebb-e6c0-4c7c-a004-7d66f0fa11d6") );

				// Any failure above leaves the text unchanged and is only logged as a warning.
				Client.Text = tempResult2.ToString();
			}
			catch( Exception ex )
			{
				Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, ex );
			}
		}
		
		/// <summary>
		/// Обработчик события Reaction.ReactionStart 
		/// <br>При разрыве связей необходимо разорвать связь с источником (Reaction1b15dfb6231a48559324018db4a953c0).ReactionStart</br>
		/// </summary>
		private void OnReaction1b15dfb6231a48559324018db4a953c0(Object sender, EventArgs e)
		{
			try
			{ 
				// The GUID selects the input-field configuration opened on click; it has to match
				// the one defined for this element.
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(  ( IScriptModuleClient )this.Client, new Guid("0e75cf15-47eb-4f7d-a3e4-e6b51e918dee") );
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
				// If creating the browser fails, only a warning is logged and browser stays null
				// for MySendEvent.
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

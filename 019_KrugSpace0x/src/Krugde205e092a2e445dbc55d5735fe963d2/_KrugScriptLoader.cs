using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.PortableBoundValues;
using Krug.Tools.Expressions;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.RuntimeManaging;
using Krug.ObjectModel.Notifications;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Tools = Krug.Tools;
using ObjectModel = Krug.ObjectModel;
namespace Krugde205e092a2e445dbc55d5735fe963d2
{
	/// <summary>
	/// Sends an alarm-service event whenever any subscribed argument changes, with the event type
	/// taken from the active subcondition.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ObjectModel.ScriptManaging.ScriptDescriptor Client;
		Tools.Scripting.ScriptModule Module;
		Tools.Binding.BoundValue _ActiveSubCondition;
		Tools.Binding.BoundValue _Value;
		Tools.Binding.BoundValue _Name;
		public string ActiveSubCondition
		{
			get
			{
				if (_ActiveSubCondition == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.String).AsString;
				else
					return _ActiveSubCondition.GetValue().AsString;
			}
		}
		public float Value
		{
			get
			{
				if (_Value == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null)
					_Value.SetValue(new Tools.AttributeValue(value));
			}
		}
		public string Name
		{
			get
			{
				if (_Name == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.String).AsString;
				else
					return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new Tools.AttributeValue(value));
			}
		}
		
		
		void MySendEvent()
		{
			try
			{
				//Выполняем здесь код, связанный только с нормальными событиями

				ObjectTreeNode objectOwnerAttrib = Client.Owner.Owner as ObjectTreeNode;// Родитель атрибута
				ObjectTreeNode objectOwner = objectOwnerAttrib.Owner as ObjectTreeNode; // Владелец родителя атрибута

				// Events are sent only for objects that are not folders, so a parameter that sits
				// directly in a folder produces no event.
				if (objectOwner.IsFolder == false)
				{
					// Определим тип события по активному вложенному условию
					string msgSource = objectOwnerAttrib.FullName;
					// Type 1 is kept whenever the subcondition text matches none of the cases
					// below, including an empty string.
					byte msgAlarmType = 1; //Предупреждение
					if (ActiveSubCondition != null)
					{
						string type = ActiveSubCondition;
						// Matching is exact and case-sensitive, so the texts must match the
						// subcondition names exactly.
						switch (type)
						{
							case "НАГ": msgAlarmType = 5; break; //НАГ
							case "НПГ": msgAlarmType = 3; break; //НПГ
							case "ВПГ": msgAlarmType = 2; break; //ВПГ
							case "ВАГ": msgAlarmType = 4; break; //ВАГ
							case "Uncertain": msgAlarmType = 7; break; //Uncertain
							case "Bad": msgAlarmType = 6; break; //Bad
						}
					}
					// Value is read at send time, not at the moment of the change that triggered
					// the event.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", msgSource), msgAlarmType, Name, Value);
				}
			}
			catch (Exception e)
			{
				// Any failure, including a null owner in the chain above, ends up here and is only
				// traced, so no event is sent.
				System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
			}
		}


		//Вызывается системой. Может быть использован для доступа к метасистеме, а также для выполнения служебных операций. Трогать не рекомендуется.
		public void _KrugScriptLoad(Tools.Scripting.ScriptModule module)
		{
			//Запоминаем в глобальной переменной модуль с аргументами.
			Module = module;
			//Запоминаем ссылку на ObjectModel.ScriptManaging.ScriptDescriptor объект.
			Client = (ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			//Инициализация аргументов
			_ActiveSubCondition = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

			//Регистрация. Устанавливаем тот класс, который вызывается для событий измения значения аргументов.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					_ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					_Name.Advise(this);
			_StartUserCode();
		}
		
		//Вызывается системой. Используется для остановки скрипта. Трогать не рекомендуется.
		public void _Stop()
		{
			_StopUserCode();
			//Отмена регистрации
			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					_ActiveSubCondition.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					_Name.Unadvise(this);
		}
		
		//Вызывается системой. Используется для запуска выполнения скрипта. Здесь можно разместить свой код, который должен быть выполнен при старте.
		void _StartUserCode()
		{
			try
			{
			}
			catch (Exception exception)
			{
				Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
			}
		}
		//Вызывается системой. Используется тогда, когда необходимо выполнить важные длительные операции при остановки скрипта.
		void _StopUserCode()
		{
			try
			{
			}
			catch (Exception exception)
			{
				Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
			}
		}

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				// Runs on a change to any subscribed argument, so one state change that touches
				// several arguments may send several events.
				MySendEvent();
			}
			catch (Exception exception)
			{
				Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
			}
		}
	}
}

using System;
using System.ComponentModel;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.PortableBoundValues;
using Krug.Tools.Expressions;
using Krug.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Profiles;
using Krug.ObjectModel.Logging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Tools = Krug.Tools;
using ObjectModel = Krug.ObjectModel;

namespace Krug12695c72032944cf8aeddfa7b925bf8e
{
	
	/// <summary>
	/// Sends an alarm-service event when a parameter description or user name changes.
	/// </summary>
	public sealed class _KrugScriptLoader :MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ObjectModel.ScriptManaging.ScriptDescriptor Client;
		Tools.Scripting.ScriptModule Module;
		Tools.Binding.BoundValue _Value_UserName;
		Tools.Binding.BoundValue _Description;
		/// <summary>
		/// Set in _StartUserCode; it stays null if creation fails, and MySendEvent then fails and
		/// only traces the error.
		/// </summary>
		ObjectModelBrowser browser; // Браузер для ссылок в данном случае на атрибут
		public string Value_UserName
		{
			get
			{
				if (_Value_UserName == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.String).AsString;
				else
					return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new Tools.AttributeValue(value));
			}
		}
		public string Description
		{
			get
			{
				if (_Description == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.String).AsString;
				else
					return _Description.GetValue().AsString;
			}
		}

		void MySendEvent()
		{
			try
			{
				// This node is resolved by the browser created for this script; its Parent is what
				// is tested for being a folder.
				Krug.ObjectModel.Trees.ObjectTreeNode objectOwner = browser.Node; // Владелец, хотя это НЕ владелец

				if (objectOwner.Parent.IsFolder == false)
				{
					string msgSource = objectOwner.FullName;
					// Uses a fixed type 3 and code 500, and the text starts with the current user
					// name value.
					AlarmServiceHelper.SendSimpleEvent(Client, msgSource, 3, 500, String.Format(@"{0}. Изменено описание параметра.", Value_UserName));
				}
			}
			catch (Exception e)
			{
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
			_Value_UserName = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

			//Регистрация. Устанавливаем тот класс, который вызывается для событий измения значения аргументов.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if (_Value_UserName != null)
					_Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if (_Description != null)
					_Description.Advise(this);
			// The browser is created here, after subscription, so a change that arrives before
			// creation finishes cannot send an event.
			_StartUserCode();
		}
		
		//Вызывается системой. Используется для остановки скрипта. Трогать не рекомендуется.
		public void _Stop()
		{
			_StopUserCode();
			//Отмена регистрации
			if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if (_Value_UserName != null)
					_Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if (_Description != null)
					_Description.Unadvise(this);
		}
		
		//Вызывается системой. Используется для запуска выполнения скрипта. Здесь можно разместить свой код, который должен быть выполнен при старте.
		void _StartUserCode()
		{
			try
			{
				// Created once per start; every later event reuses this browser.
				browser = ObjectModelBrowser.CreateOnClient(Client);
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
		
		/// <summary>
		/// A change to either subscribed argument sends the same message, including a change that
		/// affects only the user name.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				//Выполняем здесь код, связанный только с нормальными событиями
				MySendEvent();
			}
			catch (Exception exception)
			{
				Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
			}
		}
	}
}

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Permissions;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.AttributeServiceInterface;

namespace Krugba8064ad5134439694472480cd359063
{
	/// <summary>
	/// Script for the lower warning limit; any advised change to Low or Value_UserName sends one
	/// event naming the user.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor	Client		= null;
		private ScriptModule		Module		= null;

		private BoundValue			_Low							= null;
		private BoundValue			_Value_UserName					= null;

		public float Low
		{
			get
			{
				// With no bound value the getter returns the default of a fresh Single attribute
				// value, so callers never see null here.
				if (_Low==null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			set
			{
				// Writes are dropped silently when the argument was not bound at load.
				if (_Low!=null)
					_Low.SetValue(new AttributeValue(value));
			}
		}
		public string Value_UserName
		{
			get
			{
				if (_Value_UserName==null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
		}

		//Объект браузера, должен быть объявлен обязательно на уровне класса
		private ObjectModelBrowser	browser	= null;

		/// <summary>
		/// Метод формирования и отправки события об изменении границы.
		/// Метод используется при изменении атрибута.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode nParam = browser.Node;
				// Events are sent only for nodes whose parent is not a folder; for a parent folder
				// the change passes with no event.
				if(!nParam.Parent.IsFolder)
				{
					//формирование полного имени
					string fullname = nParam.FullName;
					// The message is the user name followed by the limit text; an unbound user
					// name gives the default string value in its place.
					AlarmServiceHelper.SendSimpleEvent(Client, fullname, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
				}

			}
			catch(Exception exp)
			{
				// Client.FullName is read here, so this handler relies on load having set Client.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exp.Message));
			}
		}

		#region Методы контроллера
		/// <summary>
		/// Загрузка скрипта. Должен быть аттрибут _KrugScriptLoad.
		/// В этом методе необходимо сделать инициализацию переменных.
		/// После чего необходимо перегруппировать зависимости всех локальных переменных отображения.
		/// Этот код всегда должен быть последним в этом методе.
		/// </summary>
		/// <param name="module"></param>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// Client is set before _StartUserCode, which builds the browser from it.
			Client = (ScriptDescriptor)module.Client;

			// инициализируем переменные
			_Low			= ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			// These Guids must match the ones used for subscribing and for unsubscribing in _Stop.
			_Value_UserName	= ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));

			// подписываем переменные, объявленные как стартовые скрипту
			if (module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript)
				if (_Low!=null)
					_Low.Advise(this);
			// Only arguments marked as start-script are advised, so a change to any other bound
			// argument sends no event.
			if (module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript)
				if (_Value_UserName!=null)
					_Value_UserName.Advise(this);


			// The browser is created after subscribing, so a change arriving in between finds
			// browser still null and only gets traced.
			_StartUserCode();
		}

		/// <summary>
		/// Остановка скрипта
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			// Unadvise repeats the load-time checks so that exactly the advised values are
			// released.
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript)
				if (_Low!=null)
					_Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript)
				if (_Value_UserName!=null)
					_Value_UserName.Unadvise(this);

		}

		/// <summary>
		/// Событие - пользовательский старт кода
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
				//Создаем браузер для объекта
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception catchException)
			{
				// A failed browser creation is only logged; the script stays loaded and later
				// events fail inside MySendEvent.
				Log.System.TraceData(TraceEventType.Warning, 0, catchException);
			}
		}

		/// <summary>
		/// Событие - пользовательская остановка кода
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception catchException)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, catchException);
			}
		}

		/// <summary>
		/// Событие - Изменился атрибут
		/// </summary>
		/// <param name="sender"></param>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				//Вызов события для формирования события при воздействии атрибута
				MySendEvent();

			}
			catch (Exception catchException)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, catchException);
			}
		}
		#endregion

	}
}

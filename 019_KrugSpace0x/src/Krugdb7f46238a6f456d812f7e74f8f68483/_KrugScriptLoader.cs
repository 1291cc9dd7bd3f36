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

namespace Krugdb7f46238a6f456d812f7e74f8f68483
{
	/// <summary>
	/// Script for the lower alarm limit; any advised change to LowLow or Value_UserName sends one
	/// event naming the user.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor	Client		= null;
		private ScriptModule		Module		= null;

		private BoundValue			_LowLow							= null;
		private BoundValue			_Value_UserName					= null;

		public float LowLow
		{
			get
			{
				// With no bound value the getter returns the default of a fresh Single attribute
				// value.
				if (_LowLow==null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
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
			set
			{
				// Writes are dropped silently when the user name argument was not bound.
				if (_Value_UserName!=null)
					_Value_UserName.SetValue(new AttributeValue(value));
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
				// Events are sent only for nodes whose parent is not a folder.
				if(!nParam.Parent.IsFolder)
				{
					//формирование полного имени
					string fullname = nParam.FullName;
					// The message is the user name followed by the limit text; an unbound user
					// name gives the default string value in its place.
					AlarmServiceHelper.SendSimpleEvent(Client, fullname, 3, 500, string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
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
			_LowLow			= ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			// These Guids must match the ones used for subscribing and for unsubscribing in _Stop.
			_Value_UserName	= ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));

			// подписываем переменные, объявленные как стартовые скрипту
			if (module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
				if (_LowLow!=null)
					_LowLow.Advise(this);
			// Only start-script arguments are advised, so only their changes reach
			// OnAttributeChanged.
			if (module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript)
				if (_Value_UserName!=null)
					_Value_UserName.Advise(this);


			// The browser is created after subscribing, so an early change finds browser null and
			// is only traced.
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
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
				if (_LowLow!=null)
					_LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript)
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
				// A failed browser creation is only logged; later events then fail inside
				// MySendEvent.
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

/*
 * Sends an alarm-service event whenever either of two bound attributes, a user name and the LowLow
 * limit, changes. _KrugScriptLoad resolves both by GUID and advises those flagged IsStartScript.
 * It then runs the start hook, which creates the ObjectModelBrowser that MySendEvent reads the
 * node and parent from. _Stop runs the empty stop hook and unadvises with the same test.
 */
#region Using directives

using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Security;
using Krug.Tools.Logging;
using Krug.Tools.AccessControl;
using Krug.Tools.Binding;
using Krug.Tools.Utilities;
using Files = Krug.Tools.Utilities.FileSystemOperations;
using Krug.Tools.Serialization;
using Krug.ObjectModel;
using Krug.ObjectModel.UserManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.CommonView;
using Krug.ObjectModel.Strings;
using Krug.ObjectModel.CommonStrings;
using Krug.ObjectModel.EventLog;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.DriverInterfaces;
using Krug.ObjectModel.ObjectManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Reports;

#endregion

namespace Sytania
{
	/// <summary>
	/// Тег Low LowLow
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		// Fields
		#region Fields

		// Клиент скрипта
		private ScriptDescriptor Client;
		// Исполняемый модуль
		private ScriptModule Module;

		// Автокопии ссылок на атрибуты
		private BoundValue _Value_UserName;
		/// <summary>
		/// Null when the argument engine has no bound value for the LowLow GUID.
		/// </summary>
		private BoundValue _LowLow;

		#endregion

		// Fields
		#region Fields

		private ObjectModelBrowser browser;

		#endregion

		// Properties
		#region Properties

		public string Value_UserName
		{
			// When unbound, this returns the value of a new String-typed AttributeValue instead of
			// throwing.
			get { return _Value_UserName == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Value_UserName.GetValue().AsString; }
			set { if(_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); }
		}

		public float LowLow
		{
			// LowLow is read-only here; when unbound, it returns a new Single-typed
			// AttributeValue's value.
			get { return _LowLow == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _LowLow.GetValue().AsSingle; }
		}



		#endregion
	
		// Methods
		#region Methods

		private void MySendEvent()
		{
			try
			{
				// browser comes from _StartUserCode; if it is null, the NullReferenceException
				// lands in the catch below.
				ObjectTreeNode node = browser.Node;
				ObjectTreeNode parent = node.Parent;
				// Nodes under a folder send nothing.
				if (!parent.IsFolder)
				{
					string senderName = node.FullName;

					// The text always reports a lower-limit change with the current
					// Value_UserName, whichever advised attribute actually changed.
					AlarmServiceHelper.SendSimpleEvent(
						Client,
						senderName,
						3,
						500,
						String.Format("{0}. Изменена нижняя предаварийная граница.", this.Value_UserName));

				}
			}
			catch (Exception exc)
			{
				// Errors go to Trace with a timestamp and the client's full name, and are not
				// rethrown.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}
		}

		#endregion

		#region Standart

		/// <summary>
		/// Инициализация скрипта
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Отмечаем модуль
			Module = module;
			// Берём значения клиента
			Client = (ScriptDescriptor) module.Client;

			// Берём ссылки на атрибуты экранa
			_Value_UserName = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
			// GetBoundValue may return null, so both fields are null-checked before use.
			_LowLow = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));

			// Подписываемся, если нужно
			if(Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript
				&& _Value_UserName != null)
				_Value_UserName.Advise(this);
			// Subscribes only when the argument is flagged IsStartScript and bound.
			if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript
				&& _LowLow != null)
				_LowLow.Advise(this);

			// Пользовательский код
			_StartUserCode();
		}

		/// <summary>
		/// Останов скрипта
		/// </summary>
		public void _Stop()
		{
			// Пользовательский код
			_StopUserCode();

			// Отписываемся, если нужно
			if(Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript
				&& _Value_UserName != null)
                _Value_UserName.Unadvise(this);
			// Mirrors the Advise condition so only advised values are unadvised.
			if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript
				&& _LowLow != null)
                _LowLow.Unadvise(this);
		}

		#endregion

		# region Пользовательский код

		/// <summary>
		/// Пользовательский код. Сработает при запуске скрипта.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
				// Created once per load; MySendEvent depends on it.
				browser = ObjectModelBrowser.CreateOnClient(Client);




			}
			catch (Exception exc)
			{
				// A creation failure is only logged, leaving browser null for later sends.
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		/// <summary>
		/// Пользовательский код. Сработает при останове скрипта.
		/// </summary>
		private void _StopUserCode()
		{
			// The stop hook does nothing beyond its try block, so _Stop goes straight to
			// unsubscribing.
			try
			{




			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		/// <summary>
		/// Пользовательский код. Сработает при изменении связанного атрибута.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// The sender is not inspected; either advised attribute triggers the same event.
				MySendEvent();
			}
			catch (Exception exc)
			{
				// Exceptions are logged as warnings rather than propagated to the notifier.
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}

}

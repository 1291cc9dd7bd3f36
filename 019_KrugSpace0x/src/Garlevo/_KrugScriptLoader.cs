/*
 * Sends an alarm-service event each time either of two bound attributes, a user name and a
 * description, changes. _KrugScriptLoad resolves both by GUID and advises those flagged
 * IsStartScript. It then runs the start hook, which creates the ObjectModelBrowser that
 * MySendEvent uses to find the node and its parent. _Stop runs the empty stop hook and unadvises
 * with the same test used for advising.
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

namespace Garlevo
{
	/// <summary>
	/// OnAttributeChanged, required by IValueChangedCallback, is the only path that reaches
	/// MySendEvent.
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
		/// Read-only here: Description has no setter.
		/// </summary>
		private BoundValue _Description;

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

		public string Description
		{
			get { return _Description == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Description.GetValue().AsString; }
		}



		#endregion

		// Methods
		#region Methods

		private void MySendEvent()
		{
			try
			{
				// browser is set only in _StartUserCode; if its creation failed it is still null
				// here, and the resulting exception is caught below.
				ObjectTreeNode node = browser.Node;
				ObjectTreeNode parent = node.Parent;
				// Only nodes whose parent is not a folder produce an event.
				if (!parent.IsFolder)
				{
					string senderName = node.FullName;

					// The message text always reports a description change and embeds the current
					// Value_UserName, even when the change came from Value_UserName itself.
					AlarmServiceHelper.SendSimpleEvent(
						Client,
						senderName,
						3,
						500,
						String.Format("{0}. Изменено описание параметра.", this.Value_UserName));

				}
			}
			catch (Exception exc)
			{
				// Failures are written to Trace with a timestamp and the client's full name, then
				// swallowed.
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
			_Value_UserName = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

			// Подписываемся, если нужно
			if(Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript
				&& _Value_UserName != null)
				_Value_UserName.Advise(this);
			// Advised only when flagged IsStartScript and bound; _Stop checks the same pair of
			// conditions.
			if(Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript
				&& _Description != null)
				_Description.Advise(this);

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
			if(Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript
				&& _Value_UserName != null)
                _Value_UserName.Unadvise(this);
			// Same condition as the Advise step, so unsubscription mirrors subscription.
			if(Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript
				&& _Description != null)
                _Description.Unadvise(this);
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

				// The browser is created once per load and shared with every later MySendEvent
				// call.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception exc)
			{
				// If browser creation throws, the exception is logged, loading still finishes, and
				// later sends fail inside MySendEvent's catch.
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		/// <summary>
		/// Пользовательский код. Сработает при останове скрипта.
		/// </summary>
		private void _StopUserCode()
		{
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
				// The sender is ignored, so a change to either advised attribute sends the same
				// event.
				MySendEvent();
			}
			catch (Exception exc)
			{
				// Exceptions are logged as warnings and not returned to the notifying bound value.
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}


}

using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.ComponentModel;
using System.Drawing.Imaging;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Synchronization;
using Krug.Tools.Storages;
using Krug.ObjectModel.BaseObjects;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Browsing;
using Krug.ObjectModel.Requests;
using Krug.ObjectModel.Archives;
using Krug.ObjectModel.Certificates;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug0842fc9d8f374059afafc4bbde8d805e {
/// <summary>
/// Скриптовый загрузчик KrugScriptLoader
/// </summary>
public sealed class _KrugScriptLoader
	: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Свойства - дескриптор текущего объекта
		/// </summary>
		private  ScriptDescriptor Client { get ; set ; }

		/// <summary>
		/// Свойства - загрузчик скриптов
		/// </summary>
		private  ScriptModule Module { get ; set ; }

		/// <summary>
		/// Свойство - первичные данные. Описание, заданное пользователем - входное значение. 
		/// </summary>
		public string Value_UserName
		{
			get
			{
				return ((_Value_UserName != null)
					? _Value_UserName.GetValue().AsString
					: new  AttributeValue( AttributeValue.TypeCode.String ) .AsString);
			}
			set
			{
				if (_Value_UserName != null)
				{
					_Value_UserName.SetValue( new  AttributeValue( value ) );
				}
			}
		}

		/// <summary>
		/// Свойство - первичные данные. Description - входное значение. 
		/// </summary>
		public string Description
		{
			get
			{
				return ((_Description != null)
					? _Description.GetValue().AsString
					: new  AttributeValue( AttributeValue.TypeCode.String ) .AsString);
			}
		}

		/// <summary>
		/// Ссылка на атрибут - первичные данные. Описание, заданное пользователем
		/// </summary>
		private  BoundValue _Value_UserName = null;

		/// <summary>
		/// Ссылка на атрибут - первичные данные. Description
		/// </summary>
		private  BoundValue _Description = null;

		/// <summary>
		/// Окружение объекта в модели
		/// </summary>
		private  ObjectModelBrowser browser;

		/// <summary>
		/// Назначение : возбуждение транзакции при изменении атрибута
		/// Входные параметры :
		/// Client - дескриптор скриптового объекта
		/// Выходные параметры :
		/// отсутствуют
		/// </summary>
		private  void MySendEvent()
		{
			try
			{
				// browser is created in start code after subscriptions; if creation failed it
				// stays null and the resulting exception lands in the catch below.
				ObjectTreeNode parent = browser.Node;
				// Events are sent only when the node's parent is not a folder, so parameters
				// placed directly in a folder never write to the journal.
				if (!parent.Parent.IsFolder)
				{
					System.String sourceName = parent.FullName;
					// Severity 3 and event type 500 are passed as given; the message text starts
					// with the user description, which may be empty when unbound.
					AlarmServiceHelper.SendSimpleEvent( Client, sourceName, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
				}
			}
			catch ( Exception __e)
			{
				// Failures are written to the trace with a timestamp and the object name instead
				// of the system log used elsewhere.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, __e.Message));
			}
		}

		/// <summary>
		/// Загрузка скриптового загрузчика
		/// </summary>
		public void _KrugScriptLoad( ScriptModule module)
		{
			Module = module;

			Client = (ScriptDescriptor)module.Client;

			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "91f80792-ed64-40f9-aefc-a3bb637a60a4" ));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "10f9d2b5-4670-4a44-aa7d-952f98cb6228" ));
			// Either the user description or Description changing raises the same event.
			if ((Module.ArgumentEngine.GetArgument(new Guid( "91f80792-ed64-40f9-aefc-a3bb637a60a4" )).IsStartScript && (_Value_UserName != null)))
			{
				_Value_UserName.Advise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "10f9d2b5-4670-4a44-aa7d-952f98cb6228" )).IsStartScript && (_Description != null)))
			{
				_Description.Advise((IValueChangedCallback)this );
			}

			// browser is assigned only here, after subscriptions, so an early change notification
			// may find it null.
			_StartUserCode();
		}

		/// <summary>
		/// Действия при остановке пользовательского скрипта
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			if ((Module.ArgumentEngine.GetArgument(new Guid( "91f80792-ed64-40f9-aefc-a3bb637a60a4" )).IsStartScript && (_Value_UserName != null)))
			{
				_Value_UserName.Unadvise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "10f9d2b5-4670-4a44-aa7d-952f98cb6228" )).IsStartScript && (_Description != null)))
			{
				_Description.Unadvise((IValueChangedCallback)this );
			}
		}

		/// <summary>
		/// Действия при запуске пользовательского скрипта
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
				browser = ObjectModelBrowser.CreateOnClient((object)Client);
			}
			catch ( Exception __e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, (object)__e);
			}
		}

		/// <summary>
		/// Действия при остановке пользовательского скрипта
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch ( Exception __e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, (object)__e);
			}
		}

		/// <summary>
		/// Callback-метод, вызывается при изменении атрибутов
		/// </summary>
		public void OnAttributeChanged( BoundValue sender)
		{
			try
			{
				// Each change of any subscribed argument produces one journal event; there is no
				// check that the value really differs.
				MySendEvent();
			}
			catch ( Exception __e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, (object)__e);
			}
		}

		public _KrugScriptLoader()
		{
		}
	}
}

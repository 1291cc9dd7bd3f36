using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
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

namespace Krug699abb4679084363a0f52e0aee4e8387 {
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
		/// Свойство - первичные данные. Low - входное значение. 
		/// </summary>
		public float Low
		{
			get
			{
				return ((_Low != null)
					? _Low.GetValue().AsSingle
					: new  AttributeValue( AttributeValue.TypeCode.Single ) .AsSingle);
			}
		}

		/// <summary>
		/// Ссылка на атрибут - первичные данные. Описание, заданное пользователем
		/// </summary>
		private  BoundValue _Value_UserName = null;

		/// <summary>
		/// Ссылка на атрибут - первичные данные. Low
		/// </summary>
		private  BoundValue _Low = null;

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
				ObjectTreeNode parent = browser.Node;
				// Events are sent only when the node's parent is not a folder, so parameters
				// placed directly in a folder never write to the journal.
				if (!parent.Parent.IsFolder)
				{
					System.String sourceName = parent.FullName;
					// Severity 3 and event type 500 are passed as given; the message reports a
					// change of the lower warning limit, prefixed with the user description.
					AlarmServiceHelper.SendSimpleEvent( Client, sourceName, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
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

			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "7d6da843-2518-4bc0-9cce-6ff300ce2016" ));
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "1ab11a4d-f1a5-49f7-ae64-a96bf8300107" ));
			// A change of the user description also raises the limit-change event, since both
			// arguments share this callback.
			if ((Module.ArgumentEngine.GetArgument(new Guid( "7d6da843-2518-4bc0-9cce-6ff300ce2016" )).IsStartScript && (_Value_UserName != null)))
			{
				_Value_UserName.Advise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "1ab11a4d-f1a5-49f7-ae64-a96bf8300107" )).IsStartScript && (_Low != null)))
			{
				_Low.Advise((IValueChangedCallback)this );
			}

			// browser is assigned only here, after subscriptions, so an early change notification
			// may find it null and end in the catch in MySendEvent.
			_StartUserCode();
		}

		/// <summary>
		/// Действия при остановке пользовательского скрипта
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			if ((Module.ArgumentEngine.GetArgument(new Guid( "7d6da843-2518-4bc0-9cce-6ff300ce2016" )).IsStartScript && (_Value_UserName != null)))
			{
				_Value_UserName.Unadvise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "1ab11a4d-f1a5-49f7-ae64-a96bf8300107" )).IsStartScript && (_Low != null)))
			{
				_Low.Unadvise((IValueChangedCallback)this );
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
				// Each change of any subscribed argument produces one journal event; Low's own
				// value is never read.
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

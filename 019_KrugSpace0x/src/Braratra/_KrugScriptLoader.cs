using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Primitives;
using Krug.Tools.Logging;

using Krug.ObjectModel.Core.Interfaces;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.IO;
using Krug.ObjectModel.Zones;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.Plugins;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Braratra
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region Fields
		private ScriptDescriptor Client;
		private ScriptModule Module;		//The module of the user script


        #region StaticArguments fields
		private BoundValue _Value_UserName;		//Добавляется "ref Krug.Tools.Binding.BoundValue"-поле для каждого входного параметра, имеющего значение isStartScript==true. Наличие у таких выделенного поля, для которого создается дополнительноз Advise при запуске скрипта, обеспечивает существование статического аргумента, для которой вызывается Advise/Unadvise скриптом на запуск (для того, чтобы торговый уровень обновил этот динамический атрибут).

		private BoundValue _Description;
        #endregion


        //Служебное поле - кэшированный объект браузера - внесено для ускорения доступа за счет однократного кэширования и исключения рекомпиляции C#-кода
        private ObjectModelBrowser browser;
		#endregion

		#region Properties on StaticArguments
		public System.String Value_UserName
		{
			get
			{
				if (_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Value_UserName"

		public System.String Description
		{
			get
			{
				if (_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
		}	//Входной параметр "Описание"
		#endregion

		#region Properties on another Arguments


		#endregion
		#region Тело скрипта на языке C#
// Для генерируемых запросов недоступен интерфейс пользователя.

private void MySendEvent()
{
	try
	{
        // Relies on browser created in _StartUserCode; if that creation failed, this throws and
        // the exception is only traced.
        ObjectTreeNode objectModelObject = browser.Node;
        // Unlike the other scripts, the parent check uses the browser node's Parent rather than
        // the descriptor's owner chain.
        if (!objectModelObject.Parent.IsFolder)
        {
          string objectName = objectModelObject.FullName;
          // The message names the user from Value_UserName; the edited description text itself is
          // not included in the event.
          AlarmServiceHelper.SendSimpleEvent( Client, objectName, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName)); 
        } 
    }
	catch (Exception ex)
	{
		Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
	}
}
		#endregion

		#region IStandartScript members (Вызываются для выполнения действий при запуске и остановке скриптов)
		//Вызывается торговым модулем для инициализации скрипта при его запуске
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Читаем все аргументы типа Advise
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Advise((IValueChangedCallback)this);

			_StartUserCode();
		}

		//Вызывается торговым модулем для остановки скрипта при его выгрузке
		public void _Stop()
		{
			_StopUserCode();

			// Отменяем все Advise
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Unadvise((IValueChangedCallback)this);
		}

		//Пользовательский код при запуске скрипта
		private void _StartUserCode()
		{
			try
			{
				// Тело скрипта выполняется с использованием интеллектуального тега.
				#region Тело скрипта на языке C#
                browser = ObjectModelBrowser.CreateOnClient(Client);
				#endregion
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		//Пользовательский код при остановке скрипта
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		//Внешнее событие динамического атрибута
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
                // Fires on a change of either the description or the user name, so a user name
                // change alone also logs an edit.
                MySendEvent();
            }
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		#endregion

	}	//class _KrugScriptLoader
}	//namespace Braratra

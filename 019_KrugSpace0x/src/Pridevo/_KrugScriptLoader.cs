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
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Pridevo
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region Fields
		private ScriptDescriptor Client;
		private ScriptModule Module;		//The module of the user script


        #region StaticArguments fields
		private BoundValue _ActiveSubCondition;		//Добавляется "ref Krug.Tools.Binding.BoundValue"-поле для каждого входного параметра, имеющего значение isStartScript==true. Наличие у таких выделенного поля, для которого создается дополнительноз Advise при запуске скрипта, обеспечивает существование статического аргумента, для которой вызывается Advise/Unadvise скриптом на запуск (для того, чтобы торговый уровень обновил этот динамический атрибут).

		private BoundValue _Value;

		private BoundValue _Name;
        #endregion


		#endregion

		#region Properties on StaticArguments
		public System.String ActiveSubCondition
		{
			get
			{
				if (_ActiveSubCondition == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _ActiveSubCondition.GetValue().AsString;
			}
		}	//Входной параметр "Текущее условие"

		public System.Single Value
		{
			get
			{
				if (_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null) _Value.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Значение"

		public System.String Name
		{
			get
			{
				if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null) _Name.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Name"
		#endregion

		#region Properties on another Arguments


		#endregion
		#region Тело скрипта на языке C#
// Для генерируемых запросов недоступен интерфейс пользователя.


private void MySendEvent()
{
	try
	{

		// The alarm object is two owners above the script descriptor; its parent decides whether
		// an event is sent.
		ObjectTreeNode objectModelObject = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;

		ObjectTreeNode parentFolder = (ObjectTreeNode)((ProjectItemBoundObject)objectModelObject).Owner;
		// Events are sent only when the object sits under another object rather than directly in a
		// folder.
		if (!parentFolder.IsFolder)
		{

				string objectName = objectModelObject.FullName;

                // Any condition not listed below, including an empty string, is logged with level
                // 1.
                byte importanceLevel = 1;
                // The property never returns null when unbound, it falls back to a default string
                // value, so this check guards only a null from the bound value.
                if (ActiveSubCondition != null)
                    switch (ActiveSubCondition)
                    {
                        case "НАГ": importanceLevel = 5; break;
                        case "НПГ": importanceLevel = 3; break;
                        case "ВПГ": importanceLevel = 2; break;
                        case "ВАГ": importanceLevel = 4; break;
                        case "Uncertain": importanceLevel = 7; break;
                        case "Bad": importanceLevel = 6; break;
        }
                // Name and Value are read at send time, so the event carries their current values,
                // not those at the moment of the change.
                AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", objectName), importanceLevel, new object[] { Name, Value});
		}
	}
	catch (Exception ex)
	{
		// Failures are written to the trace and swallowed, so one bad event does not stop later
		// ones.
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
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise((IValueChangedCallback)this);

			_StartUserCode();
		}

		//Вызывается торговым модулем для остановки скрипта при его выгрузке
		public void _Stop()
		{
			_StopUserCode();

			// Отменяем все Advise
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise((IValueChangedCallback)this);
		}

		//Пользовательский код при запуске скрипта
		private void _StartUserCode()
		{
			try
			{
				// Тело скрипта выполняется с использованием интеллектуального тега.
				#region Тело скрипта на языке C#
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
				// Every change of any subscribed argument sends an event, including changes to
				// Name or Value, not just to the condition.
				MySendEvent( );
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		#endregion

	}	//class _KrugScriptLoader
}	//namespace Pridevo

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

namespace Zendanor
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region Fields
		private ScriptDescriptor Client;
		private ScriptModule Module;		//The module of the user script


        #region StaticArguments fields
		private BoundValue _Name;		//Добавляется "ref Krug.Tools.Binding.BoundValue"-поле для каждого входного параметра, имеющего значение isStartScript==true. Наличие у таких выделенного поля, для которого создается дополнительноз Advise при запуске скрипта, обеспечивает существование статического аргумента, для которой вызывается Advise/Unadvise скриптом на запуск (для того, чтобы торговый уровень обновил этот динамический атрибут).

		private BoundValue _Value;

		private BoundValue _Acked;

		private BoundValue _Active;
        #endregion


		#endregion

		#region Properties on StaticArguments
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

		public System.Boolean Acked
		{
			get
			{
				if (_Acked == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Acked.GetValue().AsBoolean;
			}
		}	//Входной параметр "Квитирован (АРМ оператора)"

		public System.Boolean Active
		{
			get
			{
				if (_Active == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null) _Active.SetValue(new AttributeValue(value));
			}
		}	//Входной параметр "Активен (АРМ оператора)"
		#endregion

		#region Properties on another Arguments


		#endregion
		#region Тело скрипта на языке C#
// Для генерируемых запросов недоступен интерфейс пользователя.

private void MySendEvent()
{
	try
	{
        ObjectTreeNode objectModelObject = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;
        ObjectTreeNode parentFolder = (ObjectTreeNode)((ProjectItemBoundObject)objectModelObject).Owner;
		// Same placement rule as the alarm event: objects directly in a folder produce no
		// acknowledgement entry.
		if (!parentFolder.IsFolder)
		{
            // This cast throws if the parent is not a tagged node; the exception is caught below
            // and only traced.
            ITaggedObjectTreeNode node = (ITaggedObjectTreeNode)parentFolder;
			string objectName = objectModelObject.FullName;

			// Сообщения квитированиия регистрируются с группой Сообщения + серьезность = сообщение.
			AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", objectName), 8, new object[] { Name, Value });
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
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Advise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Advise((IValueChangedCallback)this);

			_StartUserCode();
		}

		//Вызывается торговым модулем для остановки скрипта при его выгрузке
		public void _Stop()
		{
			_StopUserCode();

			// Отменяем все Advise
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Unadvise((IValueChangedCallback)this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Unadvise((IValueChangedCallback)this);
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
                // An event is written only while the alarm is both active and acknowledged; any
                // change to a subscribed argument in that state sends another one.
                if (Active && Acked)
                {
                      MySendEvent();
                }
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		#endregion

	}	//class _KrugScriptLoader
}	//namespace Zendanor

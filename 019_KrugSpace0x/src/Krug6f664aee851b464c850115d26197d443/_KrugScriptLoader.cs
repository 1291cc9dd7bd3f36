/*
 * Sends the parent attribute's Name and Value to the alarm service as a simple event when a
 * watched argument changes while both Active and Acked read true. _KrugScriptLoad looks up four
 * bound values by GUID and subscribes this object to those whose argument is flagged
 * IsStartScript. _Stop removes the same subscriptions. OnAttributeChanged is the change callback:
 * it checks the two flags and calls MySendEvent. MySendEvent climbs the object tree from the
 * script's client and sends an event of type 8 only when the attribute parent's owner is not a
 * folder.
 */
using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.PortableBoundValues;
using Krug.Tools.Expressions;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Notifications;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Tools = Krug.Tools;
using ObjectModel = Krug.ObjectModel;
namespace Krug6f664aee851b464c850115d26197d443
{
	/// <summary>
	/// _Stop, MySendEvent and OnAttributeChanged all use Module or Client, so _KrugScriptLoad must
	/// run before any of them.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Set once in _KrugScriptLoad from module.Client. MySendEvent walks its Owner chain and
		/// passes it to the alarm service.
		/// </summary>
		ObjectModel.ScriptManaging.ScriptDescriptor Client;
		Tools.Scripting.ScriptModule Module;
		/// <summary>
		/// Each bound value stays null when the engine has no binding for its GUID, and every
		/// accessor below checks for that.
		/// </summary>
		Tools.Binding.BoundValue _Name;
		Tools.Binding.BoundValue _Value;
		Tools.Binding.BoundValue _Acked;
		Tools.Binding.BoundValue _Active;
		public string Name
		{
			get
			{
				// An unbound argument reads as a newly built String AttributeValue, so the getter
				// doesn't throw.
				if (_Name == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.String).AsString;
				else
					return _Name.GetValue().AsString;
			}
			set
			{
				// A write to an unbound argument is dropped without error.
				if (_Name != null)
					_Name.SetValue(new Tools.AttributeValue(value));
			}
		}
		public float Value
		{
			get
			{
				if (_Value == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null)
					_Value.SetValue(new Tools.AttributeValue(value));
			}
		}
		/// <summary>
		/// Acked has no setter: this script only reads the flag as a send condition.
		/// </summary>
		public bool Acked
		{
			get
			{
				if (_Acked == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _Acked.GetValue().AsBoolean;
			}
		}
		public bool Active
		{
			get
			{
				if (_Active == null)
					return new Tools.AttributeValue(Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null)
					_Active.SetValue(new Tools.AttributeValue(value));
			}
		}


		void MySendEvent()
		{
			try
			{
				// The 'as' casts give null for an owner that isn't an ObjectTreeNode. The next
				// dereference then throws into the catch below, so no event is sent.
				ObjectTreeNode objectOwnerAttrib = Client.Owner.Owner as ObjectTreeNode;// Родитель атрибута
				ObjectTreeNode objectOwner = objectOwnerAttrib.Owner as ObjectTreeNode; // Владелец родителя атрибута

				if (objectOwner.IsFolder == false)
				{
					// This is a hard cast, so an owner that isn't an ITaggedObjectTreeNode throws
					// InvalidCastException. That also lands in the catch and skips the send.
					ITaggedObjectTreeNode objectOwnerTag = (ITaggedObjectTreeNode)objectOwner;

					string msgSource = objectOwnerAttrib.FullName;
					byte msgAlarmType = 8; // Подтвержденное событие
					// Name and Value are read from their bound values at the moment of sending.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", msgSource), msgAlarmType, Name, Value);
				}
			}
			catch (Exception e)
			{
				// Failures go to System.Diagnostics.Trace with a timestamp and the client name,
				// and are not rethrown, so OnAttributeChanged's catch never sees them.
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
			_Name = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

			//Регистрация. Устанавливаем тот класс, который вызывается для событий измения значения аргументов.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if (_Name != null)
					_Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if (_Value != null)
					_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if (_Acked != null)
					_Acked.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if (_Active != null)
					_Active.Advise(this);
			_StartUserCode();
		}
		
		//Вызывается системой. Используется для остановки скрипта. Трогать не рекомендуется.
		public void _Stop()
		{
			// User stop code runs while the subscriptions are still active. The checks below
			// mirror the ones in load so that each Unadvise pairs with an earlier Advise.
			_StopUserCode();
			//Отмена регистрации
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if (_Name != null)
					_Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if (_Value != null)
					_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if (_Acked != null)
					_Acked.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if (_Active != null)
					_Active.Unadvise(this);
		}
		
		//Вызывается системой. Используется для запуска выполнения скрипта. Здесь можно разместить свой код, который должен быть выполнен при старте.
		void _StartUserCode()
		{
			try
			{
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

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				// Every change on an advised argument checks both flags again. For example, with
				// Active true, Acked switching to true triggers a send. With Active false, nothing
				// is sent whatever changes.
				if (Active)
					if (Acked)
					{
						MySendEvent();
					}
			}
			catch (Exception exception)
			{
				Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
			}
		}
	}
}

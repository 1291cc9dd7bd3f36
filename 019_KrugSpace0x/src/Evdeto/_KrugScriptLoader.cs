/*
 * Watches four bound screen attributes. Whenever an advised one changes while both Active and
 * Acked read true, it sends a simple alarm-service event named after the owning tree node,
 * carrying the current Name and Value. _KrugScriptLoad must run first: it stores the module and
 * client, resolves each attribute by GUID, advises this object for those flagged IsStartScript,
 * then runs the start hook. _Stop runs the stop hook, then unadvises using the same test, so
 * subscriptions stay paired. The properties read through the bound values and fall back to a fresh
 * typed AttributeValue when an attribute is unbound.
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

namespace Evdeto
{
	/// <summary>
	/// Implementing IValueChangedCallback lets the bound values advised in _KrugScriptLoad call
	/// OnAttributeChanged on this instance.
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

		private BoundValue _Name;
		/// <summary>
		/// Each of these stays null when the argument engine has no bound value for its GUID; every
		/// property and the Advise and Unadvise steps check for that.
		/// </summary>
		private BoundValue _Value;
		private BoundValue _Acked;
		private BoundValue _Active;

		#endregion

		// Properties
		#region Properties

		public string Name
		{
			// An unbound attribute yields the value of a newly built String-typed AttributeValue
			// rather than throwing, so reads are possible before or without binding.
			get { return _Name == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Name.GetValue().AsString; }
			// Writes to an unbound attribute are silently dropped.
			set { if(_Name != null) _Name.SetValue(new AttributeValue(value)); }
		}

		public float Value
		{
			get { return _Value == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _Value.GetValue().AsSingle; }
			set { if(_Value != null) _Value.SetValue(new AttributeValue(value)); }
		}

		public bool Acked
		{
			// Acked has no setter, so this script only reads it.
			get { return _Acked == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean : _Acked.GetValue().AsBoolean; }
		}

		public bool Active
		{
			get { return _Active == null ? ((AttributeValue) new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean : _Active.GetValue().AsBoolean; }
			set { if(_Active != null) _Active.SetValue(new AttributeValue(value)); }
		}

		#endregion

		// Methods
		#region Methods

		private void MySendEvent()
		{
			// Any failure in the tree walk, the casts or the send is logged to Trace and
			// swallowed, so OnAttributeChanged never sees it.
			try
			{
				// Climbs two owners up from the script client; the cast throws
				// InvalidCastException if that owner is not an ObjectTreeNode, which ends up in
				// the catch.
				ObjectTreeNode node = (ObjectTreeNode)Client.Owner.Owner;
				ObjectTreeNode parent = (ObjectTreeNode)node.Owner;
				// The event is sent only when the node's owner is not a folder.
				if (!parent.IsFolder)
				{
					// This cast throws when the parent does not implement ITaggedObjectTreeNode,
					// which skips the send through the catch.
					ITaggedObjectTreeNode taggedObjectTreeNode = (ITaggedObjectTreeNode)parent;
					string senderName = node.FullName;

					// Name and Value are read at send time, so the event carries the attribute
					// values current at that moment.
					AlarmServiceHelper.SendSimpleEvent(
						Client, 
						String.Format("{0}", senderName), 
						Convert.ToByte(8),
						Name,  Value
						);
				}
			}
			catch (Exception exc)
			{
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}
		}

		#endregion

		# region Standart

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
			_Name = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			// GetBoundValue may return null, so every later use of these fields is null-checked.
			_Value = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

			// Подписываемся, если нужно
			if(Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript
				&& _Name != null)
				_Name.Advise(this);
			// Subscribes only when the argument is flagged IsStartScript and is bound.
			if(Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript
				&& _Value != null)
				_Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript
				&& _Acked != null)
				_Acked.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript
				&& _Active != null)
				_Active.Advise(this);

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
			if(Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript
				&& _Name != null)
                _Name.Unadvise(this);
			// Repeats the exact Advise test, so only values that were advised are unadvised.
			if(Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript
				&& _Value != null)
                _Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript
				&& _Acked != null)
                _Acked.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript
				&& _Active != null)
                _Active.Unadvise(this);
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




			}
			catch (Exception exc)
			{
				// Exceptions from the start hook are logged as warnings, so loading still
				// completes.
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
				// The sender is ignored: a change to any advised attribute triggers the same
				// check, and the event fires only while both flags are true.
				if (Active && Acked)
				{
					MySendEvent();
				}

			}
			catch (Exception exc)
			{
				// Exceptions from the callback are logged rather than propagated to the notifying
				// bound value.
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}

}

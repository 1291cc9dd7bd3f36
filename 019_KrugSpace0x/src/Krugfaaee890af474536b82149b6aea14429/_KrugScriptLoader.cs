/*
 * Sends a simple alarm event whenever a subscribed argument changes, with a message naming
 * Value_UserName. _KrugScriptLoad stores Module and Client, resolves two bound values by fixed
 * Guids, subscribes to those flagged IsStartScript, and then creates an ObjectModelBrowser for
 * Client in the user start hook. OnAttributeChanged calls MySendEvent, which uses the browser's
 * node to decide whether to send and to label the event. The browser is created after the
 * subscriptions, so it must exist before MySendEvent can send. Any failure inside MySendEvent is
 * traced rather than thrown.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ScriptManaging.Mixins;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;

using Krug.ObjectModel.ProjectManaging;

using Krug.Tools.Logging;

using System.Diagnostics;

namespace Krugfaaee890af474536b82149b6aea14429
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		
				/// <summary>
				/// Set from module.Client at load. It serves as the source of each event and as the
				/// argument to CreateOnClient.
				/// </summary>
				internal ScriptDescriptor Client;
		
		#region - данные связанные с аргументами -

		internal ScriptModule Module;
		/************************************
		 * Служебные переменные для привязки
		 * **********************************/
		internal Krug.Tools.Binding.BoundValue _Value_UserName;
		/// <summary>
		/// Each bound value is null when the engine has no binding for its Guid. The getters then
		/// return the type default.
		/// </summary>
		internal Krug.Tools.Binding.BoundValue _Description;
		/// <summary>
		/// Assigned only in _StartUserCode. It stays null if that call throws or has not run yet.
		/// </summary>
		internal ObjectModelBrowser browser;


		#region - Properties для аргументов и их запись для сценариев генерации -
		
		
			/// <summary>
			/// Value_UserName
	/// </summary>
			
			public string Value_UserName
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
		}
		
		
			/// <summary>
			/// Описание
	/// </summary>
			
			public string Description
		{
			get
			{
				if (_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				// Has no setter, so the description is only read from its binding.
				return _Description.GetValue().AsString;
			}
		}
		
		#endregion

		#endregion
		

		#region - функции сценария - 
		
		private void MySendEvent()
		{
			try
			{
				// A null browser or node throws here. The catch below traces the error.
				ObjectTreeNode node = browser.Node;
				// No event is sent when the node's parent is a folder.
				if (!node.Parent.IsFolder)
				{
					String str = node.FullName;
					// Passes the fixed values 3 and 500 and a formatted message. For example,
					// Value_UserName "P1" gives "P1. Изменено описание параметра.".
					AlarmServiceHelper.SendSimpleEvent(Client, str, 3, 500, String.Format("{0}. Изменено описание параметра.", Value_UserName));
				}
			}
			catch (Exception e)
			{
				// The error is traced with the time and the script's full name and is then
				// swallowed.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
			}
		}

		#region - Функции загрузки и остановки - 
		

				/// <summary>
				/// The subscriptions are made before the user start hook creates the browser.
				/// </summary>
				public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// The direct cast throws InvalidCastException if the engine has another type.
			_Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

			// Subscribes only IsStartScript arguments that have a binding. GetArgument's result is
			// used without a null check.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript &&
				 _Value_UserName != null) _Value_UserName.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript &&
				 _Description != null) _Description.Advise(this);
			
			_StartUserCode();
			
		}

		/// <summary>
		/// The user stop hook runs first, then subscriptions are removed under the load conditions,
		/// keeping each Advise matched.
		/// </summary>
		public void _Stop() 
		{
			_StopUserCode();

			/****************************************
			 * Отписка от изменений привязки
			 * **************************************/
			if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript &&
				 _Value_UserName != null) _Value_UserName.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript &&
				 _Description != null) _Description.Unadvise(this);
			
		}
		
			
			
		
		#endregion

				private void _StartUserCode()
		{
			try
			{
				// If CreateOnClient throws, the browser stays null and the exception is logged as
				// a warning.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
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
		
		#region - мета функции для работы с сообщениями - 

		
		/// <summary>
		/// The sender is ignored, so a change to either subscribed argument sends the same event.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		
		#endregion
		#endregion
		
		
	}
}

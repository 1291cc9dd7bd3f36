/*
 * Runs as a host-loaded script that sends a simple alarm event whenever any subscribed argument
 * changes, with an event ID chosen from the ActiveSubCondition text. _KrugScriptLoad stores Module
 * and Client, resolves three bound values by fixed Guids, and subscribes this object for each
 * argument flagged IsStartScript. OnAttributeChanged calls MySendEvent with no condition.
 * MySendEvent maps the condition string to an ID and sends it together with Name and Value,
 * labelled with the full name of the node two owners above Client. _Stop runs the user stop hook
 * first and then unsubscribes under the same conditions used at load.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ScriptManaging.Mixins;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;

using Krug.ObjectModel.ProjectManaging;

using Krug.Tools.Logging;

using System.Diagnostics;

namespace Krug7fa6f92a012f4fc39e2fc6ffb2d3090c
{
	/// <summary>
	/// Derives from MarshalByRefObject, so calls from another application domain reach this
	/// instance by reference.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		
				/// <summary>
				/// Stays null until _KrugScriptLoad runs. MySendEvent reads its Owner chain and
				/// passes it as the event source.
				/// </summary>
				internal ScriptDescriptor Client;
		
		#region - данные связанные с аргументами -

		internal ScriptModule Module;
		/************************************
		 * Служебные переменные для привязки
		 * **********************************/
		internal Krug.Tools.Binding.BoundValue _ActiveSubCondition;
		/// <summary>
		/// Each of these bound values is null when the engine has no binding for its Guid. The
		/// getters then fall back to type defaults, and the setters write nothing.
		/// </summary>
		internal Krug.Tools.Binding.BoundValue _Value;
		internal Krug.Tools.Binding.BoundValue _Name;


		#region - Properties для аргументов и их запись для сценариев генерации -
		
		
			/// <summary>
			/// ActiveSubCondition
	/// </summary>
			
			public string ActiveSubCondition
		{
			// Has no setter, so the condition text is only ever read from the binding.
			get
			{
				if (_ActiveSubCondition == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _ActiveSubCondition.GetValue().AsString;
			}
		}
		
		
			/// <summary>
			/// Значение
	/// </summary>
			
			public float Value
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
		}
		
		
			/// <summary>
			/// Имя
	/// </summary>
			
			public string Name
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
		}
		
		#endregion

		#endregion
		

		#region - функции сценария - 
		
		private void MySendEvent()
		{
			try
			{
				// The casts throw if either owner is absent or has another type. The error is
				// traced below and is not rethrown.
				ObjectTreeNode node = (ObjectTreeNode) Client.Owner.Owner;
				ObjectTreeNode owner = (ObjectTreeNode) node.Owner;
				// Events are suppressed when the node's owner is a folder.
				if (!owner.IsFolder)
				{
					string str = node.FullName;
					// This starting ID is kept for any condition text that matches no case below.
					byte eventID = 1;
					// The guard skips the switch when the condition is null. Matching is exact and
					// case-sensitive: "ВПГ" gives 2, while "Good" or "впг" leave 1.
					if (ActiveSubCondition != null)
					{
						switch (ActiveSubCondition)
						{
							case "НАГ":
								eventID = 5;
								break;
							
							case "НПГ":
								eventID = 3;
								break;
							
							case "ВПГ":
								eventID = 2;
								break;
							
							case "ВАГ":
								eventID = 4;
								break;
							
							case "Uncertain":
								eventID = 7;
								break;
							
							case "Bad":
								eventID = 6;
								break;
							
						}
					}
					// Name and Value are read here, after the change, so the event carries their
					// current bound values.
					AlarmServiceHelper.SendSimpleEvent(Client, $"{(str)}", 
						eventID, (object)Name, (object)Value);
				}
			}
			catch (Exception e)
			{
				// Errors are written to Trace with the time and the script's full name and are
				// then swallowed.
				Trace.WriteLine($"{DateTime.Now} - {Client.FullName}::{e.Message}");
			}
		}

		#region - Функции загрузки и остановки - 
		

				/// <summary>
				/// The bindings must be resolved before Advise, and the user start hook runs after
				/// every subscription is made.
				/// </summary>
				public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// The direct cast throws InvalidCastException if the engine is of another type. Each
			// Guid selects one argument.
			_ActiveSubCondition = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

			// Only arguments flagged IsStartScript that have a binding are subscribed.
			// GetArgument's result is used without a null check.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript &&
				 _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript &&
				 _Value != null) _Value.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript &&
				 _Name != null) _Name.Advise(this);
			
			_StartUserCode();
			
		}

		/// <summary>
		/// Applies the same checks as load, so each subscription is removed once and nothing is
		/// unadvised that was never advised.
		/// </summary>
		public void _Stop() 
		{
			_StopUserCode();

			/****************************************
			 * Отписка от изменений привязки
			 * **************************************/
			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript &&
				 _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript &&
				 _Value != null) _Value.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript &&
				 _Name != null) _Name.Unadvise(this);
			
		}
		
			
			
		
		#endregion

				/// <summary>
				/// Exceptions from the user start code are logged to Log.System as warnings rather
				/// than propagating to the loader.
				/// </summary>
				private void _StartUserCode()
		{
			try
			{
				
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
		/// Every notification sends an event, whichever argument changed, because the sender is not
		/// inspected.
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

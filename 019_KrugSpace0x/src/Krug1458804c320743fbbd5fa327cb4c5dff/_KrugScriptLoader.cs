/*
 * Runs as a host-loaded script that sends a simple alarm event once both the Active and the Acked
 * argument read true. _KrugScriptLoad must run first: it stores Module and Client, resolves four
 * bound values by fixed Guids, and subscribes this object to every argument flagged IsStartScript.
 * Each change notification then goes to OnAttributeChanged, which checks the two flags and calls
 * MySendEvent. MySendEvent reads Name and Value at send time and labels the event with the full
 * name of a tree node two owners above Client. _Stop runs the user stop hook and then removes the
 * same subscriptions under the same conditions.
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

namespace Krug1458804c320743fbbd5fa327cb4c5dff
{
	/// <summary>
	/// Derives from MarshalByRefObject, so a caller in another application domain reaches this
	/// instance through a proxy rather than a serialized copy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		
				/// <summary>
				/// Stays null until _KrugScriptLoad assigns it. MySendEvent uses it both as the
				/// event source and as the start of the Owner walk.
				/// </summary>
				internal ScriptDescriptor Client;
		
		#region - данные связанные с аргументами -

		internal ScriptModule Module;
		/************************************
		 * Служебные переменные для привязки
		 * **********************************/
		internal Krug.Tools.Binding.BoundValue _Name;
		/// <summary>
		/// The bound values stay null when the argument engine returns no binding for a Guid, and
		/// every accessor and Advise/Unadvise step checks for that.
		/// </summary>
		internal Krug.Tools.Binding.BoundValue _Value;
		internal Krug.Tools.Binding.BoundValue _Acked;
		internal Krug.Tools.Binding.BoundValue _Active;


		#region - Properties для аргументов и их запись для сценариев генерации -
		
		
			/// <summary>
			/// Имя
	/// </summary>
			
			public string Name
		{
			get
			{
				// Without a binding, the getter returns the default string of a fresh String-typed
				// AttributeValue instead of throwing.
				if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				// Without a binding, the assignment is dropped with no error.
				if (_Name != null) _Name.SetValue(new AttributeValue(value));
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
			/// Acked
	/// </summary>
			
			public bool Acked
		{
			get
			{
				if (_Acked == null) return new AttributeValue(AttributeValue.TypeCode.Bool).AsBoolean;
				// Has no setter, so scripts can only read this flag.
				return _Acked.GetValue().AsBoolean;
			}
		}
		
		
			/// <summary>
			/// Неподтвержденная сработка
	/// </summary>
			
			public bool Active
		{
			get
			{
				if (_Active == null) return new AttributeValue(AttributeValue.TypeCode.Bool).AsBoolean;
				return _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null) _Active.SetValue(new AttributeValue(value));
			}
		}
		
		#endregion

		#endregion
		

		#region - функции сценария - 
		
		private void MySendEvent()
		{
			try
			{
				// Both casts throw if an owner is missing or is not an ObjectTreeNode. The catch
				// below traces the error, so it never reaches OnAttributeChanged.
				ObjectTreeNode node = (ObjectTreeNode) Client.Owner.Owner;
				ObjectTreeNode owner = (ObjectTreeNode) node.Owner;
				// No event is sent when the node's own owner is a folder.
				if (!owner.IsFolder)
				{
					ITaggedObjectTreeNode item1 = (ITaggedObjectTreeNode) owner;
					string str = node.FullName;
					// The event ID is fixed for this script. Name and Value are read on the next
					// line, so they carry the values after the change that triggered the call.
					byte eventID = 8;
					AlarmServiceHelper.SendSimpleEvent(Client, $"{(str)}", 
						eventID, (object)Name, (object)Value);
				}
			}
			catch (Exception e)
			{
				// Failures are written to Trace with the time and the script's full name and are
				// then swallowed.
				Trace.WriteLine($"{DateTime.Now} - {Client.FullName}::{e.Message}");
			}
		}

		#region - Функции загрузки и остановки - 
		

				/// <summary>
				/// The steps run in this order: the bindings are resolved before any Advise, and
				/// the user start hook runs only after the subscriptions are in place.
				/// </summary>
				public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// The direct cast throws InvalidCastException if the engine is not an
			// ArgumentEngineWithBoundValues. Each Guid ties a field to one script argument.
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

			// Subscribes only when the argument is flagged IsStartScript and its binding exists.
			// The GetArgument result is dereferenced without a null check.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript &&
				 _Name != null) _Name.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript &&
				 _Value != null) _Value.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript &&
				 _Acked != null) _Acked.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript &&
				 _Active != null) _Active.Advise(this);
			
			_StartUserCode();
			
		}

		/// <summary>
		/// Runs the user stop hook first. It then repeats the load conditions exactly, so each
		/// Advise made at load gets a matching Unadvise.
		/// </summary>
		public void _Stop() 
		{
			_StopUserCode();

			/****************************************
			 * Отписка от изменений привязки
			 * **************************************/
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript &&
				 _Name != null) _Name.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript &&
				 _Value != null) _Value.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript &&
				 _Acked != null) _Acked.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript &&
				 _Active != null) _Active.Unadvise(this);
			
		}
		
			
			
		
		#endregion

				/// <summary>
				/// Any exception thrown by the user start code is logged as a warning to Log.System
				/// rather than escaping from _KrugScriptLoad.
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
		/// The sender is ignored, so a change to any subscribed argument triggers the same check.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				// Both flags must read true at the moment of the change. For example, Active true
				// with Acked false sends nothing.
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
		#endregion
		
		
	}
}

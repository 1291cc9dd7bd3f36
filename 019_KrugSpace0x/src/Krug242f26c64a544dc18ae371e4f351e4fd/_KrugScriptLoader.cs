/*
 * Sends an alarm-service event carrying the bound Name and Value whenever an advised argument
 * changes while both Active and Acked read true. _KrugScriptLoad must run first: it stores the
 * module and its client descriptor, resolves the four bound values by GUID and subscribes this
 * object to those whose arguments are marked start-script. _Stop undoes those subscriptions.
 * OnAttributeChanged checks the two flags and calls MySendEvent, which walks up the object tree
 * from the descriptor to find the event source.
 */
using System;


using Krug.Tools;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ProjectProperties;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.EntryPoints;
using Krug.ObjectModel.ProjectManaging;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.AlarmServiceInterfaces;


namespace Krug242f26c64a544dc18ae371e4f351e4fd
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region Сurrent script object storage area

		/// <summary>
		/// Script descriptor taken from the module on load; MySendEvent walks up its owners to find
		/// the event source and uses its FullName in trace messages.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;

		#region Bound arguments
		/// <summary>
		/// Resolved on load. When it is null, the getter falls back to a fresh String
		/// AttributeValue and the setter does nothing.
		/// </summary>
		BoundValue _Name;
		public string Name
		{
			get
			{
				if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _Value;
		public float Value
		{
			get
			{
				if (_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null)
					_Value.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Acked has no setter, so this script only reads the flag.
		/// </summary>
		BoundValue _Acked;
		public bool Acked
		{
			get
			{
				if (_Acked == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				else return _Acked.GetValue().AsBoolean;
			}
		}
		BoundValue _Active;
		public bool Active
		{
			get
			{
				if (_Active == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				else return _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null)
					_Active.SetValue(new AttributeValue(value));
			}
		}

		#endregion

		private void MySendEvent()
		{
			// Any failure, including an owner cast that does not match the tree, is written to the
			// trace with the time, the client's full name and the message instead of reaching
			// OnAttributeChanged.
			try
			{
				// Дерево отображения (крайний объект дерева)
				ObjectTreeNode key = (ObjectTreeNode)Client.Owner.Owner;
				// Родительская папка
				var node = (ObjectTreeNode)key.Owner;

				// The event goes out only when the owner of the source node is not a folder;
				// otherwise nothing is sent.
				if (!node.IsFolder)
				{
					var folder = (ITaggedObjectTreeNode)node;

					// Отправляем событие
					byte type = 8;
					// The source name is the node's FullName and the event type is the fixed value
					// 8. The payload holds Name then Value, read at send time.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", key.FullName), type, new object[]{ 				
						this.Name,
						this.Value
					});
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine(
					string.Format("{0} - {1}::{2}", 
					DateTime.Now, 
					Client.FullName, 
					e.Message));
			}
		}
		#region Load/Unload/Free

		public void _KrugScriptLoad(ScriptModule module)
		{

			Module = module;
			Client = (ScriptDescriptor)module.Client;

			// All bound values are resolved before any Advise call, so a notification arriving
			// during subscription can already read every property.
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));

			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));

			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));

			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
			// Subscribe only to arguments flagged IsStartScript that are actually bound; _Stop
			// repeats the same test, so it releases exactly these subscriptions.
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Advise(this);
			_StartUserCode();
		}

		public void _Stop()
		{
			// User stop code runs before unsubscribing, the reverse of load, where subscriptions
			// come before user start code.
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Unadvise(this);
		}

		#endregion

		#region User code

		private void _StartUserCode()
		{
	try
	{
	}
	catch (Exception e)
	{
		Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,e);
	}
		}
		private void _StopUserCode()
		{
	try
	{
	}
	catch (Exception e)
	{
		Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,e);
	}
		}

		#endregion

		#region IValueChangedCallback interface implemetation
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// Both flags must be true. For an unbound flag, the getter's default value
				// decides.
				if(Active && Acked)
				{
					MySendEvent();
				}
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		#endregion IValueChangedCallback interface implemetation
		#endregion Сurrent script object storage area

		#region Сustom code area

	    #endregion Сustom code area



	}

}

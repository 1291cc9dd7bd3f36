/*
 * Sends an alarm-service event of type 8 when the bound Active and Acked flags are both true.
 * _KrugScriptLoad looks up four bound values (Name, Value, Acked, Active) by fixed argument GUIDs
 * and subscribes this object to those whose argument is marked IsStartScript. _Stop runs the stop
 * hook, which is empty, and then unsubscribes the same values. Each notification rereads both
 * flags in OnAttributeChanged. Only when both are true does MySendEvent build the node path and
 * send it with the current Name and Value. Errors are logged, not rethrown.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;

using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.ProjectManaging;

namespace Krug54c25b66e0c541119c9a16d6096ec173
{
    /// <summary>
    /// The class derives from MarshalByRefObject so the host can call it across application
    /// domains. It also receives its own value-change callbacks.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region Properties

		/// <summary>
		/// Script descriptor. Its owner chain locates the node for the event, and its FullName
		/// labels trace output.
		/// </summary>
		private ScriptDescriptor	Client;
		private ScriptModule		Module;
		private BoundValue			_Name;
		private BoundValue			_Value;
		/// <summary>
		/// Bound values set in _KrugScriptLoad. Any of them may be null, and then its property
		/// returns a type default and ignores writes.
		/// </summary>
		private BoundValue			_Acked;
		private BoundValue			_Active;

		public String Name
		{
			get
			{
				if(_Name == null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if(_Name != null)_Name.SetValue(new AttributeValue(value));
			}
		}

        public Single Value
        {
            get
            {
                if (_Value == null)return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
                return _Value.GetValue().AsSingle;
            }
            set
            {
                if (_Value != null)_Value.SetValue(new AttributeValue(value));
            }
        }

		/// <summary>
		/// Acked has no setter, so this script can read the acknowledgement flag but never write
		/// it. Active, below, can be written.
		/// </summary>
		public Boolean Acked
		{
			get
			{
				if(_Acked == null)return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Acked.GetValue().AsBoolean;
			}
        }

		public Boolean Active
		{
			get
			{
				if(_Active == null)return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Active.GetValue().AsBoolean;
			}
			set
			{
				if(_Active != null)_Active.SetValue(new AttributeValue(value));
			}
		}

		#endregion
		#region User's properties and methods
		/// <summary>
		/// Sends one event for the node two owners above the script descriptor. The send is skipped
		/// when that node's parent is a folder.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
                ObjectTreeNode node = (ObjectTreeNode)Client.Owner.Owner;

                ObjectTreeNode node_parent = (ObjectTreeNode)node.Owner;
     
                // Получаем полный путь к объекту. Можно определить его тип и т.п.
                // Событие не должно быть от папки
                if (!node_parent.IsFolder)
                {
                    ITaggedObjectTreeNode taggedObject = (ITaggedObjectTreeNode)node_parent;

                    String path = String.Format("{0}", node.FullName);

                    // The event type is the constant 8, whatever the argument state. Name and
                    // Value are read at send time.
                    AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", path), (byte)8, Name, Value);
                }

            }
			catch(Exception exception)
			{
                // Lookup or send failures go to Trace with a timestamp and the script's full name,
                // so they do not reach OnAttributeChanged.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exception.Message));
            }
		}
		#endregion
		#region Interface IStandartScript implementation

		/// <summary>
		/// Sets Module and Client before anything else, because MySendEvent and _Stop depend on
		/// them.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			Client = (ScriptDescriptor)module.Client;
			// These GUIDs are repeated in the IsStartScript checks below and in _Stop. Changing
			// one occurrence without the others would bind one argument and subscribe or
			// unsubscribe another.
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
			
			// Only arguments flagged IsStartScript subscribe this object. Changes to the others
			// never reach OnAttributeChanged.
			if(Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if(_Name != null)_Name.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if(_Value != null)_Value.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if(_Acked != null)_Acked.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if(_Active != null)_Active.Advise((IValueChangedCallback)this);
			
			_StartUserCode();
		}


		/// <summary>
		/// Runs the stop hook, then removes exactly the subscriptions made at load, using the same
		/// IsStartScript tests.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			if(Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if(_Name != null)_Name.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if(_Value != null)_Value.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if(_Acked != null)_Acked.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if(_Active != null)_Active.Unadvise((IValueChangedCallback)this);
		}

		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		/// <summary>
		/// Any subscribed change rechecks both flags. For example, if Active is already true and
		/// Acked becomes true, one event is sent; a change while Active is false sends nothing.
		/// Name and Value changes also land here, so each of them sends another event while both
		/// flags stay true.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{

                if (Active && Acked)
                {
                    MySendEvent();
                }
				
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		#endregion
	}
}

/*
 * Forwards changes of bound script arguments to the alarm service as simple events.
 * _KrugScriptLoad looks up three bound values (ActiveSubCondition, Value, Name) by fixed argument
 * GUIDs and subscribes this object to each one whose argument is marked IsStartScript; then it
 * runs the start hook, which is empty. _Stop runs the stop hook and removes the same
 * subscriptions. Each change notification passes through OnAttributeChanged to MySendEvent.
 * MySendEvent picks an event type from ActiveSubCondition and sends it with the current Name and
 * Value for the tree node that owns the script. Failures are logged and not thrown back to the
 * host.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;

using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Data;

namespace Krug2147bdca9e2a4d029432ebded8c00db0
{
	/// <summary>
	/// The class derives from MarshalByRefObject, so the host can call it across application domain
	/// boundaries. It is both the script entry point and its own value-change callback.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region Properties

		/// <summary>
		/// Descriptor of the running script. Its owner chain leads to the node named in events, and
		/// its FullName tags trace messages.
		/// </summary>
		private ScriptDescriptor	Client;
		private ScriptModule		Module;
		/// <summary>
		/// These bound values are set in _KrugScriptLoad, and any of them can be null if the
		/// argument engine returns none. The properties below then fall back to type defaults.
		/// </summary>
		private BoundValue			_ActiveSubCondition;
		private BoundValue			_Value;
		private BoundValue			_Name;

		public String ActiveSubCondition
		{
			get
			{
				// With no binding, the getter returns the default of a new String attribute
				// instead of throwing.
				if(_ActiveSubCondition == null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _ActiveSubCondition.GetValue().AsString;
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
                // If the argument is unbound, the write is dropped without any error.
                if (_Value != null)_Value.SetValue(new AttributeValue(value));
            }
        }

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

		#endregion
		#region User's properties and methods
		/// <summary>
		/// Sends one alarm-service event that describes the current argument state. Nothing is sent
		/// when the owning node's parent is a folder.
		/// </summary>
		private void MySendEvent()
        {
            try
            {
                 // The owner of the descriptor's owner is the object the event is about. A failed
                 // cast throws here and is caught below.
                 ObjectTreeNode node = (ObjectTreeNode)Client.Owner.Owner;
                 ObjectTreeNode node_parent = (ObjectTreeNode)node.Owner;
     
                // Получаем полный путь к объекту. Можно определить его тип и т.п.
                // Событие не должно быть от папки
                if (!node_parent.IsFolder)
                {
                    String path = String.Format("{0}", node.FullName);

                    // The event type defaults to 1 and changes only on an exact, case-sensitive
                    // match below. For example, ActiveSubCondition "ВПГ" gives 2, while a null,
                    // empty or unlisted value keeps 1.
                    byte evTip = 1;
                    if (null != this.ActiveSubCondition)
                        switch (this.ActiveSubCondition)
                        {
                            case "НАГ":
                                evTip = 5;
                                break;
                            case "НПГ":
                                evTip = 3;
                                break;
                            case "ВПГ":
                                evTip = 2;
                                break;
                            case "ВАГ":
                                evTip = 4;
                                break;
                            case "Uncertain":
                                evTip = 7;
                                break;
                            case "Bad":
                                evTip = 6;
                                break;
                        }

                    // Name and Value are read fresh through their bound values at send time, so
                    // the event carries the state at that moment.
                    AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", path), evTip, Name, Value);
                }

                }
            catch (Exception exception)
            {
                // Any failure in the lookup or the send goes to Trace with a timestamp and the
                // script's full name. The exception does not reach OnAttributeChanged.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exception.Message));
            }
		}
		#endregion
		#region Interface IStandartScript implementation

		/// <summary>
		/// This must run before any other member, because it sets Module and Client, which
		/// MySendEvent and _Stop dereference.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			Client = (ScriptDescriptor)module.Client;
			// Each GUID identifies one argument in the module's argument engine. The same GUIDs
			// are repeated in the IsStartScript checks and in _Stop, so all three places must stay
			// in sync.
			_ActiveSubCondition = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
			
			// Only arguments flagged IsStartScript subscribe this object, so changes to the other
			// arguments never trigger an event.
			if(Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if(_ActiveSubCondition != null)_ActiveSubCondition.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if(_Value != null)_Value.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if(_Name != null)_Name.Advise((IValueChangedCallback)this);
			
			_StartUserCode();
		}


		/// <summary>
		/// Reverses _KrugScriptLoad: it runs the stop hook first, then unsubscribes exactly the
		/// arguments that the same IsStartScript test subscribed.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			if(Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if(_ActiveSubCondition != null)_ActiveSubCondition.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if(_Value != null)_Value.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if(_Name != null)_Name.Unadvise((IValueChangedCallback)this);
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
		/// Called for any subscribed argument. The sender is not inspected, so every change sends
		/// one event.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{

                MySendEvent();
				
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		#endregion
	}
}

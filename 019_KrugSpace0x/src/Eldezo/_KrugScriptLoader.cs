/*
 * Exposes three script arguments as properties and, whenever a subscribed one changes, sends an
 * alarm-service event whose condition code comes from the active sub-condition label.
 * _KrugScriptLoad resolves the bound values by GUID and subscribes this object to those whose
 * argument is a start-script one. OnAttributeChanged forwards each notification to MySendEvent,
 * which climbs the object tree from the script descriptor to decide whether to send and reads Name
 * and Value for the event. _Stop removes the same subscriptions, and the start and stop user-code
 * hooks hold no code.
 */
using System;
using Krug.Tools;
using Krug.Tools.Parameters;
using Krug.Tools.PCommon;
using Krug.Tools.Calendar.CalendarProvider;
using Krug.Tools.Binding;
using Krug.Tools.AttributeConvert;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Context;
using Krug.Tools.Scripting.ContextObjects;
using Krug.Tools.Logging;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Reports;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Eldezo {
   public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
			ScriptDescriptor Client;
			ScriptModule Module;


      BoundValue _ActiveSubCondition;
      BoundValue _Value;
      BoundValue _Name;
		public String ActiveSubCondition {
			get {
				// With no resolved binding this returns the string of a fresh String-typed
				// AttributeValue; the property has no setter, so scripts can only read it.
				if(_ActiveSubCondition == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _ActiveSubCondition.GetValue().AsString;
			}
		}

		public Single Value {
			get {
				if(_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			}
			// A write is dropped silently when the binding was not resolved.
			set {
				if(_Value != null)
					_Value.SetValue(new AttributeValue(value));
			}
		}

		public String Name {
			get {
				if(_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set {
				if(_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}

		#region Additional code


        private void MySendEvent()
        {
            try
            {
                ScriptDescriptor scriptClient = (ScriptDescriptor)Client;
                // The node is the owner of the descriptor's owner, and the folder is that node's
                // owner; a failed cast throws into the catch below.
                ObjectTreeNode node = (ObjectTreeNode)scriptClient.Owner.Owner;
                ObjectTreeNode folder = (ObjectTreeNode)node.Owner;

                // Only nodes whose owner is not a folder produce an event.
                if (!folder.IsFolder)
                {
                    string objectName = node.FullName;
                    // Default code, kept when the label matches no case below; an empty string,
                    // for example, gives 1.
                    byte condition = 1;

                    if (ActiveSubCondition != null)
                    {
                        // Exact, case-sensitive match of the label to a code: "ВПГ" yields 2,
                        // "ВАГ" yields 4 and "Bad" yields 6.
                        switch (ActiveSubCondition)
                        {
                            case "НАГ":
                                condition = 5;
                                break;
                            case "НПГ":
                                condition = 3;
                                break;
                            case "ВПГ":
                                condition = 2;
                                break;
                            case "ВАГ":
                                condition = 4;
                                break;
                            case "Uncertain":
                                condition = 7;
                                break;
                            case "Bad":
                                condition = 6;
                                break;
                        }
                    }

                    // Name and Value are read from their bindings when the event is built, not
                    // taken from the notifying sender.
                    AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", objectName), condition, Name, Value);
                }
            }
            catch (Exception ex)
            {
                // Failures are written to the trace with the time, client name and message instead
                // of reaching OnAttributeChanged.
                System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}",
                    DateTime.Now, Client.FullName, ex.Message));
            }
        }


		#endregion Additional code

		public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));


			// Subscribes only when the argument is a start-script one and its binding exists.
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise(this);


			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();

			// Mirrors the conditions in _KrugScriptLoad, so only the subscriptions made there are
			// removed, after the stop hook has run.
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise(this);

		}

		void _StartUserCode() {
			try {
			} catch (System.Exception xx) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, xx);
			}
		}
		void _StopUserCode() {
			try {
			} catch (System.Exception xx) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, xx);
			}
		}

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender) {
			try {
			   // The sender is not inspected, so a change of any subscribed binding sends one
			   // event.
			   MySendEvent();
	
			} catch (System.Exception xx) {
				// Exceptions are logged as warnings rather than passed back to the notifying
				// binding.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, xx);
			}
		}
   }
}

/*
 * Exposes four script arguments as properties and sends an alarm-service event with a fixed code
 * when a subscribed value changes while both Active and Acked are true. _KrugScriptLoad resolves
 * the bound values by GUID and subscribes this object only to start-script arguments whose binding
 * was resolved; _Stop removes exactly those subscriptions. OnAttributeChanged applies the Active
 * and Acked gate and then calls MySendEvent, which climbs the object tree from the script
 * descriptor and reports the node's full name together with Name and Value.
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

namespace Ixrolio {
   public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
			ScriptDescriptor Client;
			ScriptModule Module;


      BoundValue _Name;
      BoundValue _Value;
      BoundValue _Acked;
      BoundValue _Active;
		public String Name {
			get {
				// With no resolved binding the getter returns the string of a fresh String-typed
				// AttributeValue, and the setter below ignores the write.
				if(_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set {
				if(_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}

		public Single Value {
			get {
				if(_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			}
			set {
				if(_Value != null)
					_Value.SetValue(new AttributeValue(value));
			}
		}

		public Boolean Acked {
			get {
				// With no binding, Acked reads as the Boolean of a fresh Boolean-typed
				// AttributeValue; there is no setter, so it is read-only here.
				if(_Acked == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Acked.GetValue().AsBoolean;
			}
		}

		public Boolean Active {
			get {
				if(_Active == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Active.GetValue().AsBoolean;
			}
			// A write is dropped silently when the binding is missing.
			set {
				if(_Active != null)
					_Active.SetValue(new AttributeValue(value));
			}
		}

		#region Additional code

        private void MySendEvent()
        {
            try
            {
                ScriptDescriptor scriptClient = (ScriptDescriptor)Client;
                // The node is the owner of the descriptor's owner, and the folder is that node's
                // owner; a failed cast lands in the catch below.
                ObjectTreeNode node   = (ObjectTreeNode)scriptClient.Owner.Owner;
                ObjectTreeNode folder = (ObjectTreeNode)node.Owner;

                // Events are sent only when the node's owner is not a folder.
                if (!folder.IsFolder)
                {
                    ITaggedObjectTreeNode owner = (ITaggedObjectTreeNode)folder;
                    string objectName = node.FullName;
                    // The same code is passed on every event from this script.
                    byte alarm_code = 8;


                    // Name and Value are read from their bindings at send time.
                    AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", objectName), alarm_code, Name, Value);
                }
            }
            catch (Exception ex)
            {
                // Failures go to the trace with time, client name and message and are not
                // rethrown.
                System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}",
                    DateTime.Now, Client.FullName, ex.Message));
            }
        }


		#endregion Additional code

		public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));


			// Each binding is subscribed only if its argument is a start-script one and the
			// binding exists.
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Advise(this);


			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();

			// Uses the same tests as the load, so every subscription made there is removed here.
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Unadvise(this);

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
			   
            // Both flags are read fresh from their bindings on each notification; if either is
            // false, for example Active true with Acked false, nothing is sent.
            if (Active && Acked)
            {
                MySendEvent();
            }
	
			} catch (System.Exception xx) {
				// Exceptions are logged as warnings and not passed back to the binding.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, xx);
			}
		}
   }
}

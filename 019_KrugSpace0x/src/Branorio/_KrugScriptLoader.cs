/*
 * Exposes two script arguments as properties and sends an alarm-service event when a subscribed
 * one changes. _KrugScriptLoad resolves the bound values by GUID, subscribes this object to those
 * whose argument is a start-script one, and then builds an object-model browser for the client in
 * _StartUserCode. Each change notification goes through OnAttributeChanged to MySendEvent, which
 * reads the browser's node to decide whether to send. _Stop removes the subscriptions under the
 * same conditions used at load.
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

namespace Branorio {
   public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
			ScriptDescriptor Client;
			ScriptModule Module;


      BoundValue _Value_UserName;
      BoundValue _Description;
		public String Value_UserName {
			get {
				// When no binding was resolved, this returns the string of a freshly built
				// String-typed AttributeValue instead of throwing, and the setter below ignores
				// writes in that case.
				if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
			set {
				if(_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}

		public String Description {
			get {
				if(_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
		}

		#region Additional code
        /// <summary>
        /// Assigned in _StartUserCode and stays null if creation fails there.
        /// </summary>
        private ObjectModelBrowser browser;


        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;

                // An event is sent only when the node's parent is not a folder.
                if (!node.Parent.IsFolder)
                {
                    string objectName = node.FullName;

                    // Value_UserName is read from its binding when the message is built, so the
                    // text carries the value current at send time.
                    AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500,
                        String.Format("{0}. Изменено описание параметра.", Value_UserName));
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including a null browser, is written to the trace with the
                // time, the client's full name and the message, and is not passed on.
                System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}",
                    DateTime.Now, Client.FullName, ex.Message));
            }
        }

		#endregion Additional code

		public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));


			// Subscribes only when the argument is a start-script one and its binding exists;
			// _Stop checks the same pair, so each Advise is matched by one Unadvise.
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Advise(this);


			_StartUserCode();
		}
		public void _Stop() {
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Unadvise(this);

		}

		void _StartUserCode() {
			try {
			   // A failure is logged as a warning and leaves browser null.
			   browser = ObjectModelBrowser.CreateOnClient((Object)Client);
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
			   // Every notification leads to one send attempt, whichever binding raised it.
			   MySendEvent();
	
			} catch (System.Exception xx) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, xx);
			}
		}
   }
}

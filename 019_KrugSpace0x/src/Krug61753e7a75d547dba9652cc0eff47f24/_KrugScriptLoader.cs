/*
 * Notifies the alarm service whenever a subscribed bound value changes. It sends the current user
 * name followed by a Russian note that the lower warning limit was changed. The host calls
 * _KrugScriptLoad before anything else: it keeps the module and client, fetches the user-name and
 * Low bound values by argument Guid, and advises this object on those flagged IsStartScript. Only
 * then does it build the browser used by MySendEvent. OnAttributeChanged passes every notification
 * on to MySendEvent, and _Stop unadvises using the same checks.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Resources;
using System.Reflection;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Converters;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ScriptManaging.SpecificClientContext;

namespace Krug61753e7a75d547dba9652cc0eff47f24
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _Value_UserName;
		private BoundValue _Low;
		/// <summary>
		/// Null until _StartUserCode creates it, and null for good if that creation throws; in that
		/// case MySendEvent throws on browser.Node and only writes a trace line.
		/// </summary>
		private ObjectModelBrowser browser = null;


		public String Value_UserName
		{
			get
			{
				// For an unbound argument the getter returns the AsString of a new String-typed
				// AttributeValue, and the setter ignores the write.
				if(_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if(_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}

		public Single Low
		{
			get
			{
				if(_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
		}


        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                if (!node.Parent.IsFolder)
                {
                    // An event goes out only for nodes whose parent is not a folder; the full node
                    // name is its id, and 3 and 500 are fixed on every call.
                    string id = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(
                        Client,
                        id,
                        3,
                        500,
                        string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));

                }

                

            }
            catch (Exception exc)
            {
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }





		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

            this._Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
            this._Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));

            // Advise is called only for bound arguments flagged IsStartScript; _Stop tests the
            // same two things before Unadvise, so the calls pair up.
            if(Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript)
                if(this._Value_UserName != null)
                        this._Value_UserName.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript)
                if(this._Low != null)
                        this._Low.Advise(this);

			// Because this comes after the subscriptions, a change arriving before the browser
			// exists hits a null browser in MySendEvent and is merely traced.
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

            if(Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript)
                if(this._Value_UserName != null)
                        this._Value_UserName.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript)
                if(this._Low != null)
                        this._Low.Unadvise(this);


		}

		private void _StartUserCode()
		{
                        try{
                            browser = ObjectModelBrowser.CreateOnClient(Client);
               

            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }

		}

		private void _StopUserCode()
		{
                        try{
               

            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }

		}

        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                // The sender is not checked, so a user-name change produces the same lower-limit
                // message as a change of Low.
                MySendEvent();

            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
    }
}

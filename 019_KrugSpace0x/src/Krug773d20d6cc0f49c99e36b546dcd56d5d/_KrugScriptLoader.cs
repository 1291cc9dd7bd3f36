/*
 * Reports to the alarm service each change of a subscribed bound value. The event text is the user
 * name plus a Russian note that the upper warning limit was changed. _KrugScriptLoad has to come
 * first: it records the module and client, looks up the user-name and Hi bound values by argument
 * Guid, and subscribes to those flagged IsStartScript. As its last step it creates the browser
 * whose node MySendEvent reads. OnAttributeChanged hands every notification to MySendEvent, and
 * _Stop removes the subscriptions with the same conditions.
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

namespace Krug773d20d6cc0f49c99e36b546dcd56d5d
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _Value_UserName;
		private BoundValue _Hi;
		/// <summary>
		/// Remains null until _StartUserCode runs, and permanently if creation throws; MySendEvent
		/// then throws on browser.Node and the exception ends up only as a trace line.
		/// </summary>
		private ObjectModelBrowser browser = null;


		public String Value_UserName
		{
			get
			{
				// When the argument is not bound, reading falls back to the AsString of a new
				// String-typed AttributeValue, and a write is quietly discarded.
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

		public Single Hi
		{
			get
			{
				if(_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
		}


        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // Nodes whose parent is a folder produce no event; otherwise the node's full name
                // becomes the event id, with 3 and 500 passed unchanged on every call.
                if (!node.Parent.IsFolder)
                {
                    string id = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(
                        Client,
                        id,
                        3,
                        500,
                        string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));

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
            this._Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));

            // Only arguments flagged IsStartScript that are also bound are advised; _Stop makes
            // the identical checks so each subscription is later removed.
            if(Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript)
                if(this._Value_UserName != null)
                        this._Value_UserName.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript)
                if(this._Hi != null)
                        this._Hi.Advise(this);

			// Created after subscribing, so a change that comes in before this line finishes meets
			// a null browser in MySendEvent and is just traced.
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

            if(Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript)
                if(this._Value_UserName != null)
                        this._Value_UserName.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript)
                if(this._Hi != null)
                        this._Hi.Unadvise(this);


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
                // The sender is not examined, so a change of the user name sends the same
                // upper-limit message as a change of Hi.
                MySendEvent();

            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
    }
}

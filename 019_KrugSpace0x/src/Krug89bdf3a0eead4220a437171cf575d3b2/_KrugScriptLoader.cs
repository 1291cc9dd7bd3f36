/*
 * Sends an alarm-service event when a subscribed bound value changes. The event carries the user
 * name and a Russian note that the parameter description was changed. _KrugScriptLoad must be
 * called first: it saves the module and client, resolves the user-name and Description bound
 * values by their argument Guids, and advises this object on those flagged IsStartScript. After
 * that it creates the browser MySendEvent relies on. OnAttributeChanged routes each notification
 * to MySendEvent, and _Stop unadvises under identical checks.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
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

namespace Krug89bdf3a0eead4220a437171cf575d3b2
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _Value_UserName;
		private BoundValue _Description;
		/// <summary>
		/// Null until _StartUserCode creates it, and left null if creation throws; every later
		/// MySendEvent then throws on browser.Node and only traces the message.
		/// </summary>
		private ObjectModelBrowser browser = null;


		public String Value_UserName
		{
			get
			{
				// An unbound user-name argument reads as the AsString of a fresh String-typed
				// AttributeValue, and writes to it are ignored.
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

		/// <summary>
		/// Read-only here; its changes reach this script only through the subscription made in
		/// _KrugScriptLoad.
		/// </summary>
		public String Description
		{
			get
			{
				if(_Description == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
		}


        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // An event is sent only when the node's parent is not a folder; the node's full
                // name is its id, and 3 and 500 never vary.
                if (!node.Parent.IsFolder)
                {
                    string id = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(
                        Client,
                        id,
                        3,
                        500,
                        string.Format("{0}. Изменено описание параметра.", Value_UserName));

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

            this._Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
            this._Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

            // The user name is bound through the 91f80792 argument Guid; subscription requires
            // both the IsStartScript flag and a bound value, and _Stop checks the same pair.
            if(Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
                if(this._Value_UserName != null)
                        this._Value_UserName.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
                if(this._Description != null)
                        this._Description.Advise(this);

			// Runs after the subscriptions, so a change arriving before the browser exists meets a
			// null browser in MySendEvent and is only traced.
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

            if(Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
                if(this._Value_UserName != null)
                        this._Value_UserName.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
                if(this._Description != null)
                        this._Description.Unadvise(this);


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
                // The sender is not looked at, so a user-name change sends the same
                // description-changed text as a Description change.
                MySendEvent();

            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
    }
}

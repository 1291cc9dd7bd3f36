/*
 * Sends an alarm-service event whenever a subscribed bound value changes. The event text is the
 * user name followed by a Russian note that the lower pre-alarm limit was changed. _KrugScriptLoad
 * must run first: it stores the module and client, resolves the user-name and LowLow bound values
 * by argument Guid, and subscribes to those flagged IsStartScript. It then creates the browser
 * that MySendEvent takes its node from. OnAttributeChanged forwards each notification to
 * MySendEvent, and _Stop unsubscribes under the same conditions.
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

namespace Krug258bff2e37da4114968d60ce65581d33
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _Value_UserName;
		private BoundValue _LowLow;
		/// <summary>
		/// Stays null until _StartUserCode creates it, and stays null if that creation throws;
		/// MySendEvent then throws on browser.Node, and the failure is only written to the trace.
		/// </summary>
		private ObjectModelBrowser browser = null;


		public String Value_UserName
		{
			get
			{
				// For an unbound argument the getter returns the AsString of a freshly built
				// String-typed AttributeValue instead of throwing, and the setter silently drops
				// the write.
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

		public Single LowLow
		{
			get
			{
				if(_LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
		}


        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // An event is produced only when the node's parent is not a folder; a null Parent
                // throws into the catch below.
                if (!node.Parent.IsFolder)
                {
                    string id = node.FullName;
                    // The node's full name serves as the event id; 3 and 500 are the same on every
                    // call, and only the user name in the text varies.
                    AlarmServiceHelper.SendSimpleEvent(
                        Client,
                        id,
                        3,
                        500,
                        string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));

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
            this._LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));

            // Subscribes only when the argument is flagged IsStartScript and is bound; _Stop
            // repeats both checks so each Advise gets its matching Unadvise.
            if(Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript)
                if(this._Value_UserName != null)
                        this._Value_UserName.Advise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
                if(this._LowLow != null)
                        this._LowLow.Advise(this);

			// This runs after the subscriptions, so a change that arrives before the browser
			// exists reaches MySendEvent with a null browser and is only traced.
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

            if(Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript)
                if(this._Value_UserName != null)
                        this._Value_UserName.Unadvise(this);
            if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
                if(this._LowLow != null)
                        this._LowLow.Unadvise(this);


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
                // The sender is ignored, so a change of the user name sends the same limit-changed
                // text as a change of LowLow.
                MySendEvent();

            }
            catch (Exception exc)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
    }
}

/*
 * Watches a user name and the Low limit, and posts a simple alarm-service event when a subscribed
 * one changes. The load stores the module and client, fetches both bindings by GUID, subscribes
 * those flagged IsStartScript, and then creates the browser in the start user code. Notifications
 * land in OnAttributeChanged, which calls MySendEvent. _Stop runs the empty stop code and then
 * unsubscribes under the same tests as the load.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Executing;
using Krug.Tools.Logging;
using Krug.Tools.Binding;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ParameterTypes;
using Krug.ObjectModel.DataExchange;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Telmedor
{
	public sealed class _KrugScriptLoader:
		MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		BoundValue _Value_UserName;
		BoundValue _Low;

        /// <summary>
        /// Set only in _StartUserCode and read only by MySendEvent.
        /// </summary>
        ObjectModelBrowser browser;

		 public string Value_UserName
		 {
			 get
			 {
				if (_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Value_UserName.GetValue().AsString;
			 }
			 set
			 {
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			 }
		 }
		 /// <summary>
		 /// Low has only a getter, and nothing in this class reads it; its binding matters here
		 /// only as a change source.
		 /// </summary>
		 public float Low
		 {
			 get
			 {
				if (_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Low.GetValue().AsSingle;
			 }
		 }
        /// <summary>
        /// Any exception, including one from an unset browser or node parent, is written to Trace
        /// with the current time, the client's full name and the message, and goes no further.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                var node = browser.Node;
                // The event is sent only when the node's parent is not a folder; otherwise the
                // change is dropped without notice.
                if (node.Parent.IsFolder == false )
                    //    Отправка простого события
                {

                    string FullName = node.FullName;
                    // The full node name marks the source, 3 and 500 are passed as given, and the
                    // fixed Russian message about the lower warning limit starts with
                    // Value_UserName.
                    AlarmServiceHelper.SendSimpleEvent(
                        Client, 
                        FullName, 
                        3, 
                        500, 
                        string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
                }

            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(
                    string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// The user name argument has the same GUID here as in the Lorberia and Zaldevio
			// scripts.
			_Value_UserName =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
			_Low =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			

			// Subscribes only when the argument is flagged IsStartScript and the binding is
			// non-null.
			if(
				Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript
				&& _Value_UserName != null)
				_Value_UserName.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript
				&& _Low != null)
				_Low.Advise(this);

			_StartUserCode();
		}

		public void _Stop()
		{
			// Stop code runs before unsubscribing, while notifications can still arrive.
			_StopUserCode();

			if(
				Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript
				&& _Value_UserName != null)
				_Value_UserName.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript
				&& _Low != null)
				_Low.Unadvise(this);

		}

		/// <summary>
		/// Creates the browser that MySendEvent takes the object's node from.
		/// </summary>
		void _StartUserCode()
		{
			// A failure here is logged as a warning and leaves browser null, so every later
			// MySendEvent ends in its catch.
			try
			{
				//<UserCode:_StartUserCode guid="d45f04a0-8a2b-4918-9305-539d9cb6532d">
				browser = ObjectModelBrowser.CreateOnClient(Client);
				//</UserCode:_StartUserCode guid="d45f04a0-8a2b-4918-9305-539d9cb6532d">
			}
			catch(Exception e)
			{
				//<UserCode:_StartError guid="d45f04a0-8a2b-4918-9305-539d9cb6532d">
				//</UserCode:_StartError guid="d45f04a0-8a2b-4918-9305-539d9cb6532d">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
				//<UserCode:_StopUserCode guid="78834585-3e56-4146-b996-31ad68a171c1">
				//</UserCode:_StopUserCode guid="78834585-3e56-4146-b996-31ad68a171c1">
			}
			catch(Exception e)
			{
				//<UserCode:_StopError guid="78834585-3e56-4146-b996-31ad68a171c1">
				//</UserCode:_StopError guid="78834585-3e56-4146-b996-31ad68a171c1">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		//Обработчики событий
		public void OnAttributeChanged(BoundValue sender)
		{
			// A change of either the user name or Low sends the same event.
			try
			{
				
				//Игнорировать обработку события (true - да, false - нет)
				//<EventParam name="ignore_user_code">false</EventParam>
				//<UserCode:OnAttributeChanged guid="7c6b76ac-4e47-48b2-96b2-c55bc625c819">
                MySendEvent();
				//</UserCode:OnAttributeChanged guid="7c6b76ac-4e47-48b2-96b2-c55bc625c819">
				
			}
			catch(Exception e)
			{
				//<UserCode:_Error guid="7c6b76ac-4e47-48b2-96b2-c55bc625c819">
				//</UserCode:_Error guid="7c6b76ac-4e47-48b2-96b2-c55bc625c819">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

/*
 * Watches a user name and the Hi limit, and posts a simple alarm-service event when a subscribed
 * one changes. The load stores the module and client, fetches both bindings by GUID, subscribes
 * those flagged IsStartScript, and then creates the browser in the start user code. Notifications
 * arrive at OnAttributeChanged, which calls MySendEvent. _Stop runs the empty stop code and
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

namespace Lorberia
{
	public sealed class _KrugScriptLoader:
		MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		BoundValue _Value_UserName;
		BoundValue _Hi;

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
		 /// Hi has only a getter, and nothing in this class reads it; its binding matters here only
		 /// as a change source.
		 /// </summary>
		 public float Hi
		 {
			 get
			 {
				if (_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Hi.GetValue().AsSingle;
			 }
		 }
        /// <summary>
        /// Any exception, including one from an unset browser or node parent, goes to Trace with
        /// the current time, the client's full name and the message, and is swallowed here.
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
                    // fixed Russian message about the upper warning limit starts with
                    // Value_UserName.
                    AlarmServiceHelper.SendSimpleEvent(
                        Client, 
                        FullName, 
                        3, 
                        500, 
                        string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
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
			// The user name argument has the same GUID here as in the Telmedor and Zaldevio
			// scripts.
			_Value_UserName =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
			_Hi =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
			

			// Subscribes only when the argument is flagged IsStartScript and the binding is
			// non-null.
			if(
				Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript
				&& _Value_UserName != null)
				_Value_UserName.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript
				&& _Hi != null)
				_Hi.Advise(this);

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
				Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript
				&& _Hi != null)
				_Hi.Unadvise(this);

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
				//<UserCode:_StartUserCode guid="adbc690a-883d-4792-8f1b-6e6406499af0">
				browser = ObjectModelBrowser.CreateOnClient(Client);
				//</UserCode:_StartUserCode guid="adbc690a-883d-4792-8f1b-6e6406499af0">
			}
			catch(Exception e)
			{
				//<UserCode:_StartError guid="adbc690a-883d-4792-8f1b-6e6406499af0">
				//</UserCode:_StartError guid="adbc690a-883d-4792-8f1b-6e6406499af0">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
				//<UserCode:_StopUserCode guid="b25c7962-4fd0-42cb-9082-14d897a6f7be">
				//</UserCode:_StopUserCode guid="b25c7962-4fd0-42cb-9082-14d897a6f7be">
			}
			catch(Exception e)
			{
				//<UserCode:_StopError guid="b25c7962-4fd0-42cb-9082-14d897a6f7be">
				//</UserCode:_StopError guid="b25c7962-4fd0-42cb-9082-14d897a6f7be">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		//Обработчики событий
		public void OnAttributeChanged(BoundValue sender)
		{
			// A change of either the user name or Hi sends the same event.
			try
			{
				
				//Игнорировать обработку события (true - да, false - нет)
				//<EventParam name="ignore_user_code">false</EventParam>
				//<UserCode:OnAttributeChanged guid="b059788d-8182-422c-9ffa-3313686c657a">
                MySendEvent();
				//</UserCode:OnAttributeChanged guid="b059788d-8182-422c-9ffa-3313686c657a">
				
			}
			catch(Exception e)
			{
				//<UserCode:_Error guid="b059788d-8182-422c-9ffa-3313686c657a">
				//</UserCode:_Error guid="b059788d-8182-422c-9ffa-3313686c657a">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

/*
 * Watches two bound arguments, a user name and a description, and posts a simple event to the
 * alarm service when a subscribed one changes. The load stores the module and client, fetches both
 * bindings by GUID, and subscribes those whose argument is flagged IsStartScript. The start user
 * code then creates the ObjectModelBrowser that MySendEvent takes its node from. Each notification
 * reaches OnAttributeChanged, which calls MySendEvent. _Stop runs the empty stop code and then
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

namespace Jalrerex
{
	public sealed class _KrugScriptLoader:
		MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		BoundValue _Value_UserName;
		BoundValue _Description;

        /// <summary>
        /// Assigned in _StartUserCode and read only by MySendEvent; it stays null if creation
        /// fails.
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
		 /// Description has only a getter, and nothing in this class reads it; its binding matters
		 /// here only as a change source.
		 /// </summary>
		 public string Description
		 {
			 get
			 {
				if (_Description == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Description.GetValue().AsString;
			 }
		 }
        /// <summary>
        /// Sends one simple event for the node the browser points at. Any exception, including one
        /// from an unset browser or node parent, is written to Trace with the current time, the
        /// client's full name and the message, then swallowed, so OnAttributeChanged's own catch
        /// never sees it.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                var node = browser.Node;
                // The event is sent only when the node's parent is not a folder; otherwise the
                // change passes silently.
                if (node.Parent.IsFolder == false )
                    //    Отправка простого события
                {

                    string FullName = node.FullName;
                    // The full node name identifies the source, 3 and 500 are passed as given, and
                    // the fixed Russian message about the description change starts with
                    // Value_UserName.
                    AlarmServiceHelper.SendSimpleEvent(
                        Client, 
                        FullName, 
                        3, 
                        500, 
                        string.Format("{0}. Изменено описание параметра.", Value_UserName));
                }

            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(
                    string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }

		/// <summary>
		/// Fetches both bindings, subscribes the flagged ones, then creates the browser in the
		/// start user code.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value_UserName =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
			

			// Subscribes only when the argument is flagged IsStartScript and the binding exists;
			// GetArgument is called either way.
			if(
				Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript
				&& _Value_UserName != null)
				_Value_UserName.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript
				&& _Description != null)
				_Description.Advise(this);

			_StartUserCode();
		}

		public void _Stop()
		{
			// Stop code runs before unsubscribing; the browser field is left as it is.
			_StopUserCode();

			if(
				Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript
				&& _Value_UserName != null)
				_Value_UserName.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript
				&& _Description != null)
				_Description.Unadvise(this);

		}

		void _StartUserCode()
		{
			// If CreateOnClient throws, a warning is logged and browser stays null, so later
			// MySendEvent calls end in their catch.
			try
			{
				//<UserCode:_StartUserCode guid="d919337c-738d-4d18-89e1-0c080381ffdc">
				browser = ObjectModelBrowser.CreateOnClient(Client);
				//</UserCode:_StartUserCode guid="d919337c-738d-4d18-89e1-0c080381ffdc">
			}
			catch(Exception e)
			{
				//<UserCode:_StartError guid="d919337c-738d-4d18-89e1-0c080381ffdc">
				//</UserCode:_StartError guid="d919337c-738d-4d18-89e1-0c080381ffdc">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
				//<UserCode:_StopUserCode guid="7b75026f-8237-4461-b5b1-624e613ffab8">
				//</UserCode:_StopUserCode guid="7b75026f-8237-4461-b5b1-624e613ffab8">
			}
			catch(Exception e)
			{
				//<UserCode:_StopError guid="7b75026f-8237-4461-b5b1-624e613ffab8">
				//</UserCode:_StopError guid="7b75026f-8237-4461-b5b1-624e613ffab8">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		//Обработчики событий
		public void OnAttributeChanged(BoundValue sender)
		{
			// A change of either subscribed value, user name or description, sends the same event.
			try
			{
				
				//Игнорировать обработку события (true - да, false - нет)
				//<EventParam name="ignore_user_code">false</EventParam>
				//<UserCode:OnAttributeChanged guid="9f871786-f41b-4ae7-8dcb-2d8443b032b2">
                MySendEvent();
				//</UserCode:OnAttributeChanged guid="9f871786-f41b-4ae7-8dcb-2d8443b032b2">
				
			}
			catch(Exception e)
			{
				//<UserCode:_Error guid="9f871786-f41b-4ae7-8dcb-2d8443b032b2">
				//</UserCode:_Error guid="9f871786-f41b-4ae7-8dcb-2d8443b032b2">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

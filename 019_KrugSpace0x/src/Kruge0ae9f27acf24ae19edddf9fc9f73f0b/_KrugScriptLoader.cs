/*
 * Reports an alarm-service event naming the node whenever an advised argument changes; the
 * arguments are a float upper alarm limit and a user-name string. _KrugScriptLoad looks up both
 * bound values by GUID, subscribes this object and then creates the object-model browser.
 * OnAttributeChanged calls MySendEvent, which reads the browser's node and formats the message
 * from Value_UserName. _Stop cancels the subscriptions with the same tests.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Trees;

namespace Kruge0ae9f27acf24ae19edddf9fc9f73f0b
{
/// <summary>
/// A MarshalByRefObject, so a host in another application domain holds a reference to it rather
/// than a copy.
/// </summary>
public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
		ScriptDescriptor Client;
		ScriptModule Module;
		/// <summary>
		/// Null when no bound value matches the GUID; HiHi then reads a default and ignores writes.
		/// </summary>
		BoundValue _HiHi;
		
		public float HiHi
		{
			get
			{
				// The fallback is the single of a new Float-typed AttributeValue.
				if (null == _HiHi) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else return _HiHi.GetValue().AsSingle;
			}
			set
			{
				// The value is written only while bound.
				if (null != _HiHi) _HiHi.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _Value_UserName;
		
		public string Value_UserName
		{
			get
			{
				if (null == _Value_UserName) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else return _Value_UserName.GetValue().AsString;
			}
		}
		/// <summary>
		/// Created in _StartUserCode; left null if that call throws.
		/// </summary>
		private ObjectModelBrowser browser;
	private  void MySendEvent()
	{
		try
		{
			ObjectTreeNode node = browser.Node;
			// Nothing is sent when the node's parent is a folder.
			if(!node.Parent.IsFolder)
			{
				string name = node.FullName;
				// The text is the user name plus a Russian phrase saying the upper pre-alarm limit
				// changed; 3 and 500 are passed through as given.
				AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.",Value_UserName));			
			}
		}
		catch(Exception e)
		{
                	// Every exception, including a null browser, is traced with a timestamp and
                	// the client name and goes no further.
                	System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}",DateTime.Now, Client.FullName, e.Message));
		}
	}		
		
		/// <summary>
		/// Client must be cast before any callback can run. Advising precedes browser creation, so
		/// a change in between is traced, not sent.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
			// Subscribes only for IsStartScript arguments with a bound value.
			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && null != _HiHi) _HiHi.Advise(this);
if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && null != _Value_UserName) _Value_UserName.Advise(this);
			_StartUserCode();
		}

		/// <summary>
		/// The stop section runs first; then each Advise from load is reversed under the same
		/// checks.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && null != _HiHi) _HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && null != _Value_UserName) _Value_UserName.Unadvise(this);
		}

		#region Функция _StartUserCode
		private void _StartUserCode()
		{
			// Начало кода
			try
			{
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch(Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}			
			// Конец кода пользователя
		}
		#endregion
		#region Функция _StopUserCode
		private void _StopUserCode()
		{
			// Начало кода
			try
			{
			}
			catch(Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}			

			// Конец кода пользователя
		}
		#endregion
        /// <summary>
        /// sender is unused, so either value changing sends the same event.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
			try
			{
				MySendEvent();
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
        }
}
}

/*
 * Sends an alarm-service event when a subscribed script argument changes. Loading binds HiHi and
 * Value_UserName through the module's argument engine. It then registers this object as callback
 * for each argument flagged IsStartScript and creates an object-model browser for the client. Each
 * notification runs OnAttributeChanged and then MySendEvent, which builds one simple event from
 * the browser's node and Value_UserName. _Stop runs the empty user stop code and unregisters the
 * callbacks.
 */
using System;
using System.Security;
using System.Security.Permissions;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel;


namespace Rennoto
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region properties

		public float HiHi
		{
			// When HiHi has no bound value, the getter returns AsSingle of a fresh Single-typed
			// AttributeValue and writes are dropped.
			get	{return _HiHi == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _HiHi.GetValue().AsSingle;}
			set	{ if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); }
		}
		public string Value_UserName
		{
			// Read-only. An unbound argument yields AsString of a fresh String-typed
			// AttributeValue.
			get {return _Value_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;}
		}

		#endregion properties

		#region properties ScriptLoader

		private ScriptDescriptor	Client;
		private ScriptModule		Module;
		private BoundValue	_HiHi;
		private BoundValue	_Value_UserName;

		#endregion

		#region events

		#endregion events

		#region methods

		#region user methods

		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
				// The event is skipped when the node's parent is a folder.
				if(!node.Parent.IsFolder)
				{
					string value1 = node.FullName;
					// The node's full name becomes the event source, and Value_UserName, read at
					// send time, starts the message.
					AlarmServiceHelper.SendSimpleEvent	(	Client,
															value1,
															NISStates.Vis3States.S3,
															500,
															string.Format("{0}. Изменена верхняя предаварийная граница.",Value_UserName)
														);
				}
			}
			catch (Exception ex)
			{
				// This catch traces the error with the time and client name instead of rethrowing.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
			}
		}
		#endregion user methods

		#region service methods

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor) module.Client;
			// The bound values are looked up first, since the Advise checks below rely on them.
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));

			// Only start-script arguments that are bound are subscribed.
			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			
			_StartUserCode();
		}
		public void _Stop()
		{
			// User stop code runs before the same checks remove the callbacks.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
		}

		#region UserStart
		
		private ObjectModelBrowser browser;

		private void _StartUserCode()
		{
			try
			{
				// If creation throws, the warning is logged and browser stays unset, so later
				// events fail inside MySendEvent's try.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}

		#endregion UserStart

		#endregion service methods

		#region interfaces implementation

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				// Called once for each change of any subscribed argument.
				MySendEvent();
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		#endregion interfaces implementation

		#endregion methods
	}
}

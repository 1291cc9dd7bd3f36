/*
 * Raises an alarm-service event whenever a subscribed script argument changes. _KrugScriptLoad
 * looks up the bound values for Low and Value_UserName through the module's argument engine. It
 * makes this object the change callback of each argument flagged IsStartScript, then creates an
 * object-model browser on the client. Each later change calls OnAttributeChanged, which runs
 * MySendEvent to send one simple event for the browser's node, with Value_UserName in the message.
 * _Stop removes the callbacks by repeating the checks used when loading.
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


namespace Draralio
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region properties

		/// <summary>
		/// With no bound value, the getter returns AsSingle of a fresh Single-typed AttributeValue
		/// and the setter does nothing.
		/// </summary>
		public float Low
		{
			get	{return _Low == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Low.GetValue().AsSingle;}
			set	{ if (_Low != null) _Low.SetValue(new AttributeValue(value)); }
		}
		public string Value_UserName
		{
			// Read-only here; it falls back to a fresh String-typed AttributeValue when the
			// argument has no bound value.
			get {return _Value_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;}
		}

		#endregion properties

		#region properties ScriptLoader

		private ScriptDescriptor	Client;
		private ScriptModule		Module;
		private BoundValue	_Low;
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
				// Events go out only for nodes whose parent is not a folder; otherwise the change
				// passes without an event.
				if(!node.Parent.IsFolder)
				{
					string value1 = node.FullName;
					// The node's full name is the event source, and the state and 500 are passed
					// as they stand.
					AlarmServiceHelper.SendSimpleEvent	(	Client,
															value1,
															NISStates.Vis3States.S3,
															500,
															string.Format("{0}. Изменена нижняя предупредительная граница.",Value_UserName)
														);
				}
			}
			catch (Exception ex)
			{
				// Errors are traced here with the time and client name, so they do not reach the
				// catch in OnAttributeChanged.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
			}
		}
		#endregion user methods

		#region service methods

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor) module.Client;
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));

			// An argument gets this object as its callback only when it is flagged IsStartScript
			// and has a bound value.
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			
			_StartUserCode();
		}
		public void _Stop()
		{
			// User stop code runs first, then the callbacks are removed.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
		}

		#region UserStart
		
		private ObjectModelBrowser browser;

		private void _StartUserCode()
		{
			try
			{
				// If this throws, browser stays null, and each later MySendEvent then ends in its
				// own catch and trace line.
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

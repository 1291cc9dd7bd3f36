/*
 * Reports changes of watched script arguments to the alarm service. On load, bound values for Hi
 * and Value_UserName come from the module's argument engine, and this object subscribes to each
 * argument flagged IsStartScript. An object-model browser is then created for the client. On every
 * change, OnAttributeChanged calls MySendEvent, which sends one simple event for the browser's
 * node with a message prefixed by Value_UserName. _Stop detaches the callbacks after running the
 * empty user stop code.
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
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel;


namespace Ixdato
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region properties

		public float Hi
		{
			// Falls back to AsSingle of a fresh Single-typed AttributeValue when Hi has no bound
			// value. There is no setter.
			get	{return _Hi == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Hi.GetValue().AsSingle;}
		}
		public string Value_UserName
		{
			get {return _Value_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;}
			// Silently ignored if Value_UserName has no bound value.
			set	{ if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); }
		}

		#endregion properties

		#region properties ScriptLoader

		private ScriptDescriptor	Client;
		private ScriptModule		Module;
		private BoundValue	_Hi;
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
				// Only a node whose parent is not a folder causes an event to be sent.
				if(!node.Parent.IsFolder)
				{
					string value1 = node.FullName;
					// The event source is the node's full name, and the state and 500 are passed
					// as given.
					AlarmServiceHelper.SendSimpleEvent	(	Client,
															value1,
															NISStates.Vis3States.S3,
															500,
															string.Format("{0}. Изменена верхняя предупредительная граница.",Value_UserName)
														);
				}
			}
			catch (Exception ex)
			{
				// Exceptions stop here, written to the trace output with the time and client name.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
			}
		}
		#endregion user methods

		#region service methods

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor) module.Client;
			// The bound values must exist before the subscription checks below use them.
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));

			// Subscribes only when the argument is a start-script argument and is bound.
			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Uses the same conditions as in _KrugScriptLoad, so the callbacks added there are the
			// ones removed.
			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
		}

		#region UserStart
		
		private ObjectModelBrowser browser;

		private void _StartUserCode()
		{
			try
			{
				// The browser's Node is what MySendEvent reports on; if creation throws, browser
				// stays null.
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
				// Every subscribed argument leads here, whichever sender changed.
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

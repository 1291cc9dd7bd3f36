/*
 * Sends an alarm-service event each time a watched script argument changes. _KrugScriptLoad
 * fetches the bound values for LowLow and Value_UserName, subscribes this object to every argument
 * flagged IsStartScript, and then builds an object-model browser for the client. The bound value
 * calls OnAttributeChanged on each change, and that forwards to MySendEvent, which reads the
 * browser's node and current user name to build the event. _Stop unsubscribes under the same
 * conditions that loading used.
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


namespace Garreto
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region properties

		public float LowLow
		{
			// Read-only. When the argument has no bound value, it returns AsSingle of a fresh
			// Single-typed AttributeValue.
			get	{return _LowLow == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _LowLow.GetValue().AsSingle;}
		}
		public string Value_UserName
		{
			get {return _Value_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;}
			// The write reaches the bound value only when one exists; otherwise the assignment is
			// dropped.
			set	{ if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); }
		}

		#endregion properties

		#region properties ScriptLoader

		private ScriptDescriptor	Client;
		private ScriptModule		Module;
		private BoundValue	_LowLow;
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
				// A node directly under a folder produces no event.
				if(!node.Parent.IsFolder)
				{
					string value1 = node.FullName;
					// Value_UserName is read at send time, so the message carries the name current
					// when the change arrives.
					AlarmServiceHelper.SendSimpleEvent	(	Client,
															value1,
															NISStates.Vis3States.S3,
															500,
															string.Format("{0}. Изменена нижняя предаварийная граница.",Value_UserName)
														);
				}
			}
			catch (Exception ex)
			{
				// The trace line names the client, so this catch needs Client, which is set in
				// _KrugScriptLoad.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
			}
		}
		#endregion user methods

		#region service methods

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor) module.Client;
			// Both bound values are fetched before the Advise checks, and those checks skip any
			// argument that has none.
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));

			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			
			_StartUserCode();
		}
		public void _Stop()
		{
			// Stop mirrors load in reverse: user code first, then the callbacks are removed.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
		}

		#region UserStart
		
		private ObjectModelBrowser browser;

		private void _StartUserCode()
		{
			try
			{
				// A failure here is only logged as a warning, and browser keeps its previous
				// value.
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

		/// <summary>
		/// Any exception that escapes MySendEvent is logged as a warning rather than thrown back to
		/// the caller.
		/// </summary>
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

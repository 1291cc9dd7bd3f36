/*
 * Sends a simple alarm-service event for the script's object-tree node whenever a tracked bound
 * attribute changes. _KrugScriptLoad binds LowLow and Value_UserName by GUID and subscribes to
 * those whose argument is IsStartScript. It then calls _StartUserCode, which builds the
 * ObjectModelBrowser read by MySendEvent. OnAttributeChanged forwards every change to MySendEvent
 * regardless of the sender, and _Stop removes exactly the subscriptions the load made.
 */
using System;
using System.Windows.Forms;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ViewObjects;


using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Valletec
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{ 
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _LowLow;

		public float LowLow
		{
			// When unbound, this returns the Single view of a fresh Single-typed AttributeValue
			// instead of failing.
			get { if (this._LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return this._LowLow.GetValue().AsSingle; }
		} 

		public String Value_UserName
		{
			get { if (this._Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return this._Value_UserName.GetValue().AsString; }
			// The write has no effect while the attribute is unbound; otherwise the string is set
			// on the binding as a new AttributeValue.
			set { if (this._Value_UserName != null)  this._Value_UserName.SetValue(new AttributeValue(value)); }
		} 
		private BoundValue _Value_UserName;

		private ObjectModelBrowser browser;

		private void MySendEvent()
		{
			// A null browser, a missing parent or a failed send lands here and is written to Trace
			// with the time, the client's full name and the message.
			try
			{
				ObjectTreeNode node = browser.Node;
				// Only nodes whose parent is not a folder produce an event.
				if (!node.Parent.IsFolder)
				{
					string name = node.FullName;
					// The message is built at send time from the current Value_UserName and a
					// fixed sentence.
					AlarmServiceHelper.SendSimpleEvent(this.Client,name,3,500,String.Format("{0}. Изменена нижняя предаварийная граница.",this.Value_UserName));	}
			}
			catch (Exception ex) {
				// Handle exception.
				System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
				}
		}

		 
	public void _KrugScriptLoad(ScriptModule module)
	{
		this.Module = module;
		this.Client = (ScriptDescriptor)module.Client;
		// Initialize members referring to bound attributes.
		this._LowLow = ((ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
		this._Value_UserName = ((ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
		// Kick off change tracking.
		if (this.Module.ArgumentEngine.GetArgument(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
				if (this._LowLow != null)
					this._LowLow.Advise(this);
		if (this.Module.ArgumentEngine.GetArgument(new System.Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript)
				if (this._Value_UserName != null)
					this._Value_UserName.Advise(this);
		// Subscriptions precede browser creation, so an early change falls into MySendEvent's
		// catch.
		this._StartUserCode();
	}

	
		public void _Stop()
		{
			// The stop hook runs while the callbacks are still subscribed, and it relies on Module
			// having been set by _KrugScriptLoad.
			this._StopUserCode();
				if (this.Module.ArgumentEngine.GetArgument(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
					if (this._LowLow != null)
					this._LowLow.Unadvise(this);
					if (this.Module.ArgumentEngine.GetArgument(new System.Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript)
					if (this._Value_UserName != null)
					this._Value_UserName.Unadvise(this);
			}

	
		private void _StartUserCode()
		{
			try
			{
				browser = ObjectModelBrowser.CreateOnClient(this.Client);
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

	
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

	


        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
		try
				{
	MySendEvent();	
			
			}
			catch (Exception e)
			{
				// Exceptions from the change handler are logged as warnings with event id 0 and
				// are not rethrown to the binding.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
        }
	}
}

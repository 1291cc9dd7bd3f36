/*
 * Sends a simple alarm-service event for the script's object-tree node whenever a tracked bound
 * attribute changes. _KrugScriptLoad binds Hi and Value_UserName by GUID and subscribes to those
 * whose argument is IsStartScript. It then calls _StartUserCode, which creates the
 * ObjectModelBrowser that MySendEvent reads. OnAttributeChanged does not check which attribute
 * changed and always calls MySendEvent, and _Stop removes the subscriptions made at load.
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

namespace Fenvinex
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{ 
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _Hi;

		public float Hi
		{
			get { if (this._Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return this._Hi.GetValue().AsSingle; }
		} 

		public String Value_UserName
		{
			get { if (this._Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return this._Value_UserName.GetValue().AsString; }
			set { if (this._Value_UserName != null)  this._Value_UserName.SetValue(new AttributeValue(value)); }
		} 
		private BoundValue _Value_UserName;

		/// <summary>
		/// This field is set only in _StartUserCode and read in MySendEvent; it stays null if
		/// creation there throws.
		/// </summary>
		private ObjectModelBrowser browser;

		private void MySendEvent()
		{
			// Any failure in this block, such as a null browser or a node without a parent, is
			// written to Trace with the time, the client's full name and the message, and does not
			// reach the caller.
			try
			{
				ObjectTreeNode node = browser.Node;
				// The event is sent only when the node's parent is not a folder; otherwise the
				// change produces no event.
				if (!node.Parent.IsFolder)
				{
					string name = node.FullName;
					// The message is the current Value_UserName followed by a fixed sentence. It
					// is read at send time, so it carries the latest bound value.
					AlarmServiceHelper.SendSimpleEvent(this.Client,name,3,500,String.Format("{0}. Изменена верхняя предупредительная граница.",this.Value_UserName));	}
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
		this._Hi = ((ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
		this._Value_UserName = ((ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
		// Kick off change tracking.
		if (this.Module.ArgumentEngine.GetArgument(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript)
				if (this._Hi != null)
					this._Hi.Advise(this);
		if (this.Module.ArgumentEngine.GetArgument(new System.Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript)
				if (this._Value_UserName != null)
					this._Value_UserName.Advise(this);
		// The subscriptions are live before the browser exists, so a change arriving in between
		// ends in MySendEvent's catch.
		this._StartUserCode();
	}

	
		public void _Stop()
		{
			this._StopUserCode();
				// This checks the same IsStartScript flags as the load, so exactly the
				// subscriptions made there are removed.
				if (this.Module.ArgumentEngine.GetArgument(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript)
					if (this._Hi != null)
					this._Hi.Unadvise(this);
					if (this.Module.ArgumentEngine.GetArgument(new System.Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript)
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
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
        }
	}
}

/*
 * Reports a change of the user-name or HiHi argument as an alarm-service event. _KrugScriptLoad
 * fetches both BoundValues from the argument engine by GUID, advises this object on those marked
 * IsStartScript, then creates the browser. OnAttributeChanged forwards every notification to
 * MySendEvent, which sends one event for the browser node when the node's parent is not a folder.
 * _Stop must follow load, since it reads Module and unadvises using the same tests.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using System.Runtime.Remoting.Services;

using Krug.ObjectModel;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Versioning;
using Krug.ObjectModel.ComServices;
using Krug.ObjectModel.DataSets;
using Krug.ObjectModel.AlarmServiceInterfaces;



namespace Krugf7787b8a636b4b19bc1d1a87e6e12f7f
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _Value_UserName;
		public string Value_UserName
		{
			get
			{
				// When no binding exists for the GUID, the field stays null, and the property
				// reads a default String AttributeValue instead of calling GetValue.
				if (_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}

		/// <summary>
		/// A HiHi change triggers the event, yet the message never includes the HiHi value itself.
		/// </summary>
		private BoundValue _HiHi;
		public float HiHi
		{
			get
			{
				if (_HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
		}


		/// <summary>
		/// Null until _StartUserCode runs at the end of load, after the callbacks are live; an
		/// exception from CreateOnClient is logged and leaves it null.
		/// </summary>
		ObjectModelBrowser browser;

		private void MySendEvent()
		{
			try
			{				
				ObjectTreeNode objectTreeNode = browser.Node;
				if (!objectTreeNode.Parent.IsFolder)
				{
					string myusershortname = objectTreeNode.FullName;
					// The event carries the node's full name and a fixed text prefixed by the user
					// name.
					AlarmServiceHelper.SendSimpleEvent(Client, myusershortname, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine)
					.GetBoundValue((new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")));
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine)
					.GetBoundValue((new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")));
			// Advising requires both the IsStartScript flag and a binding; _Stop checks the same
			// pair before unadvising.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this);			
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				browser = ObjectModelBrowser.CreateOnClient(Client);
				
			}
			catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
		}

		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
		}

		/// <summary>
		/// The sender is not examined, so user-name and HiHi changes produce the same event.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
		}

		
	}
}

/*
 * Posts a simple alarm event whenever the bound user-name or Hi argument changes. Loading looks up
 * both BoundValues by GUID, subscribes this object to each one that is bound and whose argument is
 * IsStartScript, and only then builds the ObjectModelBrowser that MySendEvent relies on. Every
 * change callback reaches MySendEvent, which names the browser's node in the event unless that
 * node's parent is a folder. _Stop removes the subscriptions using the same tests.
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



namespace Krugf7211b5faf7946a5a4f53cebdd0d8ed2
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
				// An unbound value reads as the string of a new String-typed AttributeValue, and
				// writes to an unbound name are ignored.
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
		/// Hi is watched for changes only; the event text carries the user name, not this value.
		/// </summary>
		private BoundValue _Hi;
		public float Hi
		{
			get
			{
				if (_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
		}


		ObjectModelBrowser browser;

		private void MySendEvent()
		{
			try
			{				
				ObjectTreeNode objectTreeNode = browser.Node;
				// When the parent is a folder, no event is sent; a null browser or Parent throws
				// here and lands in the catch below.
				if (!objectTreeNode.Parent.IsFolder)
				{
					string myusershortname = objectTreeNode.FullName;
					AlarmServiceHelper.SendSimpleEvent(Client, myusershortname, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{
				// The failure is traced with the time, script name and message and goes no
				// further.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine)
					.GetBoundValue((new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")));
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine)
					.GetBoundValue((new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")));
			if (Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Advise(this);			
			// Runs after the Advise calls, so until it sets browser, any notification fails inside
			// MySendEvent and is only traced.
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			// Same conditions as in load, so each Unadvise pairs with an earlier Advise.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this);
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

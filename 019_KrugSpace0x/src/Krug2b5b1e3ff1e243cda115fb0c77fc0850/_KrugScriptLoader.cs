/*
 * Sends an alarm-service event each time the user-name or Low argument changes. _KrugScriptLoad
 * resolves both BoundValues by GUID, advises this object on those whose argument is IsStartScript,
 * then creates the browser that MySendEvent reads. OnAttributeChanged ignores its sender and calls
 * MySendEvent, which reports the browser node unless its parent is a folder. _Stop unadvises under
 * the same tests as load.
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



namespace Krug2b5b1e3ff1e243cda115fb0c77fc0850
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
				// A null BoundValue means the GUID had no binding; the getter then returns the
				// string form of a fresh String-typed AttributeValue, and the setter below drops
				// writes.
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
		/// Changes of this value fire the event, but its value never enters the event text.
		/// </summary>
		private BoundValue _Low;
		public float Low
		{
			get
			{
				if (_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
		}


		/// <summary>
		/// Assigned only after the Advise calls in _KrugScriptLoad, so an early notification meets
		/// a null browser, and MySendEvent's catch traces the exception.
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
					AlarmServiceHelper.SendSimpleEvent(Client, myusershortname, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{
				// Errors are traced with the time, script name and message, not rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine)
					.GetBoundValue((new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")));
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine)
					.GetBoundValue((new System.Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")));
			// _Stop repeats this exact test, so it unadvises only what was advised here.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Advise(this);			
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Unadvise(this);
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
		/// Both values share this callback, so a change of either one sends the same event.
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

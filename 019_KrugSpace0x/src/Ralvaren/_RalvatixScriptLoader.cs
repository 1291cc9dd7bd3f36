/*
 * Sends a simple alarm event naming the node seen through an object model browser whenever the
 * advised user-name or description argument changes. No event is sent when that node's parent is a
 * folder. _KrugScriptLoad binds both values by fixed GUIDs, subscribes to those marked
 * IsStartScript, then creates the browser from the script's client in the start code.
 * OnAttributeChanged calls MySendEvent, whose message begins with the current Value_UserName.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using System.Diagnostics;
using Krug.ObjectModel.AlarmServiceInterfaces;
namespace Ralvaren
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		// Fields
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;

		private Krug.Tools.Scripting.ScriptModule Module;

		private Krug.Tools.Binding.BoundValue _Value_UserName;

		private Krug.Tools.Binding.BoundValue _Description;

		/// <summary>
		/// Created once in _StartUserCode from Client and read by MySendEvent on every change.
		/// </summary>
		private Krug.ObjectModel.ObjectModelBrowser browser;

		// Properties
		public string Value_UserName
		{
			get
			{
				return _Value_UserName == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public string Description
		{
			get
			{
				// Read-only here; a missing binding yields the value of a new String
				// AttributeValue.
				return _Description == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _Description.GetValue().AsString;
			}
		}

		// Methods
		private void MySendEvent()
		{
			try
			{
				Krug.ObjectModel.Trees.ObjectTreeNode obj = browser.Node;
				// The folder test is on the browser node's Parent, and events go out only for
				// nodes whose parent is not a folder.
				if (!obj.Parent.IsFolder)
				{
					string uid = obj.FullName;
					// The node's FullName is the event source, and the message is Value_UserName
					// followed by a fixed sentence; the 3 and 500 are passed as given.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, uid, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
				}
			}
			catch (System.Exception x)
			{
				// Failures are traced with the time, script name and message and are not rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
			}
		}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			this._Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			this._Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
			// Each argument is subscribed only when it is flagged IsStartScript and its binding
			// exists. _Stop removes them under the same tests and needs the Module set at load.
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if (_Value_UserName != null)
					this._Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if (_Description != null)
					this._Description.Advise(this);
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if (_Value_UserName != null)
					this._Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if (_Description != null)
					this._Description.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				// Built from Client after the bindings are subscribed, and MySendEvent depends on
				// it for the node to report.
				browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}
	}
}

using System;
using Ralvatix.ObjectModel;
using Ralvatix.ObjectModel.ScriptManaging;
using Ralvatix.Tools;
using Ralvatix.Tools.Binding;
using Ralvatix.Tools.Scripting;
using Ralvatix.Tools.Scripting.Arguments;
using System.Diagnostics;
using Ralvatix.ObjectModel.AlarmServiceInterfaces;
namespace Ralvaren
{
	/// <summary>
	/// Sends an event when a parameter's description changes, naming the user taken from
	/// Value_UserName.
	/// </summary>
	public sealed class _RalvatixScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		// Fields
		private Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor Client;

		private Ralvatix.Tools.Scripting.ScriptModule Module;

		private Ralvatix.Tools.Binding.BoundValue _Value_UserName;

		private Ralvatix.Tools.Binding.BoundValue _Description;

		/// <summary>
		/// Created in _StartUserCode; if creation fails it stays null and every later send fails
		/// inside the catch in MySendEvent.
		/// </summary>
		private Ralvatix.ObjectModel.ObjectModelBrowser browser;

		// Properties
		public string Value_UserName
		{
			get
			{
				return _Value_UserName == null ? new Ralvatix.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new Ralvatix.Tools.AttributeValue(value));
			}
		}
		public string Description
		{
			get
			{
				return _Description == null ? new Ralvatix.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _Description.GetValue().AsString;
			}
		}

		// Methods
		private void MySendEvent()
		{
			try
			{
				Ralvatix.ObjectModel.Trees.ObjectTreeNode obj = browser.Node;
				// Events are sent only when the node's parent is not a folder.
				if (!obj.Parent.IsFolder)
				{
					string uid = obj.FullName;
					// The message text says the parameter description was changed; the user name
					// is placed in front of it.
					Ralvatix.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, uid, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
				}
			}
			catch (System.Exception x)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
			}
		}

		public void _RalvatixScriptLoad(Ralvatix.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = (Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			this._Value_UserName = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			this._Description = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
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
				browser = Ralvatix.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (System.Exception x)
			{
				Ralvatix.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception x)
			{
				Ralvatix.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}

		/// <summary>
		/// Fires on changes to either subscribed argument, so a change to the user name alone also
		/// sends a description-changed event.
		/// </summary>
		public void OnAttributeChanged(Ralvatix.Tools.Binding.BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (System.Exception x)
			{
				Ralvatix.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}
	}
}

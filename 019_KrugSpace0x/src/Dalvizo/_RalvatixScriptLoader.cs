using System;
using Ralvatix.ObjectModel;
using Ralvatix.ObjectModel.ScriptManaging;
using Ralvatix.Tools;
using Ralvatix.Tools.Binding;
using Ralvatix.Tools.Scripting;
using Ralvatix.Tools.Scripting.Arguments;
using System.Diagnostics;
using Ralvatix.ObjectModel.AlarmServiceInterfaces;
namespace Dalvizo
{
	/// <summary>
	/// Sends an alarm-service event carrying the current limit state every time any subscribed
	/// argument changes.
	/// </summary>
	public sealed class _RalvatixScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		// Fields
		private Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor Client;

		private Ralvatix.Tools.Scripting.ScriptModule Module;

		private Ralvatix.Tools.Binding.BoundValue _ActiveSubCondition;

		private Ralvatix.Tools.Binding.BoundValue _Value;

		private Ralvatix.Tools.Binding.BoundValue _Name;

		// Properties
		public string ActiveSubCondition
		{
			get
			{
				return _ActiveSubCondition == null ? new Ralvatix.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _ActiveSubCondition.GetValue().AsString;
			}
		}
		public float Value
		{
			get
			{
				return _Value == null ? new Ralvatix.Tools.AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null)
					_Value.SetValue(new Ralvatix.Tools.AttributeValue(value));
			}
		}
		public string Name
		{
			get
			{
				return _Name == null ? new Ralvatix.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new Ralvatix.Tools.AttributeValue(value));
			}
		}

		// Methods
		private void MySendEvent()
		{
			try
			{
				// The parameter node is two levels above the script descriptor; the casts throw if
				// the tree shape differs, and the catch below only traces it.
				Ralvatix.ObjectModel.Trees.ObjectTreeNode obj = (Ralvatix.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner;
				Ralvatix.ObjectModel.Trees.ObjectTreeNode robj = (Ralvatix.ObjectModel.Trees.ObjectTreeNode)obj.Owner;
				// Events are sent only when the parameter's parent is not a folder.
				if (!robj.IsFolder)
				{
					string uid = obj.FullName;
					int tStateTag = 1;
					switch (ActiveSubCondition)
					{
						case "НАГ":
							tStateTag = 5;
							break;
						case "НПГ":
							tStateTag = 3;
							break;
						case "ВПГ":
							tStateTag = 2;
							break;
						case "ВАГ":
							tStateTag = 4;
							break;
						case "Uncertain":
							tStateTag = 7;
							break;
						case "Bad":
							tStateTag = 6;
							break;
					}

					Ralvatix.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", uid), tStateTag, Name, Value);
				}
			}
			catch (System.Exception x)
			{
				// Failures go to Trace with time and script name, so a failed send never reaches
				// the caller.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
			}
		}

		public void _RalvatixScriptLoad(Ralvatix.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = (Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			this._ActiveSubCondition = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			this._Value = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			this._Name = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					this._ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					this._Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					this._Name.Advise(this);
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					this._ActiveSubCondition.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					this._Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					this._Name.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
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
		/// Any change to any subscribed argument, not just the sub-condition, triggers a send.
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

using System;
using Ralvatix.ObjectModel;
using Ralvatix.ObjectModel.ScriptManaging;
using Ralvatix.Tools;
using Ralvatix.Tools.Binding;
using Ralvatix.Tools.Scripting;
using Ralvatix.Tools.Scripting.Arguments;
using Ralvatix.ObjectModel.AlarmServiceInterfaces;
namespace Dralerio
{
	/// <summary>
	/// Sends an event with state code 8 when the limit is both active and acknowledged.
	/// </summary>
	public sealed class _RalvatixScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		// Fields
		private Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor Client;

		private Ralvatix.Tools.Scripting.ScriptModule Module;

		private Ralvatix.Tools.Binding.BoundValue _Name;

		private Ralvatix.Tools.Binding.BoundValue _Value;

		private Ralvatix.Tools.Binding.BoundValue _Acked;

		private Ralvatix.Tools.Binding.BoundValue _Active;

		// Properties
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
		public bool Acked
		{
			get
			{
				return _Acked == null ? new Ralvatix.Tools.AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _Acked.GetValue().AsBoolean;
			}
		}
		public bool Active
		{
			get
			{
				return _Active == null ? new Ralvatix.Tools.AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null)
					_Active.SetValue(new Ralvatix.Tools.AttributeValue(value));
			}
		}

		// Methods
		private void MySendEvent()
		{
			try
			{
				Ralvatix.ObjectModel.Trees.ObjectTreeNode obj = (Ralvatix.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner;
				Ralvatix.ObjectModel.Trees.ObjectTreeNode robj = (Ralvatix.ObjectModel.Trees.ObjectTreeNode)obj.Owner;
				// Events are sent only when the parameter's parent is not a folder.
				if (!robj.IsFolder)
				{
					// This cast throws when the parent does not implement ITaggedObjectTreeNode,
					// which aborts the send even though pobj is not used afterwards.
					Ralvatix.ObjectModel.Trees.ITaggedObjectTreeNode pobj = (Ralvatix.ObjectModel.Trees.ITaggedObjectTreeNode)robj;
					string uid = obj.FullName;
					// Fixed state code sent for every event from this script.
					int bi = 8;
					Ralvatix.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", uid), bi, Name, Value);
				}
			}
			catch (System.Exception x)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, x.Message));
			}
		}

		public void _RalvatixScriptLoad(Ralvatix.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = (Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			this._Name = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			this._Value = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			this._Acked = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			this._Active = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if (_Name != null)
					this._Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if (_Value != null)
					this._Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if (_Acked != null)
					this._Acked.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if (_Active != null)
					this._Active.Advise(this);
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if (_Name != null)
					this._Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if (_Value != null)
					this._Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if (_Acked != null)
					this._Acked.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if (_Active != null)
					this._Active.Unadvise(this);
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
		/// Checked on every change, so while Active and Acked both stay true, each change to Name
		/// or Value sends another event.
		/// </summary>
		public void OnAttributeChanged(Ralvatix.Tools.Binding.BoundValue sender)
		{
			try
			{
				if (Active && Acked)
				{
					MySendEvent();
				}
			}
			catch (System.Exception x)
			{
				Ralvatix.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}
	}
}

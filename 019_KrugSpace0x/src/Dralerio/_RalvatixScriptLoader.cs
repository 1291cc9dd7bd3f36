/*
 * Sends a simple alarm event with a fixed state tag of 8 for the node two levels above the script.
 * It does so only when a watched argument changes while both the Active and Acked readings are
 * true. _KrugScriptLoad binds four values by fixed GUIDs and subscribes to each one whose argument
 * is IsStartScript and whose binding exists, so a change to Name or Value also re-checks the two
 * flags. _Stop removes the same subscriptions and depends on the Module set at load. Events name
 * the node by its FullName and carry the current Name and Value.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.AlarmServiceInterfaces;
namespace Dralerio
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		// Fields
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;

		private Krug.Tools.Scripting.ScriptModule Module;

		private Krug.Tools.Binding.BoundValue _Name;

		private Krug.Tools.Binding.BoundValue _Value;

		/// <summary>
		/// Bound only for reading, since the Acked property has no setter.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Acked;

		private Krug.Tools.Binding.BoundValue _Active;

		// Properties
		public string Name
		{
			get
			{
				return _Name == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public float Value
		{
			get
			{
				// Getters read live on each call. A binding missing at load yields the value of a
				// new AttributeValue of that type, and the setters then do nothing.
				return _Value == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null)
					_Value.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public bool Acked
		{
			get
			{
				return _Acked == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _Acked.GetValue().AsBoolean;
			}
		}
		public bool Active
		{
			get
			{
				return _Active == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null)
					_Active.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		// Methods
		private void MySendEvent()
		{
			try
			{
				Krug.ObjectModel.Trees.ObjectTreeNode obj = (Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner;
				Krug.ObjectModel.Trees.ObjectTreeNode robj = (Krug.ObjectModel.Trees.ObjectTreeNode)obj.Owner;
				// No event is sent when the parent of the monitored node is a folder.
				if (!robj.IsFolder)
				{
					Krug.ObjectModel.Trees.ITaggedObjectTreeNode pobj = (Krug.ObjectModel.Trees.ITaggedObjectTreeNode)robj;
					string uid = obj.FullName;
					int bi = 8;
					// The tag is fixed at 8 here, because only the case where Active and Acked are
					// both true reaches this call.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", uid), bi, Name, Value);
				}
			}
			catch (System.Exception x)
			{
				// Errors here are traced with the time, script name and message and are not
				// rethrown.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, x.Message));
			}
		}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			this._Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			this._Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			this._Acked = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			this._Active = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
			// A binding gets this instance as its callback only if its argument is IsStartScript
			// and the lookup found it. Acked and Active must be among these for their own changes
			// to trigger a check.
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
			// User stop code runs before the subscriptions are removed, under the same tests used
			// at load. Calling this before _KrugScriptLoad fails on the null Module.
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
				// Both flags are read fresh here; if either binding was missing at load, its
				// default reading decides the test.
				if (Active && Acked)
				{
					MySendEvent();
				}
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}
	}
}

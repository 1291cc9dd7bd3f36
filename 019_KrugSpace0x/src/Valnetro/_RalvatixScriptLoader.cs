/*
 * Sends a level-8 simple event for the tree node above the script when a subscribed argument
 * changes while the Active and Acked flags are both true. _KrugScriptLoad resolves four bound
 * values by Guid and subscribes to those flagged as start-script. OnAttributeChanged checks both
 * flags on every callback and calls MySendEvent, which walks the owner chain from Client to the
 * node and its parent. _Stop runs _StopUserCode, then unsubscribes under the same conditions used
 * at load.
 */
namespace Valnetro
{
	using System;
	using Krug.ObjectModel;
	using Krug.ObjectModel.ScriptManaging;


	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region Own data
		private ScriptDescriptor Client = null;
		private Krug.Tools.Scripting.ScriptModule Module = null;

		private Krug.Tools.Binding.BoundValue _Name = null;
		private Krug.Tools.Binding.BoundValue _Value = null;
		/// <summary>
		/// Acked has only a getter: the script reads it as a gate and never writes it.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Acked = null;
		private Krug.Tools.Binding.BoundValue _Active = null;

		#endregion
		#region Attributes

		public string Name
		{
			get
			{
				if (_Name == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				else return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null) _Name.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		

		public float Value
		{
			get
			{
				if (_Value == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
				else return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null) _Value.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		

		/// <summary>
		/// Falls back to a Boolean-typed AttributeValue read as bool when the argument was not
		/// resolved, and that default then decides the gate in OnAttributeChanged.
		/// </summary>
		public bool Acked
		{
			get
			{
				if (_Acked == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else return _Acked.GetValue().AsBoolean;
			}
		}

		

		public bool Active
		{
			get
			{
				if (_Active == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else return _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null) _Active.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		#endregion
		#region ProgramModuleEvents

		#endregion
		#region MY_METHODS
		/// <summary>
		/// Walks from Client to Owner to Owner to reach the node, and one Owner further to reach
		/// its parent. The direct casts throw InvalidCastException when the chain holds other
		/// types, and such exceptions end in this method's catch.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				var node = ((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)Client).Owner.Owner as Krug.ObjectModel.Trees.ObjectTreeNode;
			    var parent = ((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject) node).Owner as Krug.ObjectModel.Trees.ObjectTreeNode;
                // Only nodes whose parent is not a folder produce an event.
                if (!parent.IsFolder)
				{
				    var tagged = parent as Krug.ObjectModel.Trees.ITaggedObjectTreeNode;
				    var subsystem = node.FullName;
					// Every event from this script uses this fixed level, whatever argument
					// changed.
					byte level = 8;
					// The subsystem is the node's full name. Name and Value are read through the
					// properties at send time, so they carry the bound values as they are when the
					// callback runs.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client, 
                        string.Format("{0}", subsystem), 
                        level,
						Name, Value);
				}
			}
			catch (Exception ex)
			{
				// Logged to Trace with the time, the script's full name and the message, and not
				// rethrown.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));
			}
		}
		#endregion
		#region IStandartScript__TEMPLATE

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = module.Client as ScriptDescriptor;

            

			this._Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			this._Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			this._Acked = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			this._Active = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

			// Each subscription needs both the IsStartScript flag and a resolved bound value.
			// _Stop tests the same pair before calling Unadvise.
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && this._Name != null) this._Name.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && this._Value != null) this._Value.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && this._Acked != null) this._Acked.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && this._Active != null) this._Active.Advise(this);

			this._StartUserCode();
		}
		public void _Stop()
		{
			this._StopUserCode();
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && this._Name != null) this._Name.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && this._Value != null) this._Value.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && this._Acked != null) this._Acked.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && this._Active != null) this._Active.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
		#region IValueChangedCallback_TEMPLATE

		/// <summary>
		/// Both flags are read at callback time, whichever argument changed. Example: with Active
		/// true and Acked false, nothing is sent; a later callback that finds both true sends the
		/// event.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				if (Active && Acked)
				{
					MySendEvent();
				}
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}



		#endregion
	}
}

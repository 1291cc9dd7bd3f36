/*
 * Sends an alarm-service event while a signal is both active and acknowledged. _KrugScriptLoad
 * stores the module and client, resolves Name, Value, Acked and Active by Guid, and subscribes to
 * those flagged IsStartScript. _Stop unsubscribes under the same tests. On any subscribed change,
 * OnAttributeChanged checks Active and Acked. When both hold, it calls MySendEvent, which finds
 * the tree node two owners above the descriptor and sends an event with grade 8.
 */
using System;
using Krug.ObjectModel.BaseTypes;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel;
using Krug.Tools.Binding;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.DataAcquisition;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Logging;
using System.Diagnostics;
using System.Reflection;

namespace Kruge3b7faa2692e4bb88d45533be9069da7
{
	// Полное имя класса: Krug.ObjectModel.ScriptManaging.ScriptDescriptor

	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		Krug.Tools.Scripting.ScriptModule Module;

		Krug.Tools.Binding.BoundValue _Name;
		Krug.Tools.Binding.BoundValue _Value;
		/// <summary>
		/// Acked is read-only here; with no binding it returns the default of a fresh Boolean
		/// AttributeValue.
		/// </summary>
		Krug.Tools.Binding.BoundValue _Acked;
		Krug.Tools.Binding.BoundValue _Active;

		public string Name { get { return ((AttributeValue)_Name?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.String)).AsString; } set { _Name?.SetValue(new AttributeValue(value)); } }
		public float Value { get { return ((AttributeValue)_Value?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle; } set { _Value?.SetValue(new AttributeValue(value)); } }
		public bool Acked { get { return ((AttributeValue)_Acked?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean; } }
		/// <summary>
		/// Active can be written back through its binding; a write with no binding is dropped by ?.
		/// </summary>
		public bool Active { get { return ((AttributeValue)_Active?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean; } set { _Active?.SetValue(new AttributeValue(value)); } }


		#region #0 | Подтверждение сигнала
		void MySendEvent()
				{
					try
					{
						// The descriptor's owner's owner is the node named in the event; a failing
						// cast is caught below and no event goes out.
						ObjectTreeNode node = ((ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner);

						var parent = ((ObjectTreeNode)((ProjectItemBoundObject)node).Owner);
						// Nodes under a folder produce no event.
						if (!parent.IsFolder)
						{
							var tparent = (ITaggedObjectTreeNode)parent;
							string fullName = node.FullName;

							// The grade is the fixed 8 rather than a mapped value; Name and Value
							// are read through their bindings when the event is sent.
							AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", fullName), 8, this.Name, this.Value);
						}
					}
					catch (Exception ex)
					{
						// Failures are traced with the time, client name and message, and are not
						// rethrown.
						System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));
					}
				}
		#endregion

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)(module.Client);

			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0xe5faefc1, 0xdeb7, 0x4b25, 0x90, 0x50, 0x6d, 0x6a, 0x69, 0x63, 0x4a, 0x7c));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0xcf6bc7b0, 0x0164, 0x45ee, 0xbd, 0xe3, 0xde, 0x03, 0x08, 0x3e, 0x99, 0x94));
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x60f64a85, 0xea46, 0x4976, 0xab, 0x01, 0x22, 0x40, 0x66, 0x12, 0xa9, 0xca));
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0xc68c0e26, 0x13c4, 0x40be, 0xb5, 0x35, 0x58, 0xc3, 0xab, 0x38, 0x38, 0xf9));

			// Only bound arguments flagged IsStartScript are subscribed, so only their changes
			// reach OnAttributeChanged; these Guids must match those in _Stop.
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xe5faefc1, 0xdeb7, 0x4b25, 0x90, 0x50, 0x6d, 0x6a, 0x69, 0x63, 0x4a, 0x7c)).IsStartScript && _Name != null) _Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xcf6bc7b0, 0x0164, 0x45ee, 0xbd, 0xe3, 0xde, 0x03, 0x08, 0x3e, 0x99, 0x94)).IsStartScript && _Value != null) _Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x60f64a85, 0xea46, 0x4976, 0xab, 0x01, 0x22, 0x40, 0x66, 0x12, 0xa9, 0xca)).IsStartScript && _Acked != null) _Acked.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xc68c0e26, 0x13c4, 0x40be, 0xb5, 0x35, 0x58, 0xc3, 0xab, 0x38, 0x38, 0xf9)).IsStartScript && _Active != null) _Active.Advise(this);

			_StartUserCode();
		}

		/// <summary>
		/// Runs the stop hook first, then undoes each Advise under the same tests.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xe5faefc1, 0xdeb7, 0x4b25, 0x90, 0x50, 0x6d, 0x6a, 0x69, 0x63, 0x4a, 0x7c)).IsStartScript && _Name != null) _Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xcf6bc7b0, 0x0164, 0x45ee, 0xbd, 0xe3, 0xde, 0x03, 0x08, 0x3e, 0x99, 0x94)).IsStartScript && _Value != null) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x60f64a85, 0xea46, 0x4976, 0xab, 0x01, 0x22, 0x40, 0x66, 0x12, 0xa9, 0xca)).IsStartScript && _Acked != null) _Acked.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xc68c0e26, 0x13c4, 0x40be, 0xb5, 0x35, 0x58, 0xc3, 0xab, 0x38, 0x38, 0xf9)).IsStartScript && _Active != null) _Active.Unadvise(this);
		}

		#region User
		/// <summary>
		/// The start and stop hooks have empty try blocks; any exception would be traced as a
		/// warning.
		/// </summary>
		void _StartUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// sender is ignored, so every change while both flags are true sends another
				// event. With Active true and Acked false, nothing is sent; when Acked turns true,
				// one event goes out; a later Value change with both still true sends a second.
				if (Active && Acked)
				{
					MySendEvent();
				}
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
	}
}

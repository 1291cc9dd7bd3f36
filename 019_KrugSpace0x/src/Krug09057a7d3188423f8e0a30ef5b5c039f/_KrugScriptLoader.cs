/*
 * Turns changes of three bound script arguments into alarm-service events. _KrugScriptLoad stores
 * the module and its client, resolves the bound values for ActiveSubCondition, Value and Name by
 * Guid, and subscribes this object to those whose argument has IsStartScript set. _Stop
 * unsubscribes under the same test. Each notification reaches OnAttributeChanged, which calls
 * MySendEvent to build and send one event. _KrugScriptLoad has to run before _Stop or any
 * notification, because both read Module and Client.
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

namespace Krug09057a7d3188423f8e0a30ef5b5c039f
{
	// Полное имя класса: Krug.ObjectModel.ScriptManaging.ScriptDescriptor

	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		Krug.Tools.Scripting.ScriptModule Module;

		/// <summary>
		/// Each binding may be null; the properties then return a default value, their setters do
		/// nothing, and subscription skips that binding.
		/// </summary>
		Krug.Tools.Binding.BoundValue _ActiveSubCondition;
		Krug.Tools.Binding.BoundValue _Value;
		Krug.Tools.Binding.BoundValue _Name;

		public string ActiveSubCondition { get { return ((AttributeValue)_ActiveSubCondition?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.String)).AsString; } }
		public float Value { get { return ((AttributeValue)_Value?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle; } set { _Value?.SetValue(new AttributeValue(value)); } }
		public string Name { get { return ((AttributeValue)_Name?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.String)).AsString; } set { _Name?.SetValue(new AttributeValue(value)); } }


		#region #0 | AI события
		void MySendEvent()
				{
					try
					{
						// The descriptor's owner's owner is taken as the tree node; a failing cast
						// throws into the catch below, so no event is sent.
						ObjectTreeNode node = ((ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner);
						
						var parent = ((ObjectTreeNode)((ProjectItemBoundObject)node).Owner);
						// Nodes whose parent is a folder produce no event.
						if (!parent.IsFolder)
						{
							string fullName = node.FullName;

							// Any condition not listed, including null or empty, keeps grade 1;
							// matching is exact and case-sensitive, e.g. "ВПГ" gives 2 and "bad"
							// gives 1.
							byte grade = 1;
							switch (ActiveSubCondition)
							{
								case "Bad": grade = 6; break;
                                case "НАГ": grade = 5; break;
                                case "НПГ": grade = 3; break;
                                case "ВПГ": grade = 2; break;
                                case "ВАГ": grade = 4; break;
                                case "Uncertain": grade = 7; break;
							}

							// Formatting with "{0}" yields the full name itself, or an empty
							// string when it is null; Name and Value are read through their
							// bindings at send time.
							AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", fullName), grade, Name, Value);
						}
					}
					catch (Exception ex)
					{
						// Errors are only traced with the time, client name and message, so they
						// don't reach the handler in OnAttributeChanged.
						System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));
					}
				}
		#endregion

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)(module.Client);

			// Each Guid selects one argument; the same Guid reappears in the IsStartScript check
			// and in _Stop, and all three uses must stay identical.
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x18366848, 0x0e6e, 0x401d, 0xad, 0xe9, 0xea, 0x2d, 0x68, 0x4f, 0x25, 0xd6));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x35f969c7, 0xfe1e, 0x47c3, 0x94, 0xf6, 0xf4, 0x19, 0x10, 0x20, 0xad, 0xfa));
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x1f3f0687, 0x2a15, 0x4b5a, 0xaf, 0xd1, 0xb6, 0xe1, 0xe4, 0x3f, 0x27, 0x16));

			// Only bound arguments flagged IsStartScript get subscribed, so only their changes
			// call OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x18366848, 0x0e6e, 0x401d, 0xad, 0xe9, 0xea, 0x2d, 0x68, 0x4f, 0x25, 0xd6)).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x35f969c7, 0xfe1e, 0x47c3, 0x94, 0xf6, 0xf4, 0x19, 0x10, 0x20, 0xad, 0xfa)).IsStartScript && _Value != null) _Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x1f3f0687, 0x2a15, 0x4b5a, 0xaf, 0xd1, 0xb6, 0xe1, 0xe4, 0x3f, 0x27, 0x16)).IsStartScript && _Name != null) _Name.Advise(this);

			_StartUserCode();
		}

		/// <summary>
		/// Runs the stop hook first, then repeats the load conditions so each Advise made at load
		/// gets its matching Unadvise.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x18366848, 0x0e6e, 0x401d, 0xad, 0xe9, 0xea, 0x2d, 0x68, 0x4f, 0x25, 0xd6)).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x35f969c7, 0xfe1e, 0x47c3, 0x94, 0xf6, 0xf4, 0x19, 0x10, 0x20, 0xad, 0xfa)).IsStartScript && _Value != null) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x1f3f0687, 0x2a15, 0x4b5a, 0xaf, 0xd1, 0xb6, 0xe1, 0xe4, 0x3f, 0x27, 0x16)).IsStartScript && _Name != null) _Name.Unadvise(this);
		}

		#region User
		/// <summary>
		/// The start and stop hooks have empty try blocks; an exception would be traced as a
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

		/// <summary>
		/// sender is ignored: a change of any subscribed argument sends one event built from the
		/// current values.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
	}
}

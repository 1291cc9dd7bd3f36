/*
 * Turns changes of subscribed arguments into alarm-service events for the attribute node that owns
 * this script. _KrugScriptLoad binds three arguments by GUID and advises the IsStartScript ones,
 * and every change then reaches OnAttributeChanged, which calls MySendEvent. MySendEvent walks up
 * from the script descriptor to the attribute node and maps the ActiveSubCondition text to an
 * event type. It then sends one event carrying Name and Value, unless the node's owner is a
 * folder.
 */
using System;												// The namespace base of all .NET namespaces
using Krug.Common;
using Krug.ObjectModel;										// For access to Krug specific classes
using Krug.ObjectModel.Arguments;
using Krug.ObjectModel.Binding; 							// For access to Binding enumerators
using Krug.ObjectModel.Attributes; 							// For access to AttributeValue class
using Krug.ObjectModel.Scripting;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.ObjectLink;
using Krug.ObjectModel.History;
using Krug.ObjectModel.Faceplates;
using Krug.ObjectModel.VTreeExtensions;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using System.Diagnostics;

namespace Krug53fc99df87ad45dba9fe80d3d3a90534
{
	public sealed class _KrugScriptLoader: MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{			
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _ActiveSubCondition;
		private Krug.Tools.Binding.BoundValue _Value;
		private Krug.Tools.Binding.BoundValue _Name;

		public string ActiveSubCondition
		{
			// Read-only: there is no setter, so this script never writes the sub-condition.
			get{return _ActiveSubCondition == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10).AsString : _ActiveSubCondition.GetValue().AsString;}
		}
		public float Value
		{
			get{return _Value == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5).AsSingle : _Value.GetValue().AsSingle;}
			set{ if (_Value != null ) _Value.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public string Name
		{
			get{return _Name == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10).AsString : _Name.GetValue().AsString;}
			set{ if (_Name != null ) _Name.SetValue(new Krug.Tools.AttributeValue(value));}
		}

		private void MySendEvent()
			{
					try
					{
							// The owner of Client's owner is taken as the attribute node. If any
							// of these casts fails, the throw lands in the catch below and no
							// event is sent.
							var cAttrib = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;
							var fldr = (ObjectTreeNode)((ProjectItemBoundObject)cAttrib).Owner;
							// Events go out only when the node's owner is not a folder.
							if (!fldr.IsFolder)
							{
									string msg = cAttrib.FullName;
									// The type starts at 1 and keeps that value for any text not
									// matched below, including an empty string or null, because a
									// null switch value matches no case label.
									byte type = 1;
									
									// Matching is exact and case-sensitive: for example, "Bad"
									// yields 6, while "bad" leaves 1.
									switch (ActiveSubCondition) 
									{
									case "НАГ":
											type = 5;
											break;
									case "НПГ":
											type = 3;
											break;
									case "ВПГ":
											type = 2;
											break;
									case "ВАГ":
											type = 4;
											break;
									case "Uncertain":
											type = 7;
											break;
									case "Bad":
											type = 6;
											break;
									}

									// string.Format with one placeholder passes msg through
									// unchanged, turning null into an empty string. Name and Value
									// are read from their bindings at send time.
									AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", msg), type, Name, Value);
							}
					}
					catch (Exception e)
					{
							// Failures are written with a timestamp, the script's full name and
							// the message, and are not rethrown, so OnAttributeChanged's own catch
							// does not see them.
							Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
					}
			}

	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor )module.Client;

		_ActiveSubCondition		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
		_Value		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
		_Name		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

		// Any of the three arguments, when advised, triggers an event on change, not only the
		// sub-condition.
		if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise(this);

		_StartUserCode();
	}
	public void _Stop()
	{
		_StopUserCode();
		if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise(this);
	}

	void _StartUserCode()
	{
		try
		{
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
		
	void _StopUserCode()
	{
		try
		{
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}

	/// <summary>
	/// Every change of any advised binding sends one event built from the current values, whichever
	/// binding changed.
	/// </summary>
	public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
	{
		try
		{
			MySendEvent();
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
}
}

/*
 * Sends an alarm-service event of fixed type 8 when an advised argument changes while the alarm is
 * both active and acknowledged. _KrugScriptLoad binds Name, Value, Acked and Active by GUID and
 * advises the IsStartScript ones. OnAttributeChanged checks Active and Acked and then calls
 * MySendEvent. MySendEvent walks from the script descriptor up to the attribute node and sends its
 * full name with Name and Value, unless the node's owner is a folder.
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
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using System.Diagnostics;


namespace Krug68003443d21043ea81268c642ea9e0b1
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{			
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _Name;
		private Krug.Tools.Binding.BoundValue _Value;
		private Krug.Tools.Binding.BoundValue _Acked;
		private Krug.Tools.Binding.BoundValue _Active;

		public string Name
		{
			get{return _Name == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10).AsString : _Name.GetValue().AsString;}
			set{ if (_Name != null ) _Name.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public float Value
		{
			get{return _Value == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5).AsSingle : _Value.GetValue().AsSingle;}
			set{ if (_Value != null ) _Value.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public bool Acked
		{
			// Acked has no setter, so this script only reads it. With no binding, it returns
			// AsBoolean of a fresh value built from type code 7.
			get{return _Acked == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)7).AsBoolean : _Acked.GetValue().AsBoolean;}
		}
		public bool Active
		{
			get{return _Active == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)7).AsBoolean : _Active.GetValue().AsBoolean;}
			set{ if (_Active != null ) _Active.SetValue(new Krug.Tools.AttributeValue(value));}
		}

			private void MySendEvent()
			{
					try
					{
							// The owner of the descriptor's owner is taken as the attribute node,
							// and that node's owner as the container. A failing cast ends in the
							// catch below without an event.
							var cAttrib = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;
							var fldr = (ObjectTreeNode)((ProjectItemBoundObject)cAttrib).Owner;
							if (!fldr.IsFolder)
							{
									// This cast throws when the container does not implement
									// ITaggedObjectTreeNode, which also stops the event.
									var taggedNode = (ITaggedObjectTreeNode)fldr;
									string msg = cAttrib.FullName;
									// The event type is fixed at 8, whichever argument changed.
									byte type = 8;

									// Name and Value are read from their bindings here, so the
									// event carries the values current when it is built.
									AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", msg), type, Name, Value);
							}
					}
					catch (Exception e)
					{
							// Errors are traced with the time, the script name and the message,
							// and are not rethrown.
							Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
					}
			}

	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor )module.Client;

		_Name			= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
		_Value		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
		_Acked		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
		_Active		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

		// Acked and Active are advised like the other arguments, so a change to either one can
		// trigger the check in OnAttributeChanged.
		if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Advise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Advise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Advise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Advise(this);

		_StartUserCode();
	}
	/// <summary>
	/// The stop hook runs before unadvising, which uses the same conditions as load.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();
		if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Unadvise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Unadvise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Unadvise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Unadvise(this);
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

	public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
	{
		try
		{
			// Both flags must be true: Active true with Acked false sends nothing. While both stay
			// true, any advised change, such as a new Value, sends another event.
			if (Active && Acked)
			{
				MySendEvent();
			}
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
}
}

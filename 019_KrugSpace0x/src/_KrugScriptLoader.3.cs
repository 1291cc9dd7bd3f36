/*
 * Sends a Low-priority alarm event for the owning tree node whenever any subscribed argument
 * changes while both Active and Acked read true. _KrugScriptLoad caches the module and client,
 * fetches the Name, Value, Acked and Active bound values by fixed argument GUIDs, and subscribes
 * to those flagged IsStartScript. OnAttributeChanged applies the gate and calls MySendEvent. _Stop
 * removes the same subscriptions and needs Module from a prior load.
 */
using System;
using System.Xml.XPath;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.ObjectModel.History.Attributes;
using Krug.ObjectModel.History.Vars;
using Krug.Tools.Logging;
using System.Diagnostics;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Exceptions;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.AlarmService;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Proxing;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Trees;

public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
	#region AttributesDefinition
	/// <summary>
	/// Acked is read-only here. As with the other properties, an unbound field reads as a new
	/// AttributeValue of the matching type, and writes to unbound fields are ignored.
	/// </summary>
	public bool Acked
	{
		get
		{
			if ( _Acked == null ) return ( new AttributeValue( AttributeValue.TypeCode.Boolean ) ).AsBoolean;
			return _Acked.GetValue().AsBoolean;
		}
	}


	public bool Active
	{
		set
		{
			if ( _Active != null ) _Active.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _Active == null ) return ( new AttributeValue( AttributeValue.TypeCode.Boolean ) ).AsBoolean;
			return _Active.GetValue().AsBoolean;
		}
	}

	public string Name
	{
		set
		{
			if ( _Name != null ) _Name.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _Name == null ) return ( new AttributeValue( AttributeValue.TypeCode.String ) ).AsString;
			return _Name.GetValue().AsString;
		}
	}


	public float Value
	{
		set
		{
			if ( _Value != null ) _Value.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _Value == null ) return ( new AttributeValue( AttributeValue.TypeCode.Single ) ).AsSingle;
			return _Value.GetValue().AsSingle;
		}
	}


	#endregion

	/// <summary>
	/// The descriptor's owner's owner is taken as the tree node, and the event is sent only when
	/// that node's owner is not a folder. Cast or send failures are written to Trace with the time
	/// and the client name.
	/// </summary>
	void MySendEvent()
	{
		try
		{
			ProjectItemBoundObject client = (ProjectItemBoundObject)Client;
			ObjectTreeNode node = (ObjectTreeNode)client.Owner.Owner;
			ObjectTreeNode parent = (ObjectTreeNode)node.Owner;
			if ( !parent.IsFolder )
			{
				ITaggedObjectTreeNode tag = (ITaggedObjectTreeNode)parent;
				string key = node.FullName;
				// Priority is fixed at Low regardless of which argument changed.
				byte priority = (byte)EventPriority.Low;
				// The key is the node's full name; the current Name and Value are sent with it.
				AlarmServiceHelper.SendSimpleEvent(Client, string.Format( "{0}", key )
					, (int)priority, Name, Value );
			}
		}
		catch (Exception ex)
		{
			Trace.WriteLine( string.Format( "{0} - {1}::{2}"
				, DateTime.Now
				, Client.FullName
				, ex.Message ) );
		}
	}

	ScriptDescriptor Client;
	ScriptModule Module;


	//Создадим переменные для аргументов
	BoundValue _Name;
	BoundValue _Value;
	BoundValue _Acked;
	BoundValue _Active;

	/// <summary>
	/// Module and Client are stored first because MySendEvent and _Stop read them. Arguments
	/// lacking IsStartScript are fetched for reading but never subscribed.
	/// </summary>
	public void _KrugScriptLoad( ScriptModule module )
	{
		//определим переменные в рамках скрипта
		Module = module;
		Client = (ScriptDescriptor)module.Client;
		//Запросим аргументы
		_Name = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "e5faefc1-deb7-4b25-9050-6d6a69634a7c" ) );
		_Value = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "cf6bc7b0-0164-45ee-bde3-de03083e9994" ) );
		_Acked = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "60f64a85-ea46-4976-ab01-22406612a9ca" ) );
		_Active = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "c68c0e26-13c4-40be-b535-58c3ab3838f9" ) );
		//Добавим подписку если начало выполнения по умолчанию
		if ( Module.ArgumentEngine.GetArgument( new Guid( "e5faefc1-deb7-4b25-9050-6d6a69634a7c" ) ).IsStartScript && ( _Name != null ) ) _Name.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "cf6bc7b0-0164-45ee-bde3-de03083e9994" ) ).IsStartScript && ( _Value != null ) ) _Value.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "60f64a85-ea46-4976-ab01-22406612a9ca" ) ).IsStartScript && ( _Acked != null ) ) _Acked.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "c68c0e26-13c4-40be-b535-58c3ab3838f9" ) ).IsStartScript && ( _Active != null ) ) _Active.Advise( this );

		_StartUserCode();
	}

	/// <summary>
	/// Unsubscribes by repeating the load-time IsStartScript and null tests, so only values that
	/// were advised are unadvised.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();

		if ( Module.ArgumentEngine.GetArgument( new Guid( "e5faefc1-deb7-4b25-9050-6d6a69634a7c" ) ).IsStartScript && ( _Name != null ) ) _Name.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "cf6bc7b0-0164-45ee-bde3-de03083e9994" ) ).IsStartScript && ( _Value != null ) ) _Value.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "60f64a85-ea46-4976-ab01-22406612a9ca" ) ).IsStartScript && ( _Acked != null ) ) _Acked.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "c68c0e26-13c4-40be-b535-58c3ab3838f9" ) ).IsStartScript && ( _Active != null ) ) _Active.Unadvise( this );
	}

	void _StartUserCode()
	{
		try
		{
		}
		catch (Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	}

	void _StopUserCode()
	{
		try
		{
		}
		catch (Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	}

	public void OnAttributeChanged( Krug.Tools.Binding.BoundValue sender )
	{
		try
		{
            // Both flags are read fresh on every change. For example, Active true with Acked false
            // sends nothing; if Acked is subscribed, its later change to true sends one event
            // while Active is still true.
            if (Active && Acked)
            {
                MySendEvent();
            }
		}
		catch (Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	}
}

/*
 * Turns changes in bound script arguments into alarm events. The host calls _KrugScriptLoad, which
 * fetches the ActiveSubCondition, Value and Name bound values by fixed argument GUIDs and
 * subscribes this object to each one whose argument is flagged IsStartScript. Each change
 * notification reaches OnAttributeChanged, which calls MySendEvent. MySendEvent maps the
 * sub-condition text to an event priority and sends a simple event keyed by the owning tree node's
 * full name. _Stop must follow _KrugScriptLoad, since it reads Module to remove the same
 * subscriptions.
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
	/// Each property below reads and writes through its BoundValue field. A read of an unbound
	/// field returns the value of a new AttributeValue of the matching type code instead of
	/// dereferencing null, and a write to an unbound field is dropped.
	/// </summary>
	public string ActiveSubCondition
	{
		get
		{
			if ( _ActiveSubCondition == null ) return ( new AttributeValue( AttributeValue.TypeCode.String ) ).AsString;
			return _ActiveSubCondition.GetValue().AsString;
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


	#endregion

	/// <summary>
	/// Walks two Owner levels up from the script descriptor to reach the tree node, and sends only
	/// when that node's owner is not a folder. A failed cast or send is reported through Trace with
	/// a timestamp and the client's full name, and is not rethrown.
	/// </summary>
	void MySendEvent()
    {
        try
        {
            ProjectItemBoundObject client = (ProjectItemBoundObject)Client;
            ObjectTreeNode node = (ObjectTreeNode)client.Owner.Owner;
            ObjectTreeNode parent = (ObjectTreeNode)node.Owner;
            if (!parent.IsFolder)
            {
                string key = node.FullName;
                // Blinking stays the priority when the sub-condition text matches none of the
                // cases below.
                byte priority = (byte)EventPriority.Blinking;
                if (ActiveSubCondition != null)
                {
                    string sac = ActiveSubCondition;
                    // Matching is exact and case-sensitive; for example "ВПГ" gives High and "Bad"
                    // gives Unknown.
                    switch (sac)
                    {
                        case "НАГ":
                            priority = (byte)EventPriority.Huge;
                            break;
                        case "НПГ":
                            priority = (byte)EventPriority.Normal;
                            break;
                        case "ВПГ":
                            priority = (byte)EventPriority.High;
                            break;
                        case "ВАГ":
                            priority = (byte)EventPriority.VeryHigh;
                            break;
                        case "Uncertain":
                            priority = (byte)EventPriority.Debug;
                            break;
                        case "Bad":
                            priority = (byte)EventPriority.Unknown;
                            break;
                    }
                }

                // The event carries the node's full name as key, together with the current Name
                // and Value readings.
                AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", key)
                                                   , priority, Name, Value);
            }
        }
        catch (Exception ex)
        {
            Trace.WriteLine(string.Format("{0} - {1}::{2}"
                , DateTime.Now
                , Client.FullName
                , ex.Message));
        }
	}

    ScriptDescriptor Client;
	ScriptModule Module;


	//Создадим переменные для аргументов
	BoundValue _ActiveSubCondition;
	BoundValue _Value;
	BoundValue _Name;

	/// <summary>
	/// Module and Client are set first because MySendEvent and _Stop read them. Arguments not
	/// flagged IsStartScript are fetched but never subscribed, so their changes send no event.
	/// </summary>
	public void _KrugScriptLoad( ScriptModule module )
	{
		//определим переменные в рамках скрипта
		Module = module;
		Client = (ScriptDescriptor)module.Client;
		//Запросим аргументы
		_ActiveSubCondition = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "18366848-0e6e-401d-ade9-ea2d684f25d6" ) );
		_Value = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "35f969c7-fe1e-47c3-94f6-f4191020adfa" ) );
		_Name = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "1f3f0687-2a15-4b5a-afd1-b6e1e43f2716" ) );
		//Добавим подписку если начало выполнения по умолчанию
		if ( Module.ArgumentEngine.GetArgument( new Guid( "18366848-0e6e-401d-ade9-ea2d684f25d6" ) ).IsStartScript && ( _ActiveSubCondition != null ) ) _ActiveSubCondition.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "35f969c7-fe1e-47c3-94f6-f4191020adfa" ) ).IsStartScript && ( _Value != null ) ) _Value.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "1f3f0687-2a15-4b5a-afd1-b6e1e43f2716" ) ).IsStartScript && ( _Name != null ) ) _Name.Advise( this );

		_StartUserCode();
	}

	/// <summary>
	/// Runs the stop hook, then removes only the subscriptions that _KrugScriptLoad added, by
	/// re-testing the same IsStartScript flag and null check for each argument.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();

		if ( Module.ArgumentEngine.GetArgument( new Guid( "18366848-0e6e-401d-ade9-ea2d684f25d6" ) ).IsStartScript && ( _ActiveSubCondition != null ) ) _ActiveSubCondition.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "35f969c7-fe1e-47c3-94f6-f4191020adfa" ) ).IsStartScript && ( _Value != null ) ) _Value.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "1f3f0687-2a15-4b5a-afd1-b6e1e43f2716" ) ).IsStartScript && ( _Name != null ) ) _Name.Unadvise( this );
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

	/// <summary>
	/// A change in any advised argument triggers one send attempt; an exception escaping it is
	/// logged as a warning and not passed to the caller.
	/// </summary>
	public void OnAttributeChanged( Krug.Tools.Binding.BoundValue sender )
	{
		try
		{
            MySendEvent();
		}
		catch (Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	}
}

/*
 * Sends a Normal-priority event whenever a subscribed Value_UserName or Description argument
 * changes, using an ObjectModelBrowser built at start to find the script's tree node.
 * _KrugScriptLoad fetches both bound values by fixed GUIDs, subscribes those flagged
 * IsStartScript, and then runs _StartUserCode, which creates the browser. OnAttributeChanged calls
 * MySendEvent for every notification.
 */
using System;
using System.Xml.XPath;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.ObjectModel;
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
	public string Value_UserName
	{
		set
		{
			if ( _Value_UserName != null ) _Value_UserName.SetValue( new AttributeValue( value ) );
		}
		get
		{
			if ( _Value_UserName == null ) return ( new AttributeValue( AttributeValue.TypeCode.String ) ).AsString;
			return _Value_UserName.GetValue().AsString;
		}
	}


	public string Description
	{
		get
		{
			if ( _Description == null ) return ( new AttributeValue( AttributeValue.TypeCode.String ) ).AsString;
			return _Description.GetValue().AsString;
		}
	}


	#endregion

	/// <summary>
	/// Gets the node from the browser and checks the node's Parent; nothing is sent when that
	/// parent is a folder. Any exception, including one from a null browser after a failed start,
	/// is written to Trace.
	/// </summary>
	void MySendEvent()
	{
		try
		{
			ObjectTreeNode node = browser.Node;
			ObjectTreeNode parent = (ObjectTreeNode)node.Parent;
			if ( !parent.IsFolder )
			{
				string key = node.FullName;
				// The message text is the current Value_UserName followed by a fixed sentence; the
				// Description value itself is not put into the event.
				AlarmServiceHelper.SendSimpleEvent( Client, key
					, (int)EventPriority.Normal,(uint)500, string.Format( "{0}. Изменено описание параметра.", Value_UserName ) );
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
	BoundValue _Value_UserName;
	BoundValue _Description;
	/// <summary>
	/// Set once in _StartUserCode and reused by every later MySendEvent call; it stays null until
	/// then, or if creation fails.
	/// </summary>
	ObjectModelBrowser browser;

	public void _KrugScriptLoad( ScriptModule module )
	{
		//определим переменные в рамках скрипта
		Module = module;
		Client = (ScriptDescriptor)module.Client;
		//Запросим аргументы
		_Value_UserName = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "91f80792-ed64-40f9-aefc-a3bb637a60a4" ) );
		_Description = ( (ArgumentEngineWithBoundValues)Module.ArgumentEngine ).GetBoundValue( new Guid( "10f9d2b5-4670-4a44-aa7d-952f98cb6228" ) );
		//Добавим подписку если начало выполнения по умолчанию
		if ( Module.ArgumentEngine.GetArgument( new Guid( "91f80792-ed64-40f9-aefc-a3bb637a60a4" ) ).IsStartScript && ( _Value_UserName != null ) ) _Value_UserName.Advise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "10f9d2b5-4670-4a44-aa7d-952f98cb6228" ) ).IsStartScript && ( _Description != null ) ) _Description.Advise( this );

		_StartUserCode();
	}

	/// <summary>
	/// Removes only the subscriptions added at load, by repeating the same IsStartScript and null
	/// tests.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();

		if ( Module.ArgumentEngine.GetArgument( new Guid( "91f80792-ed64-40f9-aefc-a3bb637a60a4" ) ).IsStartScript && ( _Value_UserName != null ) ) _Value_UserName.Unadvise( this );
		if ( Module.ArgumentEngine.GetArgument( new Guid( "10f9d2b5-4670-4a44-aa7d-952f98cb6228" ) ).IsStartScript && ( _Description != null ) ) _Description.Unadvise( this );
	}

	/// <summary>
	/// Runs after all subscriptions are made; if CreateOnClient throws, the warning is logged and
	/// browser stays null.
	/// </summary>
	void _StartUserCode()
	{
		try
		{
            browser = ObjectModelBrowser.CreateOnClient(Client);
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
	/// Every notification, from either argument, makes one send attempt; errors escaping it are
	/// logged as warnings.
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

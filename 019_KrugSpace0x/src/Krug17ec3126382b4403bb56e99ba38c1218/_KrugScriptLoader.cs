/*
 * Sends an alarm-service event whenever a watched script argument changes. _KrugScriptLoad binds
 * two arguments by Guid, Low and Value_UserName. It subscribes this object to each one that is
 * bound and flagged as start-script, then creates an ObjectModelBrowser in _StartUserCode. A
 * change notification arrives in OnAttributeChanged, which calls MySendEvent to report the change
 * for the script's tree node. _Stop removes the subscriptions under the same tests, so the host
 * must call _KrugScriptLoad before _Stop or any property.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.File;
using Krug.Tools.Binding;
using Krug.Tools.Collections;
using Krug.Tools.DiagnosticsManager;
using Krug.Tools.Logging;
using Krug.Tools.Parsing;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.DataTableCollection;

using Krug.ObjectModel;
using Krug.ObjectModel.Core;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.FunctionalBlocks;
using Krug.ObjectModel.Script;
using Krug.ObjectModel.Messaging;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Metadata;
using Krug.ObjectModel.ExportProvider;
using Krug.ObjectModel.Licensing.Tools;
using Krug.ObjectModel.AlarmServiceInterfaces;


namespace Krug17ec3126382b4403bb56e99ba38c1218 
{
	// ======================================================
	
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		
		/// <summary>
		/// Both are set once in _KrugScriptLoad. Module lets _Stop reach the argument engine again,
		/// and Client is the event source and the name used in trace lines.
		/// </summary>
		private  ScriptDescriptor Client;
		private  ScriptModule Module;
		// =============================
		
		private BoundValue _Low;
		/// <summary>
		/// When the argument is unbound, reading returns the value of a fresh Single-typed
		/// AttributeValue instead of throwing, and writes are silently dropped.
		/// </summary>
		public float Low
		{
			get
			{
				if( _Low == null )
					return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			set
			{
				if( _Low != null )
					_Low.SetValue( new AttributeValue( value ) );
			}
		}
		
		
		
		/// <summary>
		/// Read-only text that starts every event message; when unbound it reads as a fresh
		/// String-typed AttributeValue.
		/// </summary>
		private BoundValue _Value_UserName;
		public string Value_UserName
		{
			get
			{
				if( _Value_UserName == null )
					return new AttributeValue( AttributeValue.TypeCode.String ).AsString;
				return _Value_UserName.GetValue().AsString;
			}
		}
		
		
		
		/// <summary>
		/// Set in _StartUserCode and read by MySendEvent; it stays null if CreateOnClient threw.
		/// </summary>
		ObjectModelBrowser browser;
		
		
		// =============================
		/// <summary>
		/// Отправляет события уставки.
		/// </summary>
		void MySendEvent()
		{
			try
			{
				// If browser is null, this line throws and the catch below only writes a trace
				// line, so no event is sent.
				ObjectTreeNode node = browser.Node;
				// Блокируем события для самой папки
				if( !node.Parent.IsFolder )
				{
					string itemName = node.FullName;
					// The message is Value_UserName followed by fixed text about the lower warning
					// limit; 3 and 500 are passed to SendSimpleEvent unchanged.
					AlarmServiceHelper.SendSimpleEvent(Client, itemName, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{
				// Failures go to Trace with a timestamp and the script's full name, not to
				// Log.System, and are not rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}		
		
		
		
		// =============================
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// GetBoundValue may yield null, and every later use of _Low and _Value_UserName checks
			// for that.
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "1ab11a4d-f1a5-49f7-ae64-a96bf8300107" ) );
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "87625f0f-4653-4e42-a2c3-d64415c83300" ) );
			
			// =============================
			
			if( Module.ArgumentEngine.GetArgument( new Guid( "1ab11a4d-f1a5-49f7-ae64-a96bf8300107" ) ).IsStartScript && _Low != null )
				_Low.Advise( this );
			// Only bound, start-script arguments get a subscription; _Stop repeats these exact
			// tests so each Advise has one matching Unadvise.
			if( Module.ArgumentEngine.GetArgument( new Guid( "87625f0f-4653-4e42-a2c3-d64415c83300" ) ).IsStartScript && _Value_UserName != null )
				_Value_UserName.Advise( this );
			
			// Runs after the subscriptions are in place and creates the browser that MySendEvent
			// needs.
			_StartUserCode();
			
			// =============================
			
			
		}
		
		// =============================
		
		public void _Stop()
		{
			// User teardown runs before the unsubscribing, which mirrors the conditions in
			// _KrugScriptLoad.
			_StopUserCode();
			
			if( Module.ArgumentEngine.GetArgument( new Guid( "1ab11a4d-f1a5-49f7-ae64-a96bf8300107" ) ).IsStartScript && _Low != null )
				_Low.Unadvise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( "87625f0f-4653-4e42-a2c3-d64415c83300" ) ).IsStartScript && _Value_UserName != null )
				_Value_UserName.Unadvise( this );
			
			
		}
		
		
		
		// =============================
		/// <summary>
		/// Здесь нужно инициализировать скрипт.
		/// </summary>
		void _StartUserCode()
		{
			// A failure here is logged as a warning and swallowed, leaving browser null for later
			// events.
			try
			{
				// Получаем свойства
				browser = ObjectModelBrowser.CreateOnClient(this.Client);
			}
			catch( Exception ex1 )
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex1);
			}
		}
		
		// =============================
		/// <summary>
		/// Здесь нужно деиниализировать скрипт.
		/// </summary>
		void _StopUserCode()
		{
			// Empty hook, kept so _Stop has a place for teardown before unsubscribing.
			try
			{
				
			}
			catch( Exception ex1 )
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex1);
			}
		}
		
		
		// =============================
		
		public void OnAttributeChanged(BoundValue sender)
		{
			// Called for every advised argument; sender is ignored, so a change to either Low or
			// Value_UserName sends the same event.
			try
			{
				// Отправка сообщений при изменении
				MySendEvent();
			}
			catch( Exception ex1 )
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex1);
			}
		}
		
		
		
	}
	
	// ======================================================
}

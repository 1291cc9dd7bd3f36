/*
 * Reports changes of a bound limit by sending an alarm-service event. _KrugScriptLoad binds HiHi
 * and Value_UserName by Guid and subscribes to each one that is bound and flagged as start-script.
 * _StartUserCode then creates the ObjectModelBrowser that MySendEvent uses to find the script's
 * tree node. OnAttributeChanged sends one event for each notification, and _Stop unsubscribes
 * under the same tests, so _KrugScriptLoad must be called first.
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


namespace Krug735e7fe772344ece9fb214d414d63ce5 
{
	// ======================================================
	
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		
		/// <summary>
		/// Filled in _KrugScriptLoad; Client is the event source and the trace prefix, and Module
		/// lets _Stop reach the argument engine.
		/// </summary>
		private  ScriptDescriptor Client;
		private  ScriptModule Module;
		// =============================
		
		private BoundValue _HiHi;
		/// <summary>
		/// An unbound HiHi reads as the value of a new Single-typed AttributeValue, and assignments
		/// to it are ignored.
		/// </summary>
		public float HiHi
		{
			get
			{
				if( _HiHi == null )
					return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if( _HiHi != null )
					_HiHi.SetValue( new AttributeValue( value ) );
			}
		}
		
		
		
		/// <summary>
		/// Read-only here; its text starts every event message, with a fresh String-typed
		/// AttributeValue as the fallback.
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
		/// Remains null when browser creation fails in _StartUserCode.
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
				// With a null browser this throws, and the catch only writes a trace line, so no
				// event is sent for that change.
				ObjectTreeNode node = browser.Node;
				// Блокируем события для самой папки
				if( !node.Parent.IsFolder )
				{
					string itemName = node.FullName;
					// The message is Value_UserName plus fixed text about the upper pre-alarm
					// limit; 3 and 500 are handed to SendSimpleEvent unchanged.
					AlarmServiceHelper.SendSimpleEvent(Client, itemName, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{
				// Logged through Trace with the time and the script's full name, then swallowed.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}		
		
		
		
		// =============================
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// A null result is allowed, and each later use checks for it.
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "1ac45af6-b9c8-480a-8bc1-fbf524c43be1" ) );
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "a80c582c-e70d-4792-88a2-97ddd46dfa0f" ) );
			
			// =============================
			
			if( Module.ArgumentEngine.GetArgument( new Guid( "1ac45af6-b9c8-480a-8bc1-fbf524c43be1" ) ).IsStartScript && _HiHi != null )
				_HiHi.Advise( this );
			// Both Advise calls depend on IsStartScript and a non-null binding; _Stop repeats the
			// same two tests so subscriptions pair one to one.
			if( Module.ArgumentEngine.GetArgument( new Guid( "a80c582c-e70d-4792-88a2-97ddd46dfa0f" ) ).IsStartScript && _Value_UserName != null )
				_Value_UserName.Advise( this );
			
			// Called after the subscriptions, so the browser is built last.
			_StartUserCode();
			
			// =============================
			
			
		}
		
		// =============================
		
		public void _Stop()
		{
			// Teardown hook first, then Unadvise under the load-time conditions.
			_StopUserCode();
			
			if( Module.ArgumentEngine.GetArgument( new Guid( "1ac45af6-b9c8-480a-8bc1-fbf524c43be1" ) ).IsStartScript && _HiHi != null )
				_HiHi.Unadvise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( "a80c582c-e70d-4792-88a2-97ddd46dfa0f" ) ).IsStartScript && _Value_UserName != null )
				_Value_UserName.Unadvise( this );
			
			
		}
		
		
		
		// =============================
		/// <summary>
		/// Здесь нужно инициализировать скрипт.
		/// </summary>
		void _StartUserCode()
		{
			// Any exception from CreateOnClient is logged as a warning and swallowed, leaving
			// browser null.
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
			// Empty; _Stop calls it before unsubscribing.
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
			// The sender is not examined, so a change to HiHi or to Value_UserName produces the
			// same event.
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

/*
 * Watches a user-name argument and a description argument. On each change of a subscribed one, it
 * sends a simple alarm-service event saying the parameter description changed, prefixed with the
 * user name from Value_UserName. Loading resolves both arguments by GUID, subscribes the
 * start-script ones, then creates an object-model browser on the client, which MySendEvent later
 * uses to find the tree node to report.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Math;
using Krug.Tools.Graphics;
using Krug.Tools.Logging;

using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Alarms;
using Krug.ObjectModel.EventJournals;
using Krug.ObjectModel.Management;
using Krug.ObjectModel.Trees;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krugdce13a951e634a9d90af95316111a7cc
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
	     private ScriptDescriptor Client = null;

		private ScriptModule Module = null;

	     private BoundValue _Value_UserName = null;
		private BoundValue _Description = null;

		public string Value_UserName
		{
			get	{ if( _Value_UserName == null )  return new AttributeValue( AttributeValue.TypeCode.String ).AsString; ; return _Value_UserName.GetValue().AsString;	}
			set	{ if( _Value_UserName != null ) _Value_UserName.SetValue( new AttributeValue( value ) ); }
		}
		public string Description
		{
			// Description only matters as a trigger for OnAttributeChanged; the event text never
			// includes its value.
			get	{ if( _Description == null )  return new AttributeValue( AttributeValue.TypeCode.String ).AsString; ; return _Description.GetValue().AsString;	}
		}

		/// <summary>
		/// Set only by _StartUserCode; while it is null, MySendEvent throws on it and its own catch
		/// traces the error.
		/// </summary>
		private ObjectModelBrowser browser = null;


 	[DebuggerStepThrough]
		private void MySendEvent()
		{
		    try
		    {
                // The event is named after the browser's node and is sent only when that node's
                // parent is not a folder.
                ObjectTreeNode prop = browser.Node;
                if (!prop.Parent.IsFolder)
                {
                    string objectName = prop.FullName;
                    // The two numeric arguments are fixed at 3 and 500, and the message is
                    // Value_UserName followed by a period and a fixed sentence.
                    AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, 
                        String.Format("{0}. Изменено описание параметра.", Value_UserName));
                }
		    }
		    catch( Exception ex )
		    {
		        // Failures are traced with current time, the client's full name and the exception
		        // message, and do not propagate to the caller.
		        System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));
		    }
		}


  public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            // Each GUID must match the ones used in the Advise and Unadvise checks so that every
            // subscription made here is later removed.
            _Value_UserName  = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x91f80792, 0xed64, 0x40f9, 0xae, 0xfc, 0xa3, 0xbb, 0x63, 0x7a, 0x60, 0xa4 ) );
			_Description     = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x10f9d2b5, 0x4670, 0x4a44, 0xaa, 0x7d, 0x95, 0x2f, 0x98, 0xcb, 0x62, 0x28 ) );

            if (Module.ArgumentEngine.GetArgument(new Guid(0x91f80792, 0xed64, 0x40f9, 0xae, 0xfc, 0xa3, 0xbb, 0x63, 0x7a, 0x60, 0xa4)).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument( new Guid( 0x10f9d2b5, 0x4670, 0x4a44, 0xaa, 0x7d, 0x95, 0x2f, 0x98, 0xcb, 0x62, 0x28 ) ).IsStartScript && _Description != null ) _Description.Advise( this );

			// The browser is created only inside this call, after subscriptions are made.
			_StartUserCode();
		}



		[DebuggerStepThrough]
		public void _Stop()
		{
			// Stop code runs first; then subscriptions are removed under the same conditions that
			// added them.
			_StopUserCode();

			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x91f80792, 0xed64, 0x40f9, 0xae, 0xfc, 0xa3, 0xbb, 0x63, 0x7a, 0x60, 0xa4 ) ).IsStartScript && _Value_UserName != null ) _Value_UserName.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x10f9d2b5, 0x4670, 0x4a44, 0xaa, 0x7d, 0x95, 0x2f, 0x98, 0xcb, 0x62, 0x28 ) ).IsStartScript && _Description != null ) _Description.Unadvise( this ) ;

			}


	 #region User code

		/// <summary>
		/// Выполняется в блоке try при запуске объекта.
		/// </summary>
		[DebuggerStepThrough]
		private void _StartUserCode()
		{	
			try
			{
                // If this throws, the warning is logged and browser stays null.
                browser = ObjectModelBrowser.CreateOnClient(this.Client);
			}
			catch( Exception e )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, e );
			}
		}


		/// <summary>
		///  Выполняется в блоке try при остановке объекта.
		/// </summary>
		[DebuggerStepThrough]
		private void _StopUserCode()
		{
			try
			{
			}
			catch( Exception e )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, e );
			}
		}


		/// <summary>
		///  Выполняется в блоке try при изменении значения аргумента.
		/// </summary>
		[DebuggerStepThrough]
		public void OnAttributeChanged( BoundValue sender )
		{
			try
			{
                // Every subscribed change sends an event with no extra condition.
                MySendEvent();
			}
			catch( Exception e )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, e );
			}
		}

		#endregion
	}
}

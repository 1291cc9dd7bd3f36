/*
 * Reports changes around a LowLow argument. Whenever a subscribed argument changes, it sends a
 * simple alarm-service event naming the browsed tree node, with a fixed message about the lower
 * pre-alarm limit prefixed by the user name from Value_UserName. Loading resolves both arguments
 * by GUID, subscribes the start-script ones, then creates an object-model browser on the client
 * for MySendEvent to use.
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

namespace Kruge5853b28abbb435992a93eea96220347
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
	     private ScriptDescriptor Client = null;

		private ScriptModule Module = null;

	     private BoundValue _Value_UserName = null;
		private BoundValue _LowLow = null;

		public string Value_UserName
		{
			get	{ if( _Value_UserName == null )  return new AttributeValue( AttributeValue.TypeCode.String ).AsString; ; return _Value_UserName.GetValue().AsString;	}
			set	{ if( _Value_UserName != null ) _Value_UserName.SetValue( new AttributeValue( value ) ); }
		}
		public float LowLow
		{
			// LowLow has no setter; the event code reacts to its changes but never includes its
			// value.
			get	{ if( _LowLow == null )  return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle; ; return _LowLow.GetValue().AsSingle;	}
		}

		/// <summary>
		/// Created by _StartUserCode; while it is null, MySendEvent throws and its catch only
		/// traces.
		/// </summary>
		private ObjectModelBrowser browser = null;


 	[DebuggerStepThrough]
		private void MySendEvent()
		{
		    try
		    {
                // The event is sent only when the browser's node has a non-folder parent, and that
                // node's full name becomes the event name.
                ObjectTreeNode prop = browser.Node;
                if (!prop.Parent.IsFolder)
                {
                    string objectName = prop.FullName;
                    // The numeric arguments are fixed at 3 and 500, and the message is
                    // Value_UserName followed by a period and a fixed sentence.
                    AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, 
                        String.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
                }
		    }
		    catch( Exception ex )
		    {
		        // Failures are traced with current time, the client's full name and the message,
		        // and never reach OnAttributeChanged.
		        System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));
		    }
		}


  public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            // These GUIDs must match those in the Advise and Unadvise checks so that _Stop removes
            // exactly the subscriptions made here.
            _Value_UserName  = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x7d6da843, 0x2518, 0x4bc0, 0x9c, 0xce, 0x6f, 0xf3, 0x00, 0xce, 0x20, 0x16 ) );
			_LowLow          = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0xd3f2f816, 0x6f6f, 0x478f, 0x8b, 0x4a, 0x01, 0x22, 0x0a, 0xd9, 0x6d, 0x35 ) );

            if (Module.ArgumentEngine.GetArgument(new Guid(0x7d6da843, 0x2518, 0x4bc0, 0x9c, 0xce, 0x6f, 0xf3, 0x00, 0xce, 0x20, 0x16)).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument( new Guid( 0xd3f2f816, 0x6f6f, 0x478f, 0x8b, 0x4a, 0x01, 0x22, 0x0a, 0xd9, 0x6d, 0x35 ) ).IsStartScript && _LowLow != null ) _LowLow.Advise( this );

			_StartUserCode();
		}



		[DebuggerStepThrough]
		public void _Stop()
		{
			// Stop code runs first; then each subscription is removed under the same condition
			// used when subscribing.
			_StopUserCode();

			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x7d6da843, 0x2518, 0x4bc0, 0x9c, 0xce, 0x6f, 0xf3, 0x00, 0xce, 0x20, 0x16 ) ).IsStartScript && _Value_UserName != null ) _Value_UserName.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0xd3f2f816, 0x6f6f, 0x478f, 0x8b, 0x4a, 0x01, 0x22, 0x0a, 0xd9, 0x6d, 0x35 ) ).IsStartScript && _LowLow != null ) _LowLow.Unadvise( this ) ;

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
				// A failure here is logged as a warning and leaves browser null.
				browser = ObjectModelBrowser.CreateOnClient(Client);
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
                // Every subscribed change, including one to Value_UserName itself, sends an event.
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

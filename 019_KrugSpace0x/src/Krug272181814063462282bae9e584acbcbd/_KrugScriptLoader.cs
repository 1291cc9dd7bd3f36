/*
 * Binds a script to four arguments of its host object. Whenever a subscribed argument changes
 * while both Active and Acked read true, it sends a simple alarm-service event that describes the
 * owning slot. _KrugScriptLoad keeps the module and its client descriptor, resolves each argument
 * to a BoundValue by a fixed GUID, subscribes this object to the start-script ones, then runs the
 * start user code. _Stop undoes this in reverse order. The typed properties read and write through
 * those BoundValues, and OnAttributeChanged is the callback the subscriptions invoke.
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

namespace Krug272181814063462282bae9e584acbcbd
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
	     /// <summary>
	     /// Descriptor of the host object, taken from the module on load; MySendEvent walks the
	     /// object tree up from it and also passes it as the event source.
	     /// </summary>
	     private ScriptDescriptor Client = null;

		private ScriptModule Module = null;

	     /// <summary>
	     /// Each BoundValue stays null when the argument engine returns nothing for its GUID, and
	     /// every property below then falls back to a fresh AttributeValue of the matching type
	     /// instead of throwing.
	     /// </summary>
	     private BoundValue _Name = null;
		private BoundValue _Value = null;
		private BoundValue _Acked = null;
		private BoundValue _Active = null;

		public string Name
		{
			get	{ if( _Name == null )  return new AttributeValue( AttributeValue.TypeCode.String ).AsString; ; return _Name.GetValue().AsString;	}
			// Writes are silently dropped while the bound value is null.
			set	{ if( _Name != null ) _Name.SetValue( new AttributeValue( value ) ); }
		}
		public float Value
		{
			get	{ if( _Value == null )  return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle; ; return _Value.GetValue().AsSingle;	}
			set	{ if( _Value != null ) _Value.SetValue( new AttributeValue( value ) ); }
		}
		public bool Acked
		{
			// Acked has no setter, so this script only reads it.
			get	{ if( _Acked == null )  return new AttributeValue( AttributeValue.TypeCode.Boolean ).AsBoolean; ; return _Acked.GetValue().AsBoolean;	}
		}
		public bool Active
		{
			get	{ if( _Active == null )  return new AttributeValue( AttributeValue.TypeCode.Boolean ).AsBoolean; ; return _Active.GetValue().AsBoolean;	}
			set	{ if( _Active != null ) _Active.SetValue( new AttributeValue( value ) ); }
		}



 	[DebuggerStepThrough]
		private void MySendEvent()
		{
		    try
		    {
                // The slot is two Owner steps above the client descriptor and the signal one step
                // above the slot; if the tree is shaped differently a cast throws and the catch
                // below traces it.
                ObjectTreeNode slot = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;
                ObjectTreeNode signal = (ObjectTreeNode)((ProjectItemBoundObject)slot).Owner;
                // Events go out only when the slot's owner is a real node rather than a folder.
                if (!signal.IsFolder)
                {
                    ITaggedObjectTreeNode tag = (ITaggedObjectTreeNode)signal;
                    string objectName = slot .FullName;
                    byte level = 8;
                    ScriptDescriptor script_descr = Client;

                    string name = string.Format("{0}", objectName);

                    // The event is sent at level 8, with the slot's full name as its name and the
                    // current Name and Value as payload.
                    AlarmServiceHelper.SendSimpleEvent(script_descr, name, level, 
                        Name, Value);
                }
		    }
		    catch( Exception ex )
		    {
		        // Failures are only traced, as current time, client full name and exception
		        // message, so an unexpected tree shape never escapes into the change callback.
		        System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));
		    }
		}


  public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// The cast assumes the module's client is a ScriptDescriptor.
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            // Each GUID here appears again in the Advise checks and in _Stop, and all three must
            // stay identical for an argument or its subscription is never removed.
            _Name            = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0xe5faefc1, 0xdeb7, 0x4b25, 0x90, 0x50, 0x6d, 0x6a, 0x69, 0x63, 0x4a, 0x7c ) );
			_Value           = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0xcf6bc7b0, 0x0164, 0x45ee, 0xbd, 0xe3, 0xde, 0x03, 0x08, 0x3e, 0x99, 0x94 ) );
			_Acked           = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x60f64a85, 0xea46, 0x4976, 0xab, 0x01, 0x22, 0x40, 0x66, 0x12, 0xa9, 0xca ) );
			_Active          = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0xc68c0e26, 0x13c4, 0x40be, 0xb5, 0x35, 0x58, 0xc3, 0xab, 0x38, 0x38, 0xf9 ) );

            // Only arguments flagged IsStartScript and actually bound subscribe, so only their
            // changes reach OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument(new Guid(0xe5faefc1, 0xdeb7, 0x4b25, 0x90, 0x50, 0x6d, 0x6a, 0x69, 0x63, 0x4a, 0x7c)).IsStartScript && _Name != null) _Name.Advise(this);
			if( Module.ArgumentEngine.GetArgument( new Guid( 0xcf6bc7b0, 0x0164, 0x45ee, 0xbd, 0xe3, 0xde, 0x03, 0x08, 0x3e, 0x99, 0x94 ) ).IsStartScript && _Value != null ) _Value.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( 0x60f64a85, 0xea46, 0x4976, 0xab, 0x01, 0x22, 0x40, 0x66, 0x12, 0xa9, 0xca ) ).IsStartScript && _Acked != null ) _Acked.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( 0xc68c0e26, 0x13c4, 0x40be, 0xb5, 0x35, 0x58, 0xc3, 0xab, 0x38, 0x38, 0xf9 ) ).IsStartScript && _Active != null ) _Active.Advise( this );

			// User start code runs once every bound value is resolved and subscribed.
			_StartUserCode();
		}



		[DebuggerStepThrough]
		public void _Stop()
		{
			// User stop code runs while the subscriptions still exist; then each one is removed
			// under exactly the condition that created it.
			_StopUserCode();

			if ( Module.ArgumentEngine.GetArgument( new Guid( 0xe5faefc1, 0xdeb7, 0x4b25, 0x90, 0x50, 0x6d, 0x6a, 0x69, 0x63, 0x4a, 0x7c ) ).IsStartScript && _Name != null ) _Name.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0xcf6bc7b0, 0x0164, 0x45ee, 0xbd, 0xe3, 0xde, 0x03, 0x08, 0x3e, 0x99, 0x94 ) ).IsStartScript && _Value != null ) _Value.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x60f64a85, 0xea46, 0x4976, 0xab, 0x01, 0x22, 0x40, 0x66, 0x12, 0xa9, 0xca ) ).IsStartScript && _Acked != null ) _Acked.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0xc68c0e26, 0x13c4, 0x40be, 0xb5, 0x35, 0x58, 0xc3, 0xab, 0x38, 0x38, 0xf9 ) ).IsStartScript && _Active != null ) _Active.Unadvise( this ) ;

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
                // Any subscribed change, including a change to Active or Acked themselves, sends
                // an event only when both flags read true at that moment.
                if (Active && Acked)
                {
                    MySendEvent();
                }
			}
			catch( Exception e )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, e );
			}
		}

		#endregion
	}
}

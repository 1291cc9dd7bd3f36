/*
 * Exposes nine arguments of its host object as typed properties, resolving each by a fixed GUID on
 * load and subscribing to those marked as start-script arguments. It also derives four alarm
 * limits from a nominal value. ChangeOnPercent shifts a value up or down by a percentage of
 * itself. SetLimits writes the two outer limits from the alarm percentage and the two inner ones
 * from the warning percentage, each scaled by a coefficient. On load, after subscribing, the start
 * user code calls SetName; _Stop runs the stop user code and then unsubscribes.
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

namespace Kruge232a7dff2c74a98a773d799e8dbd106
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
	     /// <summary>
	     /// Descriptor of the host object, taken from the module in _KrugScriptLoad.
	     /// </summary>
	     private ScriptDescriptor Client = null;

		private ScriptModule Module = null;

	     /// <summary>
	     /// Each of these is null when the argument engine returns nothing for its GUID; the
	     /// matching property then reads a fresh typed AttributeValue and ignores writes.
	     /// </summary>
	     private BoundValue _Name = null;
		private BoundValue _MeasureUnit = null;
		private BoundValue _Description = null;
		private BoundValue _HiHi = null;
		private BoundValue _Hi = null;
		private BoundValue _Low = null;
		private BoundValue _LowLow = null;
		private BoundValue _kI = null;
		private BoundValue _kU = null;

		public string Name
		{
			get	{ if( _Name == null )  return new AttributeValue( AttributeValue.TypeCode.String ).AsString; ; return _Name.GetValue().AsString;	}
			set	{ if( _Name != null ) _Name.SetValue( new AttributeValue( value ) ); }
		}
		public string MeasureUnit
		{
			get	{ if( _MeasureUnit == null )  return new AttributeValue( AttributeValue.TypeCode.String ).AsString; ; return _MeasureUnit.GetValue().AsString;	}
			set	{ if( _MeasureUnit != null ) _MeasureUnit.SetValue( new AttributeValue( value ) ); }
		}
		public string Description
		{
			get	{ if( _Description == null )  return new AttributeValue( AttributeValue.TypeCode.String ).AsString; ; return _Description.GetValue().AsString;	}
			set	{ if( _Description != null ) _Description.SetValue( new AttributeValue( value ) ); }
		}
		/// <summary>
		/// HiHi, Hi, Low and LowLow are written together by SetLimits.
		/// </summary>
		public float HiHi
		{
			get	{ if( _HiHi == null )  return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle; ; return _HiHi.GetValue().AsSingle;	}
			set	{ if( _HiHi != null ) _HiHi.SetValue( new AttributeValue( value ) ); }
		}
		public float Hi
		{
			get	{ if( _Hi == null )  return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle; ; return _Hi.GetValue().AsSingle;	}
			set	{ if( _Hi != null ) _Hi.SetValue( new AttributeValue( value ) ); }
		}
		public float Low
		{
			get	{ if( _Low == null )  return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle; ; return _Low.GetValue().AsSingle;	}
			set	{ if( _Low != null ) _Low.SetValue( new AttributeValue( value ) ); }
		}
		public float LowLow
		{
			get	{ if( _LowLow == null )  return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle; ; return _LowLow.GetValue().AsSingle;	}
			set	{ if( _LowLow != null ) _LowLow.SetValue( new AttributeValue( value ) ); }
		}
		public float kI
		{
			get	{ if( _kI == null )  return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle; ; return _kI.GetValue().AsSingle;	}
			set	{ if( _kI != null ) _kI.SetValue( new AttributeValue( value ) ); }
		}
		public float kU
		{
			get	{ if( _kU == null )  return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle; ; return _kU.GetValue().AsSingle;	}
			set	{ if( _kU != null ) _kU.SetValue( new AttributeValue( value ) ); }
		}


 	/// <summary>
 	/// Returns value shifted by percent of itself. For example, value 200 with percent 10 gives 180
 	/// when substract is true and 220 otherwise. Because the shift scales with value, a zero value
 	/// stays zero and a negative value moves the other way: -200 with percent 10 and substract
 	/// false gives -220.
 	/// </summary>
 	[DebuggerStepThrough]
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
            if (substract) return value - (percent * value / 100f);
            else return value + (percent * value / 100f);
		}


 	/// <summary>
 	/// Writes all four limits from one nominal value. With nominal 100, warning 10, alarm 20 and
 	/// coef 1 the result is HiHi 120, Hi 110, Low 90, LowLow 80, and coef 2 doubles each to 240,
 	/// 220, 180 and 160. The order HiHi, Hi, Low, LowLow from high to low holds only when nominal
 	/// and coef are positive and alarm_percent is at least warning_percent, which is itself
 	/// non-negative; a negative nominal or coef reverses it.
 	/// </summary>
 	[DebuggerStepThrough]
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
		    // Each assignment goes through a property setter, so a limit whose argument is unbound
		    // is skipped while the others are still written.
		    HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
		    Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
		    Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
		    LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}


  public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            // Every GUID here appears again in the Advise and Unadvise checks below, and all three
            // must stay identical for each argument.
            _Name            = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x206a3f55, 0xf462, 0x4a67, 0xb9, 0x89, 0x3a, 0xcb, 0xc5, 0x04, 0xb1, 0xd7 ) );
			_MeasureUnit     = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x5067dbd1, 0xe995, 0x4ec8, 0x8f, 0x8e, 0x1c, 0x23, 0x41, 0x7e, 0x9c, 0xc8 ) );
			_Description     = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x2a773935, 0xeb9e, 0x46f6, 0x9c, 0x76, 0x9d, 0x71, 0x91, 0xcf, 0x8b, 0x90 ) );
			_HiHi            = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0xe098f128, 0x1945, 0x4a95, 0x8c, 0xe2, 0xc2, 0x2c, 0xda, 0x52, 0xaf, 0x12 ) );
			_Hi              = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x4a4fd019, 0x33bb, 0x4521, 0xa2, 0x2f, 0x2f, 0x80, 0x56, 0x7c, 0x77, 0x37 ) );
			_Low             = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0xb1747d42, 0xc9d4, 0x45f9, 0xb3, 0xd9, 0xd3, 0x9e, 0x7d, 0xd2, 0x43, 0x26 ) );
			_LowLow          = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0xbcb7a7ce, 0xa999, 0x42c2, 0x82, 0x63, 0x42, 0xd7, 0x4f, 0xe4, 0x1c, 0xf8 ) );
			_kI              = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x20a11ca3, 0xa769, 0x4eb3, 0xb9, 0x24, 0x1d, 0x24, 0x25, 0xb5, 0x86, 0xbc ) );
			_kU              = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( 0x99347c52, 0x5e01, 0x48fa, 0x97, 0x1a, 0x82, 0x24, 0x20, 0xee, 0x9c, 0x20 ) );

            // Only start-script arguments subscribe, and only when their bound value exists.
            if (Module.ArgumentEngine.GetArgument(new Guid(0x206a3f55, 0xf462, 0x4a67, 0xb9, 0x89, 0x3a, 0xcb, 0xc5, 0x04, 0xb1, 0xd7)).IsStartScript && _Name != null) _Name.Advise(this);
			if( Module.ArgumentEngine.GetArgument( new Guid( 0x5067dbd1, 0xe995, 0x4ec8, 0x8f, 0x8e, 0x1c, 0x23, 0x41, 0x7e, 0x9c, 0xc8 ) ).IsStartScript && _MeasureUnit != null ) _MeasureUnit.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( 0x2a773935, 0xeb9e, 0x46f6, 0x9c, 0x76, 0x9d, 0x71, 0x91, 0xcf, 0x8b, 0x90 ) ).IsStartScript && _Description != null ) _Description.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( 0xe098f128, 0x1945, 0x4a95, 0x8c, 0xe2, 0xc2, 0x2c, 0xda, 0x52, 0xaf, 0x12 ) ).IsStartScript && _HiHi != null ) _HiHi.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( 0x4a4fd019, 0x33bb, 0x4521, 0xa2, 0x2f, 0x2f, 0x80, 0x56, 0x7c, 0x77, 0x37 ) ).IsStartScript && _Hi != null ) _Hi.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( 0xb1747d42, 0xc9d4, 0x45f9, 0xb3, 0xd9, 0xd3, 0x9e, 0x7d, 0xd2, 0x43, 0x26 ) ).IsStartScript && _Low != null ) _Low.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( 0xbcb7a7ce, 0xa999, 0x42c2, 0x82, 0x63, 0x42, 0xd7, 0x4f, 0xe4, 0x1c, 0xf8 ) ).IsStartScript && _LowLow != null ) _LowLow.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( 0x20a11ca3, 0xa769, 0x4eb3, 0xb9, 0x24, 0x1d, 0x24, 0x25, 0xb5, 0x86, 0xbc ) ).IsStartScript && _kI != null ) _kI.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( 0x99347c52, 0x5e01, 0x48fa, 0x97, 0x1a, 0x82, 0x24, 0x20, 0xee, 0x9c, 0x20 ) ).IsStartScript && _kU != null ) _kU.Advise( this );

			// User start code runs last, so anything it calls sees the resolved bound values.
			_StartUserCode();
		}



		[DebuggerStepThrough]
		public void _Stop()
		{
			// Stop code runs before subscriptions are removed, and the removal conditions mirror
			// the ones used in _KrugScriptLoad.
			_StopUserCode();

			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x206a3f55, 0xf462, 0x4a67, 0xb9, 0x89, 0x3a, 0xcb, 0xc5, 0x04, 0xb1, 0xd7 ) ).IsStartScript && _Name != null ) _Name.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x5067dbd1, 0xe995, 0x4ec8, 0x8f, 0x8e, 0x1c, 0x23, 0x41, 0x7e, 0x9c, 0xc8 ) ).IsStartScript && _MeasureUnit != null ) _MeasureUnit.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x2a773935, 0xeb9e, 0x46f6, 0x9c, 0x76, 0x9d, 0x71, 0x91, 0xcf, 0x8b, 0x90 ) ).IsStartScript && _Description != null ) _Description.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0xe098f128, 0x1945, 0x4a95, 0x8c, 0xe2, 0xc2, 0x2c, 0xda, 0x52, 0xaf, 0x12 ) ).IsStartScript && _HiHi != null ) _HiHi.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x4a4fd019, 0x33bb, 0x4521, 0xa2, 0x2f, 0x2f, 0x80, 0x56, 0x7c, 0x77, 0x37 ) ).IsStartScript && _Hi != null ) _Hi.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0xb1747d42, 0xc9d4, 0x45f9, 0xb3, 0xd9, 0xd3, 0x9e, 0x7d, 0xd2, 0x43, 0x26 ) ).IsStartScript && _Low != null ) _Low.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0xbcb7a7ce, 0xa999, 0x42c2, 0x82, 0x63, 0x42, 0xd7, 0x4f, 0xe4, 0x1c, 0xf8 ) ).IsStartScript && _LowLow != null ) _LowLow.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x20a11ca3, 0xa769, 0x4eb3, 0xb9, 0x24, 0x1d, 0x24, 0x25, 0xb5, 0x86, 0xbc ) ).IsStartScript && _kI != null ) _kI.Unadvise( this ) ;
			if ( Module.ArgumentEngine.GetArgument( new Guid( 0x99347c52, 0x5e01, 0x48fa, 0x97, 0x1a, 0x82, 0x24, 0x20, 0xee, 0x9c, 0x20 ) ).IsStartScript && _kU != null ) _kU.Unadvise( this ) ;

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
                // SetName runs inside the try, so an exception from it is logged as a warning and
                // loading still finishes.
                SetName();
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
			}
			catch( Exception e )
			{
				Log.System.TraceData( TraceEventType.Warning, 0, e );
			}
		}

		#endregion
	}
}

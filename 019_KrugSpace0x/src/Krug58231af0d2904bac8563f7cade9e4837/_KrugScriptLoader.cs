/*
 * Keeps AbsValue equal to kI * kU * Value. _KrugScriptLoad binds four float arguments by Guid and
 * subscribes this object to each one that is bound and flagged as start-script. Any such change
 * calls OnAttributeChanged, which reads all three factors and writes the product back.
 * _StartUserCode and _StopUserCode are empty hooks, and _Stop removes the subscriptions under the
 * same tests. _KrugScriptLoad must run before _Stop or any property use.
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


namespace Krug58231af0d2904bac8563f7cade9e4837 
{
	// ======================================================
	
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		
		/// <summary>
		/// Client is only assigned here; Module is kept so _Stop can query the argument engine
		/// again.
		/// </summary>
		private  ScriptDescriptor Client;
		private  ScriptModule Module;
		// =============================
		
		private BoundValue _Value;
		/// <summary>
		/// Read-only input; when unbound it reads as the value of a fresh Single-typed
		/// AttributeValue.
		/// </summary>
		public float Value
		{
			get
			{
				if( _Value == null )
					return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle;
				return _Value.GetValue().AsSingle;
			}
		}
		
		
		
		private BoundValue _AbsValue;
		/// <summary>
		/// Written by OnAttributeChanged; when the argument is unbound the setter does nothing, so
		/// the computed product is discarded.
		/// </summary>
		public float AbsValue
		{
			get
			{
				if( _AbsValue == null )
					return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle;
				return _AbsValue.GetValue().AsSingle;
			}
			set
			{
				if( _AbsValue != null )
					_AbsValue.SetValue( new AttributeValue( value ) );
			}
		}
		
		
		
		private BoundValue _kI;
		/// <summary>
		/// kI and kU are read-only factors that fall back the same way as Value when unbound.
		/// </summary>
		public float kI
		{
			get
			{
				if( _kI == null )
					return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle;
				return _kI.GetValue().AsSingle;
			}
		}
		
		
		
		private BoundValue _kU;
		public float kU
		{
			get
			{
				if( _kU == null )
					return new AttributeValue( AttributeValue.TypeCode.Single ).AsSingle;
				return _kU.GetValue().AsSingle;
			}
		}
		
		
		
		
		
		// =============================
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// Each of the four lookups may yield null, and the getters, the setter and the Advise
			// tests all guard against it.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "b715b04d-21bb-4212-9394-c4cea9224c78" ) );
			
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "8632e134-c37b-45c5-b2fc-349ddc54f5ae" ) );
			
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "d350de04-39ac-43b3-8de3-5ee73b1af64d" ) );
			
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "6e1473c6-04df-4047-84ec-200b93cd10ff" ) );
			
			// =============================
			
			if( Module.ArgumentEngine.GetArgument( new Guid( "b715b04d-21bb-4212-9394-c4cea9224c78" ) ).IsStartScript && _Value != null )
				_Value.Advise( this );
			// Only bound, start-script arguments are subscribed. A factor that is not subscribed
			// is still read in the product, but a change to it alone does not recompute AbsValue.
			if( Module.ArgumentEngine.GetArgument( new Guid( "8632e134-c37b-45c5-b2fc-349ddc54f5ae" ) ).IsStartScript && _AbsValue != null )
				_AbsValue.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( "d350de04-39ac-43b3-8de3-5ee73b1af64d" ) ).IsStartScript && _kI != null )
				_kI.Advise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( "6e1473c6-04df-4047-84ec-200b93cd10ff" ) ).IsStartScript && _kU != null )
				_kU.Advise( this );
			
			// Called last; it has nothing to initialise in this script.
			_StartUserCode();
			
			// =============================
			
			
		}
		
		// =============================
		
		public void _Stop()
		{
			// The four Unadvise tests mirror the Advise tests in _KrugScriptLoad and must stay in
			// step with them, so that exactly the subscriptions made there are removed.
			_StopUserCode();
			
			if( Module.ArgumentEngine.GetArgument( new Guid( "b715b04d-21bb-4212-9394-c4cea9224c78" ) ).IsStartScript && _Value != null )
				_Value.Unadvise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( "8632e134-c37b-45c5-b2fc-349ddc54f5ae" ) ).IsStartScript && _AbsValue != null )
				_AbsValue.Unadvise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( "d350de04-39ac-43b3-8de3-5ee73b1af64d" ) ).IsStartScript && _kI != null )
				_kI.Unadvise( this );
			if( Module.ArgumentEngine.GetArgument( new Guid( "6e1473c6-04df-4047-84ec-200b93cd10ff" ) ).IsStartScript && _kU != null )
				_kU.Unadvise( this );
			
			
		}
		
		
		
		// =============================
		/// <summary>
		/// Здесь нужно инициализировать скрипт.
		/// </summary>
		void _StartUserCode()
		{
			// Empty body; the try/catch only keeps the same shape as the other hooks.
			try
			{
				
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
			// Recomputes from the current values of all three factors, not just the argument in
			// sender.
			try
			{
				// Example: kI = 2, kU = 100, Value = 1.5 gives AbsValue = 300. Float
				// multiplication never throws, so a product too large for float becomes infinity
				// and is stored as such.
				AbsValue = kI * kU * Value;
			}
			catch( Exception ex1 )
			{
				// An exception while reading or writing a bound value is logged as a warning and
				// not passed back to the notifier.
				Log.System.TraceData(TraceEventType.Warning, 0, ex1);
			}
		}
		
		
		
	}
	
	// ======================================================
}

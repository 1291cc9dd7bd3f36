/*
 * Copies three bound script arguments into three others: Serial into Number, Dev_address into
 * NetAddress, and Date into ReleaseDate. _KrugScriptLoad looks up all six BoundValue fields by id
 * in the module's argument engine. It subscribes this object to those whose argument is flagged
 * IsStartScript, then runs the copy once. After that, each subscribed change arrives in
 * OnAttributeChanged, which repeats the same copy. _Stop removes the subscriptions with the same
 * flag tests, so the load and stop checks must stay in step.
 */
namespace Krug2647b91f94b34964ac8d66f368c2dd34
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using Krug.Tools;
	using Krug.Tools.Binding;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.Values;
	using Krug.Tools.Logging;
	using Krug.Tools.Security;
	using Krug.ObjectModel;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.Core;
	using Krug.ObjectModel.Parameters;
	using Krug.ObjectModel.Security;
	using Krug.ObjectModel.Values;
	using Krug.ObjectModel.ShortcutLinking;
	using Krug.ObjectModel.Reports;
	using Krug.ObjectModel.SchemeScriptManaging;
	using Krug.ObjectModel.SchemeScriptManaging.Events;
	using Krug.ObjectModel.References;
	using Krug.ObjectModel.Binding;
	using Krug.ObjectModel.DataAccess;
	using Krug.ObjectModel.DataAcquisition;
	using Krug.ObjectModel.WebService;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.History;
	using Krug.ObjectModel.TaskService;
	using Krug.ObjectModel.UI;

	/// <summary>
	/// Because it derives from MarshalByRefObject, a host in another application domain reaches it
	/// through a proxy. The object is also its own change callback, passed to Advise and Unadvise.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region arguments

		/// <summary>
		/// Corresponds to {#2c962eb3-71fd-4483-9d9c-c2eaeeca14b5}
		/// </summary>
		public string Number
		{
			get
			{
				// An unbound argument reads as the default of a new String-typed AttributeValue
				// instead of throwing, so the copy still runs when a source is missing.
				if( _Number == null ) return (new AttributeValue( AttributeValue.TypeCode.String )).AsString;
				else return _Number.GetValue().AsString;
			}
			set
			{
				// A write to an unbound argument is dropped without error. Otherwise each write
				// wraps the value in a new AttributeValue.
				if( _Number != null ) _Number.SetValue( new AttributeValue(value) );
			}
		}

		/// <summary>
		/// Corresponds to {#6c4eb932-bc15-4ee7-9bcb-e80d8401e216}
		/// </summary>
		public float NetAddress
		{
			get
			{
				if( _NetAddress == null ) return (new AttributeValue( AttributeValue.TypeCode.Single )).AsSingle;
				else return _NetAddress.GetValue().AsSingle;
			}
			set
			{
				if( _NetAddress != null ) _NetAddress.SetValue( new AttributeValue(value) );
			}
		}

		/// <summary>
		/// Corresponds to {#c28785fe-756b-4a41-970d-c8747cdc934d}
		/// </summary>
		public string ReleaseDate
		{
			get
			{
				if( _ReleaseDate == null ) return (new AttributeValue( AttributeValue.TypeCode.String )).AsString;
				else return _ReleaseDate.GetValue().AsString;
			}
			set
			{
				if( _ReleaseDate != null ) _ReleaseDate.SetValue( new AttributeValue(value) );
			}
		}

		/// <summary>
		/// Corresponds to {#e7cb44cc-4a50-4ab7-a478-e250d5527605}
		/// </summary>
		public string Serial
		{
			get
			{
				// Serial, Date and Dev_address have only getters. In this script they are sources,
				// read again on every copy.
				if( _Serial == null ) return (new AttributeValue( AttributeValue.TypeCode.String )).AsString;
				else return _Serial.GetValue().AsString;
			}

		}

		/// <summary>
		/// Corresponds to {#cec66339-5cbd-4f23-940d-53b765900a3b}
		/// </summary>
		public string Date
		{
			get
			{
				if( _Date == null ) return (new AttributeValue( AttributeValue.TypeCode.String )).AsString;
				else return _Date.GetValue().AsString;
			}

		}

		/// <summary>
		/// Corresponds to {#9e1e59b9-4846-4f3c-bede-8e0a33d65fff}
		/// </summary>
		public float Dev_address
		{
			get
			{
				if( _Dev_address == null ) return (new AttributeValue( AttributeValue.TypeCode.Single )).AsSingle;
				else return _Dev_address.GetValue().AsSingle;
			}

		}
		#endregion


		#region retain fields
		
		/// <summary>
		/// Cast with as, so it is null when module.Client is not a ScriptDescriptor.
		/// </summary>
		private ScriptDescriptor Client;

		private ScriptModule Module;

		/// <summary>
		/// There is one BoundValue per argument. Each stays null when the engine has no bound value
		/// for that id, and the properties and Advise checks test for that.
		/// </summary>
		private BoundValue _Number;

		private BoundValue _NetAddress;

		private BoundValue _ReleaseDate;

		private BoundValue _Serial;

		private BoundValue _Date;

		private BoundValue _Dev_address;

		#endregion


		#region KrugScriptSupport
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = module.Client as ScriptDescriptor;

			// The engine is cast with as, so an engine that is not an
			// ArgumentEngineWithBoundValues gives null and this call throws. All six lookups rely
			// on the bound-value engine.
			_Number = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("2c962eb3-71fd-4483-9d9c-c2eaeeca14b5") );
			_NetAddress = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("6c4eb932-bc15-4ee7-9bcb-e80d8401e216") );
			_ReleaseDate = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("c28785fe-756b-4a41-970d-c8747cdc934d") );
			_Serial = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("e7cb44cc-4a50-4ab7-a478-e250d5527605") );
			_Date = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("cec66339-5cbd-4f23-940d-53b765900a3b") );
			_Dev_address = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("9e1e59b9-4846-4f3c-bede-8e0a33d65fff") );

			// Only arguments flagged IsStartScript get a change subscription. Changes to any other
			// argument never reach OnAttributeChanged.
			if( Module.ArgumentEngine.GetArgument(new Guid("2c962eb3-71fd-4483-9d9c-c2eaeeca14b5")).IsStartScript && _Number != null )
				_Number.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("6c4eb932-bc15-4ee7-9bcb-e80d8401e216")).IsStartScript && _NetAddress != null )
				_NetAddress.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("c28785fe-756b-4a41-970d-c8747cdc934d")).IsStartScript && _ReleaseDate != null )
				_ReleaseDate.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("e7cb44cc-4a50-4ab7-a478-e250d5527605")).IsStartScript && _Serial != null )
				_Serial.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("cec66339-5cbd-4f23-940d-53b765900a3b")).IsStartScript && _Date != null )
				_Date.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("9e1e59b9-4846-4f3c-bede-8e0a33d65fff")).IsStartScript && _Dev_address != null )
				_Dev_address.Advise(this);

			 // The first copy is made here, after subscribing. Later copies come only from
			 // OnAttributeChanged.
			 _StartUserCode();
		}

		public void _Stop() 
		{
			 // User stop code runs first, while the subscriptions are still live. The unsubscribe
			 // tests repeat the load-time tests, so each Advise gets a matching Unadvise as long
			 // as IsStartScript has not changed in between.
			 _StopUserCode();
			if( Module.ArgumentEngine.GetArgument(new Guid("2c962eb3-71fd-4483-9d9c-c2eaeeca14b5")).IsStartScript && _Number != null )
				_Number.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("6c4eb932-bc15-4ee7-9bcb-e80d8401e216")).IsStartScript && _NetAddress != null )
				_NetAddress.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("c28785fe-756b-4a41-970d-c8747cdc934d")).IsStartScript && _ReleaseDate != null )
				_ReleaseDate.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("e7cb44cc-4a50-4ab7-a478-e250d5527605")).IsStartScript && _Serial != null )
				_Serial.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("cec66339-5cbd-4f23-940d-53b765900a3b")).IsStartScript && _Date != null )
				_Date.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("9e1e59b9-4846-4f3c-bede-8e0a33d65fff")).IsStartScript && _Dev_address != null )
				_Dev_address.Unadvise(this);
		}

		#endregion

		#region generated UserCode

		private void  _StartUserCode()
		{
			try
			{ 
				// Example: if Serial reads "A12" and Dev_address reads 3.0, Number becomes "A12"
				// and NetAddress 3.0. A throw in one assignment skips the ones after it, and the
				// catch only logs a warning.
				Number=Serial;
				NetAddress=Dev_address;
				ReleaseDate=Date;
								
						
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			}			
		}

		private void _StopUserCode()
		{
			try
			{
				
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			}			
		}

		/// <summary>
		/// The sender is not examined. Whichever subscribed value changed, all three pairs are
		/// copied again in the same order.
		/// </summary>
		public void OnAttributeChanged( BoundValue sender ) 
		{
			try
			{
				Number=Serial;
NetAddress=Dev_address;
ReleaseDate=Date;		
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			};
		}
		#endregion
	}
}

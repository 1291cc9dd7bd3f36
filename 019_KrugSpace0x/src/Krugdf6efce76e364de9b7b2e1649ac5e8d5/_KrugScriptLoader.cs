/*
 * Raises a fixed-text information alarm event whenever a subscribed argument changes, naming the
 * event's object by Device_Name. At load the two bound values, Device_Name and Device_ku, are
 * looked up by id, and those whose argument is flagged IsStartScript are subscribed. _Stop removes
 * the subscriptions with the same tests. The start and stop user code do nothing, so every event
 * comes from OnAttributeChanged.
 */
namespace Krugdf6efce76e364de9b7b2e1649ac5e8d5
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

	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region arguments

		/// <summary>
		/// Corresponds to {#4ef97fc3-b0ac-4a81-9529-98e9146a7a24}
		/// </summary>
		public string Device_Name
		{
			get
			{
				// With no bound value, the name reads as the default of a String-typed
				// AttributeValue, and the event is sent under that default.
				if( _Device_Name == null ) return (new AttributeValue( AttributeValue.TypeCode.String )).AsString;
				else return _Device_Name.GetValue().AsString;
			}
			set
			{
				if( _Device_Name != null ) _Device_Name.SetValue( new AttributeValue(value) );
			}
		}

		/// <summary>
		/// Corresponds to {#dc818da0-356e-4f2f-9b46-c2c2b5db8c93}
		/// </summary>
		public float Device_ku
		{
			get
			{
				// A getter-only Single read through AsSingle. In this script it serves only as a
				// change source; the event text does not use it.
				if( _Device_ku == null ) return (new AttributeValue( AttributeValue.TypeCode.Single )).AsSingle;
				else return _Device_ku.GetValue().AsSingle;
			}

		}
		#endregion


		#region retain fields
		
		private ScriptDescriptor Client;

		private ScriptModule Module;

		private BoundValue _Device_Name;

		private BoundValue _Device_ku;

		#endregion


		#region KrugScriptSupport
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = module.Client as ScriptDescriptor;

			// Both lookups cast the engine with as, so they depend on an
			// ArgumentEngineWithBoundValues being present.
			_Device_Name = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("4ef97fc3-b0ac-4a81-9529-98e9146a7a24") );
			_Device_ku = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("dc818da0-356e-4f2f-9b46-c2c2b5db8c93") );

			// A subscription exists only for arguments flagged IsStartScript, and only those can
			// trigger the event.
			if( Module.ArgumentEngine.GetArgument(new Guid("4ef97fc3-b0ac-4a81-9529-98e9146a7a24")).IsStartScript && _Device_Name != null )
				_Device_Name.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("dc818da0-356e-4f2f-9b46-c2c2b5db8c93")).IsStartScript && _Device_ku != null )
				_Device_ku.Advise(this);

			 _StartUserCode();
		}

		public void _Stop() 
		{
			 // The empty user stop code runs first. The unsubscribe tests then mirror the
			 // load-time tests so each Advise is paired with an Unadvise.
			 _StopUserCode();
			if( Module.ArgumentEngine.GetArgument(new Guid("4ef97fc3-b0ac-4a81-9529-98e9146a7a24")).IsStartScript && _Device_Name != null )
				_Device_Name.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("dc818da0-356e-4f2f-9b46-c2c2b5db8c93")).IsStartScript && _Device_ku != null )
				_Device_ku.Unadvise(this);
		}

		#endregion

		#region generated UserCode

		private void  _StartUserCode()
		{
			try
			{ 
								
						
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

		public void OnAttributeChanged( BoundValue sender ) 
		{
			try
			{
				// Sent on every subscribed change, whichever argument it was. The format string
				// has no placeholders and no arguments, so the text is passed unchanged, with
				// EventTypes.Information and 500 as given.
				AlarmServiceHelper.SendSimpleEvent(Client,Device_Name,EventTypes.Information,500,System.String.Format("Изменен коэффициэнт трансформации по напряжению."));			
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			};
		}
		#endregion
	}
}

/*
 * Raises a fixed-text information alarm event each time a subscribed argument changes, using
 * Device_Name as the event's object name. Load looks up Device_Name and Device_ki and subscribes
 * those whose argument is flagged IsStartScript; _Stop unsubscribes them with the same tests. The
 * start and stop user code contain only empty try blocks, so all the work happens in
 * OnAttributeChanged.
 */
namespace Krugcb1074680ef042e9b52343cd9ffd66e3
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
				// An unbound name reads as the default of a String-typed AttributeValue, and the
				// event is then sent under that default.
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
		public float Device_ki
		{
			get
			{
				// A read-only Single that acts as a change source for OnAttributeChanged. The
				// event text does not include it.
				if( _Device_ki == null ) return (new AttributeValue( AttributeValue.TypeCode.Single )).AsSingle;
				else return _Device_ki.GetValue().AsSingle;
			}

		}
		#endregion


		#region retain fields
		
		private ScriptDescriptor Client;

		private ScriptModule Module;

		private BoundValue _Device_Name;

		private BoundValue _Device_ki;

		#endregion


		#region KrugScriptSupport
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = module.Client as ScriptDescriptor;

			// Both lookups cast the engine with as and depend on it supporting bound values.
			_Device_Name = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("4ef97fc3-b0ac-4a81-9529-98e9146a7a24") );
			_Device_ki = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("dc818da0-356e-4f2f-9b46-c2c2b5db8c93") );

			// Each argument is subscribed only when flagged IsStartScript. An unflagged one
			// produces no events.
			if( Module.ArgumentEngine.GetArgument(new Guid("4ef97fc3-b0ac-4a81-9529-98e9146a7a24")).IsStartScript && _Device_Name != null )
				_Device_Name.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("dc818da0-356e-4f2f-9b46-c2c2b5db8c93")).IsStartScript && _Device_ki != null )
				_Device_ki.Advise(this);

			 _StartUserCode();
		}

		public void _Stop() 
		{
			 // User stop code runs before the unsubscribes, so it would still see live
			 // subscriptions.
			 _StopUserCode();
			if( Module.ArgumentEngine.GetArgument(new Guid("4ef97fc3-b0ac-4a81-9529-98e9146a7a24")).IsStartScript && _Device_Name != null )
				_Device_Name.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("dc818da0-356e-4f2f-9b46-c2c2b5db8c93")).IsStartScript && _Device_ki != null )
				_Device_ki.Unadvise(this);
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
				// Fires for a change to either subscribed argument without checking which one.
				// String.Format gets no arguments, and the text has no placeholders, so it passes
				// through unchanged. Client, Device_Name, EventTypes.Information and 500 go to
				// SendSimpleEvent as given.
				AlarmServiceHelper.SendSimpleEvent(Client,Device_Name,EventTypes.Information,500,System.String.Format("Изменен коэффициэнт трансформации по току."));			
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			};
		}
		#endregion
	}
}

using System;
using System.Runtime;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.DisplayStates;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Historian;
using Krug.ObjectModel.IntranetFactory;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.ReportServiceInterfaces;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Reports = Krug.ObjectModel.Reports;

namespace Krug94e41bf2c790497595294fb1b0b8f7a1
{
	/// <summary>
	/// Script that reports to the event server whenever a bound argument changes, sending the user
	/// name with a fixed note that a parameter's description was edited.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, 	// Required for working in the remote environment
		IValueChangedCallback, 				// Required for working scripts with "Произошло изменение" event
		IStandartScript						// Required for working scripts with standart event mechanism
	{

		ScriptDescriptor Client; // Reference to a client that uses the script
		ScriptModule Module; // Reference to the ScriptModule that is performing the execution
 
		public string Value_UserName
		{
			get
			{
				if (_Value_UserName == null) return new AttributeValue( AttributeValue.TypeCode.Empty ).AsString; else return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));
			}
		}

		public string Description
		{
			get
			{
				if (_Description == null) return new AttributeValue( AttributeValue.TypeCode.Empty ).AsString; else return _Description.GetValue().AsString;
			}
		}


		BoundValue _Value_UserName;
		BoundValue _Description;

		ObjectModelBrowser browser;
		
		/// <summary>
		/// Sends one event only when the browsed node's parent is not a folder; any failure is
		/// traced with the time and client name rather than thrown.
		/// </summary>
		private void MySendEvent()
		{
			try
			{	
				
				// browser is null if CreateOnClient failed at start, so this line then throws and
				// the catch below traces it.
				ObjectTreeNode node = browser.Node;
				
				if (!node.Parent.IsFolder)
				{
					string objName = node.FullName;
					
					// The numbers 3 and 500 are passed as they stand; the text starts with the
					// current Value_UserName, or with the empty-value string when that argument is
					// unbound.
					AlarmServiceHelper.SendSimpleEvent(Client, objName, 3, 500, String.Format("{0}. Изменено описание параметра.",  Value_UserName));
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}",System.DateTime.Now, this.Client.FullName, ex.Message));
			}
		}
		#region _KrugScriptLoad
		// DO NOT CHANGE THIS FUNCTION
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			ArgumentEngineWithBoundValues argEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			
			// Connecting the argument variable and an attribute
			_Value_UserName = argEngine.GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			
			_Description = argEngine.GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
			

			// Subscribing on arguments changing events
			// Otherwise script won't be stated automatically when arguments are changing!
			if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			// Subscribing to both arguments means a change to either one triggers
			// OnAttributeChanged and so an event.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
				_Description.Advise(this);
			
			// Calling user code entry function
			_StartUserCode();
		}
		// DO NOT CHANGE THIS FUNCTION
		public void _Stop()
		{
			// Stopping user code
			_StopUserCode();
			
			// Dealed with subscription on arguments changing events
			// Otherwise script will be stated automatically when arguments are changing!
			if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
				_Description.Unadvise(this);
		}
		#endregion
		// UserCodeEntry
		// Init function called on Script Loading
		private void _StartUserCode()
		{
			try
			{
				// The browser is created once at load and reused by every later event; if this
				// fails the script keeps running and logs only a warning.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
			}
		}

		// UserCodeExit
		// Called on script exit
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
			}
		}

		// OnAttributeChanged
		// Called when any script argument(attribute bound) changing
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// Every change of any subscribed argument sends an event, with no check of which
				// argument changed.
				MySendEvent();
				
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
			}
		}
	}
}

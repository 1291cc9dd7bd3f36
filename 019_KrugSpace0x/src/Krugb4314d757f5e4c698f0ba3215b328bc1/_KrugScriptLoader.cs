using System;
using System.Diagnostics;
using System.Runtime;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.DisplayStates;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Historian;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.ReportServiceInterfaces;

namespace Krugb4314d757f5e4c698f0ba3215b328bc1
{
	/// <summary>
	/// Script that reports a parameter's alarm state to the event server each time a subscribed
	/// argument changes.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, 	// Required for working in the remote environment
		IValueChangedCallback, 				// Required for working scripts with "Произошло изменение" event
		IStandartScript						// Required for working scripts with standart event mechanism
	{

		ScriptDescriptor Client; // Reference to a client that uses the script
		ScriptModule Module; // Reference to the ScriptModule that is performing the execution
		public string ActiveSubCondition
		{
			get
			{
				if (_ActiveSubCondition == null) return new AttributeValue( AttributeValue.TypeCode.Empty ).AsString; else return _ActiveSubCondition.GetValue().AsString;
			}
		}


		public float Value
		{
			get
			{
				if (_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null) _Value.SetValue(new AttributeValue(value));
			}
		}


		public string Name
		{
			get
			{
				if (_Name == null) return new AttributeValue( AttributeValue.TypeCode.Empty ).AsString; else return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null) _Name.SetValue(new AttributeValue(value));
			}
		}


		BoundValue _ActiveSubCondition;
		BoundValue _Value;
		BoundValue _Name;

		private void MySendEvent()
		{
			try
			{
				// The script's owner's owner is taken as the parameter object, and its own owner
				// decides whether the event is sent; either cast throws if the tree differs, and
				// that is caught below.
				ObjectTreeNode owner = (ObjectTreeNode)Client.Owner.Owner;
				ObjectTreeNode node = (ObjectTreeNode)owner.Owner;
				
				if (node.IsFolder == false)
				{
					string objName = owner.FullName;
					
					// Maps the active sub-condition text to the state code sent with the event.
					// The comparison is exact and case-sensitive, and any other text, including an
					// empty string, is sent as 1.
					byte st = 0;

					if (ActiveSubCondition == "НАГ") st = 5; 
					else if (ActiveSubCondition == "НПГ") st = 3; 
					else if (ActiveSubCondition == "ВПГ") st = 2;
					else if (ActiveSubCondition == "ВАГ") st = 4;
					else if (ActiveSubCondition == "Uncertain") st = 7;
					else if (ActiveSubCondition == "Bad") st = 6;
					else st = 1;

					// The event carries the parameter's full name, the state code, and the current
					// Name and Value arguments.
					AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", objName),
						st, Name, Value);
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}",System.DateTime.Now, this.Client.FullName, e.Message));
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
			_ActiveSubCondition = argEngine.GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			
			_Value = argEngine.GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			
			_Name = argEngine.GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
			

			// Subscribing on arguments changing events
			// Otherwise script won't be stated automatically when arguments are changing!
			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
				_ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
				_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
				_Name.Advise(this);
			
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
			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
				_ActiveSubCondition.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
				_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
				_Name.Unadvise(this);
		}
		#endregion
		// UserCodeEntry
		// Init function called on Script Loading
		private void _StartUserCode()
		{
			try
			{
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
				// Sends on every change of any subscribed argument, so a value change with an
				// unchanged condition also produces an event.
				MySendEvent();
                
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
			}
		}
	}
}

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

namespace Krug79cdd6e5f0c34e0994c596723c77efc1
{
	/// <summary>
	/// Script that reports to the event server when an active alarm has been acknowledged.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, 	// Required for working in the remote environment
		IValueChangedCallback, 				// Required for working scripts with "Произошло изменение" event
		IStandartScript						// Required for working scripts with standart event mechanism
	{

		ScriptDescriptor Client; // Reference to a client that uses the script
		ScriptModule Module; // Reference to the ScriptModule that is performing the execution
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


		/// <summary>
		/// Read-only here: the script only watches acknowledgement and never sets it.
		/// </summary>
		public bool Acked
		{
			get
			{
				if (_Acked == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; else return _Acked.GetValue().AsBoolean;
			}
		}


		public bool Active
		{
			get
			{
				if (_Active == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; else return _Active.GetValue().AsBoolean;
			}
			set
			{
				if (_Active != null) _Active.SetValue(new AttributeValue(value));
			}
		}


		BoundValue _Name;
		BoundValue _Value;
		BoundValue _Acked;
		BoundValue _Active;

		private void MySendEvent()
		{
			try
			{
				// The same owner chain is used as in the alarm-state script; the event is skipped
				// when the parameter sits directly in a folder.
				ObjectTreeNode owner = (ObjectTreeNode)Client.Owner.Owner;
				ObjectTreeNode node = (ObjectTreeNode)owner.Owner;
				
				if (node.IsFolder == false)
				{
					ITaggedObjectTreeNode keyNode = (ITaggedObjectTreeNode)node;
					string objName = owner.FullName;

					// State code 8 is always sent, so this event type stands apart from the
					// alarm-state codes 1 to 7.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", objName),
						8, Name, Value);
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
			_Name = argEngine.GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			
			_Value = argEngine.GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			
			_Acked = argEngine.GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			
			_Active = argEngine.GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
			

			// Subscribing on arguments changing events
			// Otherwise script won't be stated automatically when arguments are changing!
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
				_Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
				_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
				_Acked.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
				_Active.Advise(this);
			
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
			if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
				_Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
				_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
				_Acked.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
				_Active.Unadvise(this);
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
                // Проверка активности и подтверждения параметра перед посылкой сообщения на сервер событий
                if(Active  && Acked)
                    MySendEvent();

			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
			}
		}
	}
}

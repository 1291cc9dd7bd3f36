/*
 * Sends an alarm-service event with a fixed code when a bound pair of flags are both true.
 * _KrugScriptLoad resolves four script arguments by GUID into BoundValue fields and subscribes
 * this object to each one flagged IsStartScript; _Stop unsubscribes with the same checks. A change
 * to any subscribed argument reaches OnAttributeChanged. That method reads Active and Acked and,
 * only when both are true, calls MySendEvent. MySendEvent reports Name and Value for the script's
 * grandparent node. Exceptions are traced or logged as warnings and never propagate to the caller.
 */
#pragma warning disable 1634, 1691
#pragma warning disable 105, 162

namespace Krug69bcced346fd47c99832300ad2c6cc88
{
	using System;
	using System.Diagnostics;
	using System.Linq;
	using System.Xml.Serialization;
	using System.IO.Packaging;

	using System.ServiceModel;
	using System.ServiceModel.Activation;
	using System.Xml.Serialization;

    using Microsoft.Win32;

	using Krug.ObjectModel.Trends.Configuration;

    using Krug.ObjectModel.Lang;
    using Krug.ObjectModel.Reports;
    using Krug.ObjectModel.Conversions;
	using Krug.Tools.Logging;
	using Krug.ObjectModel.ConfigurationTools;
	using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.Tools.Communication;
    using Krug.Tools.Scripting;
	using Krug.Tools.Ximl;
	using Krug.ObjectModel.TypeLibrary;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.ObjectModel.QualityData.TransferObjects;

	using Krug.ObjectModel.Lang;
	using Krug.ObjectModel.Conversions;
	using Krug.Tools.Drawing;
	using Krug.ObjectModel.Trends;
	using Krug.Tools.InformationGathering.Monitoring;
	using Krug.ObjectModel.Reports.DataSources;
	using Krug.ObjectModel.Alarms;
	using Krug.ObjectModel.Lang;
	using Krug.ObjectModel.TagUsages;
	using Krug.ObjectModel.Constraints;
	using Krug.ObjectModel.Constraints.TransferObjects;
	using Krug.ObjectModel.AlarmServiceTypes;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.Plugins.Customization.QualityData;
	using Krug.Tools.InformationGathering;
	using Krug.Tools.Naming;
	using Krug.ObjectModel.Reports;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.X509;
	using Krug.ObjectModel.Lang;
	using Krug.ObjectModel.Projects;
	using Krug.Tools.Time;
	using Krug.ObjectModel.TagUsages;
	using Krug.ObjectModel.QualityData;
	using Krug.ObjectModel.Customization.Subsystems.QualityData;
	using Krug.ObjectModel.TimeBasedRules;
	using Krug.Tools.Connections;
	using Krug.ObjectModel.DataSource;
	using Krug.ObjectModel.Alarms;
	using Krug.ObjectModel.WcfHelpers;
	using Krug.ObjectModel.Security;
	using Krug.ObjectModel.Alarms;
	using Krug.ObjectModel.TimeBasedRules;
	using Krug.Tools.Platforms;
	using Krug.Tools.Versioning;
    


	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
// START USER CODE (Specify your using directives here)
// END USER CODE

		private ScriptDescriptor Client;
		/// <summary>
		/// Assigned in _KrugScriptLoad; _Stop reads it again to repeat the argument checks, so a
		/// load must come first.
		/// </summary>
		private ScriptModule Module;


		/// <summary>
		/// Each BoundValue is null when its GUID has no binding, and the properties below guard
		/// every access with that null check.
		/// </summary>
		private BoundValue _Name;
		private BoundValue _Value;
		private BoundValue _Acked;
		private BoundValue _Active;		

		public string Name
		{
			get 
			{
				// An unbound Name reads as the AsString of a new String-typed AttributeValue
				// rather than throwing.
				if (_Name == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.String)).AsString;
				}
				else
				{
					return _Name.GetValue().AsString;
				}
			}
			set 
			{
				if (_Name != null)
				{
					_Name.SetValue(new AttributeValue(value));
				}
			}
		}
		
		public float Value
		{
			get 
			{
				if (_Value == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.Single)).AsSingle;
				}
				else
				{
					return _Value.GetValue().AsSingle;
				}
			}
			// Writes to an unbound Value are dropped without error.
			set 
			{
				if (_Value != null)
				{
					_Value.SetValue(new AttributeValue(value));
				}
			}
		}
		
		/// <summary>
		/// Acked is read-only here, so this script can test it but never change it.
		/// </summary>
		public bool Acked
		{
			get 
			{
				if (_Acked == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.Boolean)).AsBoolean;
				}
				else
				{
					return _Acked.GetValue().AsBoolean;
				}
			}
		}
		
		public bool Active
		{
			get 
			{
				// When unbound, Active reads as the default of a Boolean AttributeValue, and the
				// condition in OnAttributeChanged uses that result directly.
				if (_Active == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.Boolean)).AsBoolean;
				}
				else
				{
					return _Active.GetValue().AsBoolean;
				}
			}
			set 
			{
				if (_Active != null)
				{
					_Active.SetValue(new AttributeValue(value));
				}
			}
		}
  /// <summary>
  /// Sends only when the grandparent's owner is not a folder. Failed casts or nulls along the Owner
  /// chain are caught and traced, and no event goes out.
  /// </summary>
  private void MySendEvent() 
		{
			try 
			{ 
				ScriptDescriptor client = Client; 
				ObjectTreeNode dataSource = (ObjectTreeNode) client.Owner.Owner; 
				ObjectTreeNode dataSourceParent = (ObjectTreeNode)dataSource.Owner; 
				  
			  if (!dataSourceParent.IsFolder)
				{
					
					// This cast also acts as a check: if the parent does not implement
					// ITaggedObjectTreeNode it throws, the catch below runs and no event is sent.
					ITaggedObjectTreeNode groupNode = (ITaggedObjectTreeNode)dataSourceParent; 


					String msgSender = dataSource.FullName;
					

					// Unlike a per-condition mapping, every event from this script carries the
					// same code, 8.
					byte msgConst = 8;


  
				 // Name and Value come through the properties, so unbound arguments are sent as
				 // their type defaults.
				 AlarmServiceHelper.SendSimpleEvent(client, String.Format("{0}", msgSender),	 
					msgConst, 
					(string) (Name), 
					(float) (Value));

				}
			}
			catch(Exception ex) 
			{
				// Written as "time - client full name::message"; the exception is swallowed here,
				// so OnAttributeChanged's own catch never sees it.
				System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}  
		}
		/// <summary>
		/// Resolves all four bindings before subscribing, and subscribes before _StartUserCode, so
		/// notifications may use any property once this returns.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_Name = Module.ArgumentEngine.GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = Module.ArgumentEngine.GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = Module.ArgumentEngine.GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = Module.ArgumentEngine.GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

			// Subscribes only for arguments that are flagged IsStartScript and bound; _Stop
			// mirrors this exact condition so subscriptions stay balanced.
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
			{
				_Name.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
			{
				_Value.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
			{
				_Acked.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
			{
				_Active.Advise(this);
			}


			_StartUserCode();
		}
		public void _Stop()
		{
			// User stop code runs while the subscriptions are still active; unsubscribing follows.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
			{
				_Name.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
			{
				_Value.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
			{
				_Acked.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
			{
				_Active.Unadvise(this);
			}
		}
		
		
		
		/// <summary>
		/// Empty user section; any exception would be logged as a warning and loading would still
		/// finish.
		/// </summary>
		private void _StartUserCode()
		{
// START USER CODE (Specify your code here.)
				try
		{

		  	
		}
		catch(Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}

// END USER CODE
		}
		
		private void _StopUserCode()
		{
// START USER CODE (Specify your code here.)
				try
		{
			  	
		}
		catch(Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	
// END USER CODE
		}
		
		/// <summary>
		/// Runs for a change of any subscribed argument, not only Active or Acked. Each such change
		/// while both flags are true sends another event, so a Name or Value change in that state
		/// also produces one.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
// START USER CODE (Specify your code here.)
			try
		{
		 		
			// Both flags are read fresh from their bindings; if either is unbound its Boolean
			// default decides the result.
			if(Active && Acked) {

			MySendEvent();
			}
		}
		catch(Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	
// END USER CODE
		}
// START USER CODE (Specify your code here.)
// END USER CODE


	}
}

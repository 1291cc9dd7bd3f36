/*
 * Turns changes of three bound script arguments into alarm-service events. _KrugScriptLoad
 * resolves each argument by GUID into a BoundValue and subscribes this object to those flagged
 * IsStartScript; _Stop repeats the same checks to unsubscribe. Every notification reaches
 * OnAttributeChanged, which calls MySendEvent. MySendEvent maps the ActiveSubCondition text to a
 * byte code and sends it with Name and Value for the script's grandparent node. Failures go to the
 * trace or the system log and are not rethrown.
 */
#pragma warning disable 1634, 1691
#pragma warning disable 105, 162

namespace Krug0c1ac2129f284bb4b2659db5d6323516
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
		/// Set once in _KrugScriptLoad together with Client; _Stop reads it again, so _Stop must
		/// not run before a load.
		/// </summary>
		private ScriptModule Module;


		/// <summary>
		/// Each field stays null when its GUID has no bound value, and every property below checks
		/// for that before touching it.
		/// </summary>
		private BoundValue _ActiveSubCondition;
		private BoundValue _Value;
		private BoundValue _Name;		

		public string ActiveSubCondition
		{
			get 
			{
				// With no binding the getter does not throw; it returns the AsString of a freshly
				// built AttributeValue of String type.
				if (_ActiveSubCondition == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.String)).AsString;
				}
				else
				{
					return _ActiveSubCondition.GetValue().AsString;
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
			// A write to an unbound Value is silently dropped, so setting this property never
			// fails for a missing binding.
			set 
			{
				if (_Value != null)
				{
					_Value.SetValue(new AttributeValue(value));
				}
			}
		}
		
		public string Name
		{
			get 
			{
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
  /// <summary>
  /// Only sends when the script's grandparent node sits under a non-folder parent. Any cast or null
  /// failure along the Owner chain is caught below and only traced.
  /// </summary>
  private void MySendEvent() 
		{
			try 
			{ 
				ScriptDescriptor client = Client; 
				// The grandparent of the script descriptor is taken as the event source; if it or
				// its owner is not an ObjectTreeNode, the cast throws and no event is sent.
				ObjectTreeNode dataSource = (ObjectTreeNode) client.Owner.Owner; 
				ObjectTreeNode dataSourceParent = (ObjectTreeNode)dataSource.Owner; 
				  
			  if (!dataSourceParent.IsFolder)
				{

					string msgSender = dataSource.FullName;

					
					// Stays 1 when ActiveSubCondition matches none of the cases, including null or
					// an empty string, since the switch has no default branch.
					byte spc = 1;
					String c = ActiveSubCondition;

               
					// Matching is exact and case-sensitive, so for example "Bad" gives 6 while
					// "bad" keeps the default 1.
					switch(c )
					{
						case "НАГ" : 
							spc = 5;
							break;
						case "НПГ" :
							spc = 3;
							break;
						case "ВПГ" :
							spc = 2;
							break;
						case "ВАГ" :
							spc = 4;
							break;
						case "Uncertain" :
							spc = 7;
							break;
						case "Bad" :
							spc = 6;
							break;
					}

					 

					// Name and Value are read through the properties, so unbound arguments are
					// sent as their type defaults.
					AlarmServiceHelper.SendSimpleEvent(	
					client, String.Format("{0}", msgSender),	
					spc, 
					(string) Name, 
						(float) Value);
				}
			}
			catch(Exception ex) 
			{
				// The trace line has the form "time - client full name::exception message"; the
				// exception itself is not rethrown.
				System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}  
		}
		/// <summary>
		/// Bindings are resolved and subscriptions made before _StartUserCode runs, so the whole
		/// set is in place when user start code executes.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_ActiveSubCondition = Module.ArgumentEngine.GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = Module.ArgumentEngine.GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = Module.ArgumentEngine.GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

			// Subscribes only when the argument is flagged IsStartScript and actually bound; _Stop
			// must use the identical condition so every Advise gets a matching Unadvise.
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
			{
				_ActiveSubCondition.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
			{
				_Value.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
			{
				_Name.Advise(this);
			}


			_StartUserCode();
		}
		public void _Stop()
		{
			// User stop code runs first, while this object is still subscribed to the bound
			// values.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
			{
				_ActiveSubCondition.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
			{
				_Value.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
			{
				_Name.Unadvise(this);
			}
		}
		
		
		
		/// <summary>
		/// Any exception here is logged as a warning, so _KrugScriptLoad still completes.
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
		/// Any change of any subscribed argument sends a new event, whichever one triggered it; the
		/// sender is not examined.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
// START USER CODE (Specify your code here.)
			try
		{
			  	
		MySendEvent();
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

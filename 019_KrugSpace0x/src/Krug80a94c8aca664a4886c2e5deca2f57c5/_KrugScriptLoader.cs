/*
 * Sends a fixed-text alarm-service event whenever either of two bound script arguments changes.
 * _KrugScriptLoad resolves Value_UserName and Description by GUID, subscribes to those flagged
 * IsStartScript, and then runs _StartUserCode. _StartUserCode creates an ObjectModelBrowser for
 * the client. MySendEvent takes its node from that browser, checks that the node's parent is not a
 * folder, and sends a message built from Value_UserName. Errors are traced or logged and never
 * rethrown.
 */
#pragma warning disable 1634, 1691
#pragma warning disable 105, 162

namespace Krug80a94c8aca664a4886c2e5deca2f57c5
{
	using System;
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System.IO.Packaging;

	using System.ServiceModel;
	using System.ServiceModel.Activation;
	using System.Xml.Serialization;

    using Microsoft.Win32;

	using Krug.ObjectModel.Trends.Configuration;

    using Krug.ObjectModel;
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
		/// Set in _KrugScriptLoad; _Stop relies on it to repeat the argument checks, so a load must
		/// happen first.
		/// </summary>
		private ScriptModule Module;


		private BoundValue _Value_UserName;
		private BoundValue _Description;
     /// <summary>
     /// Created in _StartUserCode and read by MySendEvent; if creation failed it stays null, and
     /// MySendEvent's access then throws into its own catch.
     /// </summary>
     private ObjectModelBrowser browser;	

		public string Value_UserName
		{
			get 
			{
				if (_Value_UserName == null)
				{
					// Without a binding the value reads as the AsString of a new String-typed
					// AttributeValue, so the message below still formats.
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.String)).AsString;
				}
				else
				{
					return _Value_UserName.GetValue().AsString;
				}
			}
			set 
			{
				if (_Value_UserName != null)
				{
					_Value_UserName.SetValue(new AttributeValue(value));
				}
			}
		}
		
		/// <summary>
		/// Description has no setter and its value is not used in the message; a change to it only
		/// triggers a send when it is subscribed.
		/// </summary>
		public string Description
		{
			get 
			{
				if (_Description == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.String)).AsString;
				}
				else
				{
					return _Description.GetValue().AsString;
				}
			}
		}
  /// <summary>
  /// Uses the browser's node rather than the descriptor's Owner chain and tests Parent.IsFolder;
  /// nothing is sent when that parent is a folder.
  /// </summary>
  private void MySendEvent() 
			{
			try 
			{ 
				ObjectTreeNode dataSource  = browser.Node;
			  if (!dataSource.Parent.IsFolder)
				{
					string msgSender = dataSource.FullName;


					// The message is Value_UserName followed by the fixed sentence, for example
					// "Pump1. " plus that text when the user name is "Pump1"; 3 and 500 are passed
					// through as given.
					AlarmServiceHelper.SendSimpleEvent(Client, msgSender, 3, 500,
						String.Format("{0}. Изменено описание параметра.", Value_UserName));

				}
			}
			catch(Exception ex) 
			{
				// Logged as "time - client full name::message" and swallowed, so the caller's
				// catch is not reached.
				System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}  
		}
		/// <summary>
		/// Subscriptions are made before _StartUserCode creates the browser, so the browser exists
		/// only after this method returns.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_Value_UserName = Module.ArgumentEngine.GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = Module.ArgumentEngine.GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

			// Subscribes only when the argument is flagged IsStartScript and bound; _Stop uses the
			// same test so each Advise is undone.
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
			{
				_Value_UserName.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
			{
				_Description.Advise(this);
			}


			_StartUserCode();
		}
		public void _Stop()
		{
			// User stop code runs before the two Unadvise calls, while notifications can still
			// arrive.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
			{
				_Value_UserName.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
			{
				_Description.Unadvise(this);
			}
		}
		
		
		
		private void _StartUserCode()
		{
// START USER CODE (Specify your code here.)
				try
		{
			// A failure here is logged as a warning and leaves browser null, and loading still
			// completes.
			browser = ObjectModelBrowser.CreateOnClient(Client);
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
		/// Every change of either subscribed argument sends one event, without looking at which one
		/// changed.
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

/*
 * Binds two script arguments, the writable Low limit and a read-only user name, through the
 * module's argument engine, and sends a simple event to the alarm service when a subscribed value
 * changes. _KrugScriptLoad resolves both bound values by fixed GUIDs, advises this object for
 * arguments flagged IsStartScript, then creates the object-model browser. OnAttributeChanged
 * receives every change and calls MySendEvent, which uses the browser's node and the current user
 * name. _Stop runs the stop hook first and then unadvises with the load-time conditions. The TRACE
 * define keeps the System.Diagnostics.Trace call compiled in.
 */
#define TRACE
using System;
using Krug.ObjectModel.GenericObjects;

using System.Linq;

using Krug.GenericObjects;
using Krug.GenericObjects.LocalSqlDbProvider;
using Krug.ObjectModel;
using Krug.ObjectModel.Alarm;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.AttributeHandling.AttributeListSetManaging;
using Krug.ObjectModel.AttributeHandling.AttributeSelect;
using Krug.ObjectModel.AttributeHandling.AttributeWatching;
using Krug.ObjectModel.BasicTypes;
using Krug.ObjectModel.Communication;
using Krug.ObjectModel.DeviceHandling;
using Krug.ObjectModel.Equipment;
using Krug.ObjectModel.Logging;
using Krug.ObjectModel.Preferences;
using Krug.ObjectModel.Protection;
using Krug.ObjectModel.Protection.AdmittanceCrises;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Reports.Wellcome;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.SecurityManaging;
using Krug.ObjectModel.TaskHandling;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.Users;
using Krug.ObjectModel.VariableTemplate;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Conversions;
using Krug.Tools.CsvLogging;
using Krug.Tools.GenericObjects;
using Krug.Tools.Logging;
using Krug.Tools.Reports;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Sets;
using Krug.Tools.Sets.Big;
using Krug.Tools.Strings;
using Krug.Tools.Trends;
using Krug.Tools.Trends.Logging;
using Krug.Tools.Trends.TryingToInsert;
using Krug.Tools.Trends.Watching;
using Krug.Tools.Automation;
using Krug.Tools.Automation.ObjectModel;
using Krug.Tools.Automation.ServiceRoutine;
using Krug.Tools.Printing;
using Krug.Tools.XmlCollections;
using Krug.Tools.OslSubsystem;



namespace Krugfd9c6200205f4cb28a561f177c5f6268
{
	/// <summary>
	/// MarshalByRefObject makes the instance reachable by reference across application domains;
	/// IValueChangedCallback is the notification entry used by bound values.
	/// </summary>
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Taken from module.Client at load; used as event sender, browser client and name in trace
		/// output.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;

			
			/// <summary>
			/// Null until load, and afterwards if no binding exists for the GUID.
			/// </summary>
			private BoundValue _Low;
			
      public Single Low
      {
        get
        {
          // Unbound, yields an empty Single AttributeValue's value rather than throwing.
          return (_Low == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Low.GetValue().AsSingle;
        }
        set
        {
          // Writes are discarded while no binding exists.
          if (_Low != null)
            _Low.SetValue(new AttributeValue(value));
        }
      }
		
			
			private BoundValue _Value_UserName;
			
      public String Value_UserName
      {
        get
        {
          // Read fresh each time, so events use the user name current when sent.
          return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;
        }
      }
	



		//Инициализация загрузка сценария на клиенте
		public void _KrugScriptLoad(ScriptModule module)
        {
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			
			
			// Requires the engine to be an ArgumentEngineWithBoundValues; otherwise the cast
			// throws and loading stops.
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
			

			
			// Advises only bound arguments flagged IsStartScript; _Stop checks the same pair so
			// every Advise is matched.
			if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Advise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			

		
                //Код запуска пользователя
  				_StartUserCode();
        }
        
        
        public void _Stop() 
        {
        	// Executes before unadvising, with subscriptions still active.
        	_StopUserCode();
        	
			if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Unadvise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}

        private void _StartUserCode()
        {
        	try
        	{
        		// MySendEvent reads browser.Node, so events depend on this succeeding.
        		browser = ObjectModelBrowser.CreateOnClient(Client);
        		//****************** Код запускаемый после инициализации критических к ошибкам артибутов
        		
        	}
        	catch(Exception ex)
        	{
        		// A failure is logged as a warning and loading still completes.
        		Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
        	}
        }
        
        private void _StopUserCode()
        {
        	try
        	{
        		//****************** Код выполнисмый при остановке сценария
        	}
        	catch(Exception ex)
        	{
        		Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
        	}
        }
        
        void MySendEvent()
        {
        	try
        	{
        		ObjectTreeNode node = browser.Node;
        		// Events are skipped when the node's parent is a folder.
        		if(!node.Parent.IsFolder)
        		{
        			string Source = node.FullName;
        			// The client is the sender and the node's full name is the source; the message
        			// is the user name followed by a fixed sentence saying the lower warning limit
        			// was changed.
        			AlarmServiceHelper.SendSimpleEvent(Client, Source, 3, 500, String.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
        		}
        	}
        	catch(Exception ex)
        	{
        		// Reports timestamp, client full name and exception message via
        		// System.Diagnostics.Trace.
        		System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
        	}
        }
        

        /// <summary>
        /// The sender is not examined, so changes to Low and to the user name raise the same event.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender) 
        {
            try
            {
                MySendEvent();
            }
            catch(Exception ex)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
       
        /// <summary>
        /// Assigned in _StartUserCode and read by MySendEvent.
        /// </summary>
        private ObjectModelBrowser browser;

	}
}

/*
 * Binds two script arguments, the read-only LowLow limit and a writable user name, through the
 * module's argument engine, and sends a simple event to the alarm service when a subscribed value
 * changes. _KrugScriptLoad must run first: it resolves both bound values by fixed GUIDs, advises
 * this object for those flagged IsStartScript, and creates the object-model browser that
 * MySendEvent depends on. Each change reaches OnAttributeChanged, which calls MySendEvent to build
 * a message from the current user name. _Stop calls the stop hook and then unadvises under the
 * same conditions. The TRACE define keeps the System.Diagnostics.Trace call compiled in.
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



namespace Krug27256281a2104cb8b45aa25c58eddad1
{
	/// <summary>
	/// MarshalByRefObject lets the host use this instance by reference across application domains;
	/// IValueChangedCallback is how bound values call back into it.
	/// </summary>
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Taken from module.Client at load; it serves as the event sender, the browser's client
		/// and the name in trace messages.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;

			
			/// <summary>
			/// Remains null before loading or when the engine has no binding for its GUID.
			/// </summary>
			private BoundValue _LowLow;
			
      public Single LowLow
      {
        get
        {
          // Unbound, the getter yields the value of a fresh, empty Single AttributeValue rather
          // than failing.
          return (_LowLow == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _LowLow.GetValue().AsSingle;
        }
      }
		
			
			private BoundValue _Value_UserName;
			
      public String Value_UserName
      {
        get
        {
          // Queried on every access, so events always use the current user name.
          return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;
        }
        set
        {
          // Assignments are ignored while no binding exists.
          if (_Value_UserName != null)
            _Value_UserName.SetValue(new AttributeValue(value));
        }
      }
	



		//Инициализация загрузка сценария на клиенте
		public void _KrugScriptLoad(ScriptModule module)
        {
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			
			
			// Assumes the engine is an ArgumentEngineWithBoundValues; otherwise the cast throws
			// and loading stops here.
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
			

			
			// Only IsStartScript arguments that have a binding are advised; _Stop checks the same
			// two conditions so subscriptions are released one for one.
			if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			

		
                //Код запуска пользователя
  				_StartUserCode();
        }
        
        
        public void _Stop() 
        {
        	// User stop code runs before the subscriptions are removed, so callbacks may still
        	// arrive during it.
        	_StopUserCode();
        	
			if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}

        private void _StartUserCode()
        {
        	try
        	{
        		// Needed before any event can be sent, because MySendEvent reads browser.Node.
        		browser = ObjectModelBrowser.CreateOnClient(Client);
        		//****************** Код запускаемый после инициализации критических к ошибкам артибутов
        		
        	}
        	catch(Exception ex)
        	{
        		// Failures are logged as warnings and do not abort loading.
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
        		// Events are suppressed when the node's parent is a folder.
        		if(!node.Parent.IsFolder)
        		{
        			string Source = node.FullName;
        			// The client is the sender and the node's full name is the source; the message
        			// is the user name plus a fixed sentence saying the lower pre-alarm limit was
        			// changed.
        			AlarmServiceHelper.SendSimpleEvent(Client, Source, 3, 500, String.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
        		}
        	}
        	catch(Exception ex)
        	{
        		// Logs timestamp, client full name and exception message through
        		// System.Diagnostics.Trace.
        		System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
        	}
        }
        

        /// <summary>
        /// The sender argument is not used, so a change to LowLow and a change to the user name
        /// produce identical events.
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
        /// Written by _StartUserCode, read by MySendEvent.
        /// </summary>
        private ObjectModelBrowser browser;

	}
}

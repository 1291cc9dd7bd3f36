/*
 * Binds two script arguments, the read-only Hi limit and a writable user name, through the
 * module's argument engine, and sends a simple event to the alarm service whenever a subscribed
 * value changes. Loading resolves both bound values by fixed GUIDs, advises this object for
 * arguments marked IsStartScript, then creates the object-model browser. Change callbacks arrive
 * at OnAttributeChanged, which calls MySendEvent; it reads the browser's node and the current user
 * name to compose the event. _Stop runs the stop hook first and then unadvises with the same
 * conditions used at load. The TRACE define keeps the System.Diagnostics.Trace call in MySendEvent
 * compiled.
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



namespace Krug3382fc5b178c402d8c3dadbcccd36e5a
{
	/// <summary>
	/// As a MarshalByRefObject it is reached by reference across application domains; as an
	/// IValueChangedCallback it receives value-change notifications.
	/// </summary>
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Assigned from module.Client at load and used as event sender, browser client and trace
		/// label.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;

			
			/// <summary>
			/// Null before loading, and also after it when the engine supplies no binding for the
			/// GUID.
			/// </summary>
			private BoundValue _Hi;
			
      public Single Hi
      {
        get
        {
          // Without a binding, returns what an empty Single AttributeValue gives instead of
          // throwing.
          return (_Hi == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Hi.GetValue().AsSingle;
        }
      }
		
			
			private BoundValue _Value_UserName;
			
      public String Value_UserName
      {
        get
        {
          // Fetched on each access, so the event text reflects the user name at send time.
          return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;
        }
        set
        {
          // Silently ignored when no binding exists.
          if (_Value_UserName != null)
            _Value_UserName.SetValue(new AttributeValue(value));
        }
      }
	



		//Инициализация загрузка сценария на клиенте
		public void _KrugScriptLoad(ScriptModule module)
        {
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			
			
			// The cast assumes an ArgumentEngineWithBoundValues; any other engine type throws here
			// and ends loading.
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
			

			
			// Advises only arguments flagged IsStartScript that have a binding; _Stop repeats the
			// check so every subscription is released.
			if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Advise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			

		
                //Код запуска пользователя
  				_StartUserCode();
        }
        
        
        public void _Stop() 
        {
        	// Runs before unadvising, so subscriptions are still live during the stop hook.
        	_StopUserCode();
        	
			if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}

        private void _StartUserCode()
        {
        	try
        	{
        		// Has to succeed for MySendEvent to work, since it reads browser.Node.
        		browser = ObjectModelBrowser.CreateOnClient(Client);
        		//****************** Код запускаемый после инициализации критических к ошибкам артибутов
        		
        	}
        	catch(Exception ex)
        	{
        		// Errors are logged as warnings; loading still finishes.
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
        		// No event is sent when the node's parent is a folder.
        		if(!node.Parent.IsFolder)
        		{
        			string Source = node.FullName;
        			// Uses the client as sender and the node's full name as source; the text is
        			// the user name followed by a fixed sentence saying the upper warning limit
        			// was changed.
        			AlarmServiceHelper.SendSimpleEvent(Client, Source, 3, 500, String.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
        		}
        	}
        	catch(Exception ex)
        	{
        		// Writes timestamp, client full name and exception message to
        		// System.Diagnostics.Trace.
        		System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
        	}
        }
        

        /// <summary>
        /// Ignores sender, so changes to Hi and to the user name send the same event.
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
        /// Created in _StartUserCode and used by MySendEvent.
        /// </summary>
        private ObjectModelBrowser browser;

	}
}

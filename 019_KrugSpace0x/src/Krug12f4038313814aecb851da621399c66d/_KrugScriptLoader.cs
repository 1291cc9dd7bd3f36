/*
 * Binds two script arguments, the single-precision HiHi limit and a user name string, through the
 * module's argument engine, and sends a simple event to the alarm service when a subscribed value
 * changes. The host calls _KrugScriptLoad first: it resolves both bound values by fixed GUIDs,
 * subscribes this object to those flagged IsStartScript, then creates the object-model browser.
 * OnAttributeChanged is the change callback and hands off to MySendEvent, which reads the
 * browser's node and the current user name. _Stop runs the stop hook and then removes the same
 * subscriptions. The TRACE define keeps the System.Diagnostics.Trace call in MySendEvent compiled
 * in.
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



namespace Krug12f4038313814aecb851da621399c66d
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets the host call this object by reference across an
	/// application domain boundary; the callback interface lets bound values notify it.
	/// </summary>
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Cast from module.Client at load; used to create the browser, as the event sender and in
		/// trace text.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;

			
			/// <summary>
			/// Null until _KrugScriptLoad runs, and stays null if the engine returns no binding for
			/// the GUID.
			/// </summary>
			private BoundValue _HiHi;
			
      public Single HiHi
      {
        get
        {
          // With no binding, the getter returns the value of a new, empty Single AttributeValue
          // instead of throwing.
          return (_HiHi == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _HiHi.GetValue().AsSingle;
        }
        set
        {
          // Writes are dropped while no binding exists.
          if (_HiHi != null)
            _HiHi.SetValue(new AttributeValue(value));
        }
      }
		
			
			private BoundValue _Value_UserName;
			
      public String Value_UserName
      {
        get
        {
          // Read on every access, so each event carries the user name current at send time.
          return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;
        }
      }
	



		//Инициализация загрузка сценария на клиенте
		public void _KrugScriptLoad(ScriptModule module)
        {
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			
			
			// The cast requires the engine to be an ArgumentEngineWithBoundValues; any other
			// engine makes the cast throw and stops loading here.
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
			

			
			// Subscribes only arguments flagged IsStartScript that are also bound; _Stop repeats
			// the same test, so each Advise gets a matching Unadvise.
			if(Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			

		
                //Код запуска пользователя
  				_StartUserCode();
        }
        
        
        public void _Stop() 
        {
        	// The stop hook runs while subscriptions are still active; they are removed
        	// afterwards.
        	_StopUserCode();
        	
			if(Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}

        private void _StartUserCode()
        {
        	try
        	{
        		// MySendEvent reads browser.Node on each change, so the browser has to exist
        		// before events can be sent.
        		browser = ObjectModelBrowser.CreateOnClient(Client);
        		//****************** Код запускаемый после инициализации критических к ошибкам артибутов
        		
        	}
        	catch(Exception ex)
        	{
        		// A failure is only logged as a warning, so loading still completes.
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
        		// Nothing is sent when the node's parent is a folder.
        		if(!node.Parent.IsFolder)
        		{
        			string Source = node.FullName;
        			// Sent with the client as sender and the node's full name as source; the text
        			// is the user name followed by a fixed sentence saying the upper pre-alarm
        			// limit was changed.
        			AlarmServiceHelper.SendSimpleEvent(Client, Source, 3, 500, String.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
        		}
        	}
        	catch(Exception ex)
        	{
        		// Errors go to System.Diagnostics.Trace as timestamp, client full name and
        		// exception message.
        		System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
        	}
        }
        

        /// <summary>
        /// The sender is ignored, so a change to either subscribed value sends the same event.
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
        /// Set in _StartUserCode and read in MySendEvent.
        /// </summary>
        private ObjectModelBrowser browser;

	}
}

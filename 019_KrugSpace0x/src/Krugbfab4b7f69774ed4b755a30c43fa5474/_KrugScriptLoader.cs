/*
 * Keeps AbsValue equal to kI times Value: three script arguments are bound through the module's
 * argument engine, this object is advised on those marked IsStartScript, and each change callback
 * recomputes the product and writes it back. The host calls _KrugScriptLoad to resolve bindings by
 * fixed GUIDs and subscribe, then _Stop to run the stop hook and unsubscribe under the same
 * conditions. An unbound argument reads as an empty Single value and ignores writes, so the
 * calculation still runs when one is missing.
 */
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



namespace Krugbfab4b7f69774ed4b755a30c43fa5474
{
	/// <summary>
	/// MarshalByRefObject allows by-reference calls across application domains;
	/// IValueChangedCallback receives change notifications from the advised bound values.
	/// </summary>
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Set from module.Client at load; Module provides the argument engine at both load and
		/// stop.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;

			
			/// <summary>
			/// Null before loading or when the engine has no binding for its GUID; Value and kI are
			/// read-only here.
			/// </summary>
			private BoundValue _Value;
			
      public Single Value
      {
        get
        {
          // Unbound, the getter returns the value of a new, empty Single AttributeValue instead of
          // throwing.
          return (_Value == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle;
        }
      }
		
			
			private BoundValue _AbsValue;
			
      public Single AbsValue
      {
        get
        {
          return (_AbsValue == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _AbsValue.GetValue().AsSingle;
        }
        set
        {
          // The result is dropped if AbsValue is unbound.
          if (_AbsValue != null)
            _AbsValue.SetValue(new AttributeValue(value));
        }
      }
		
			
			private BoundValue _kI;
			
      public Single kI
      {
        get
        {
          return (_kI == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _kI.GetValue().AsSingle;
        }
      }
	



		//Инициализация загрузка сценария на клиенте
		public void _KrugScriptLoad(ScriptModule module)
        {
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			
			
			// The cast requires an ArgumentEngineWithBoundValues; any other engine throws here and
			// stops loading.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
			

			
			// Only arguments flagged IsStartScript that are bound are advised; _Stop tests the
			// same conditions so each Advise is undone.
			if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Advise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Advise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kI != null)
				_kI.Advise(this);
			

		
                //Код запуска пользователя
  				_StartUserCode();
        }
        
        
        public void _Stop() 
        {
        	// Runs before unadvising, while callbacks can still arrive.
        	_StopUserCode();
        	
			if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Unadvise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Unadvise(this);
			
			if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kI != null)
				_kI.Unadvise(this);
		}

        private void _StartUserCode()
        {
        	try
        	{
        		//****************** Код запускаемый после инициализации критических к ошибкам артибутов
        		
        	}
        	catch(Exception ex)
        	{
        		// Errors are only logged as warnings.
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
        

        /// <summary>
        /// The sender is ignored, so a change to any advised value triggers the same full
        /// recomputation.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender) 
        {
            try
            {
                // Example: kI 2.5 and Value 4.0 write 10.0 to AbsValue. Single arithmetic does not
                // throw on overflow; a product beyond the Single range becomes infinity.
                AbsValue = kI * Value;
            }
            catch(Exception ex)
            {
                // Keeps exceptions from escaping into the notifying bound value.
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
       

	}
}

//C# script code

using System;
	
using Krug.Tools;
using Krug.Tools.Logging;
using Krug.ObjectModel.UatLogging;
using Krug.ObjectModel.UatLogging.Reader;
using Krug.ObjectModel.UatLogging.Writer;
using Krug.ObjectModel.Alarm;

using Krug.Tools.Scripting;
using Krug.Tools.Master;
using Krug.Tools.Scripting.Tags;

using Krug.ObjectModel;
using Krug.ObjectModel.Trees;

using Krug.ObjectModel.ScriptManaging;

using Krug.Tools.Entity;

using Krug.Tools.Scripting.Commands;

using Krug.ObjectModel.Reports;


using Krug.ObjectModel.Enterprise.Signals;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Enterprise.Signals.FileInfoRedirection;
using Krug.Tools.Binding;

using Krug.ObjectModel.Enterprise.Signals.SignalPresentation;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Beldelix
{
    /// <summary>
    /// Sends an alarm-service event naming the parameter whenever an advised binding, such as its
    /// description, changes.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {      
        /// <summary>
        /// Скрипт
        /// </summary>
        private ScriptDescriptor Client;
        
        /// <summary>
        /// Кэшированый модуль
        /// </summary>
        private ScriptModule Module;
		
        /// <summary>
        /// привязки атрибутов
        /// </summary>

		
        /// <summary>
        /// Привзка для аргумента 'Value_UserName'
        /// </summary>
        private BoundValue _Value_UserName;
		
        /// <summary>
        /// Привзка для аргумента 'Description'
        /// </summary>
        private BoundValue _Description;


		/// <summary>
        /// Browser
        /// </summary>
        private ObjectModelBrowser browser;
 
        /// <summary>
        /// Value_UserName
        /// </summary>
        public string Value_UserName { get 
			{
				if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			} 
			set 
			{
				if(_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// Description
        /// </summary>
        public string Description { get 
			{
				if(_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			} 

			}

        /// <summary>
        /// Функция генерации событий
        /// </summary>
		private void MySendEvent() 
		{ 
			try
			{
				// browser is created in _StartUserCode, which runs only after the bindings are
				// advised. A notification arriving before that, or after a failed creation, finds
				// browser null. The resulting exception is caught below and no event is sent.
				ObjectTreeNode control= browser.Node;
				// The folder check is made on the browsed node's parent, while the event source is
				// the node's own full name.
				if(!control.Parent.IsFolder)
				{
					string tmp = control.FullName;
					// Severity is 3, and the fourth argument is passed through as given. The
					// message is Value_UserName followed by a fixed text, read at send time.
					AlarmServiceHelper.SendSimpleEvent(Client, tmp, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
				}
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}",DateTime.Now, Client.FullName, e.Message));
			}

		}
        /// <summary>
        /// Предустановленная функция загрузки скрипта 
        /// </summary>
		/// <param name="module">Модуль скрипта в котором хранятся аргументы скрипта </param>
        public void _KrugScriptLoad(ScriptModule  module)
        {
            //Записали модуль
            Module = module;
            //записали описатель владельца этого кода (Конвертер, Программа и т.д.)
            Client = (ScriptDescriptor)module.Client;
            //записали привязки атрибутов
			
            //получили привязки для аргументов
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));


            //зарегистрировали у привязок нотификацию
			
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if(_Value_UserName != null)
					_Value_UserName.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if(_Description != null)
					_Description.Advise(this);



            //запускаем пользовательскую функцию запуска, предназначеную для инициализации аргументов...
            _StartUserCode();
        }

        /// <summary>
        /// Предустановленная функция останова скрипта 
        /// </summary>
        public void _Stop()
        {
            //запускаем пользовательскую функцию окончательного останова...
            _StopUserCode();
            
			
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if(_Value_UserName != null)
					_Value_UserName.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if(_Description != null)
					_Description.Unadvise(this);
        }

        /// <summary>
        /// Пользовательская функция старта
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
				// If creation fails, the failure is logged, the load continues, and browser stays
				// null.
				browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch(Exception e)
            {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Пользовательская функция окончательного останова
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch(Exception e)
            {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }


        /// <summary>
        /// Уведомление от привязок
        /// </summary>
        /// <param name="sender">Привязка изменившая что-то</param>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
				// Any advised change triggers this, so a change of Value_UserName alone sends the
				// same fixed message.
				MySendEvent();
            }
            catch(Exception e)
            {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }



    }//class
}//namespace

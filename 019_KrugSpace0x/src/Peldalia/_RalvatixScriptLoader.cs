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

namespace Peldalia
{
    /// <summary>
    /// Binds three script arguments, ActiveSubCondition, Value and Name, and sends an alarm-service
    /// event whenever a subscribed one changes. _KrugScriptLoad stores Module and Client, looks up
    /// each binding by GUID and subscribes to the bindings whose argument is flagged IsStartScript;
    /// it must run before any other member uses Module or Client. OnAttributeChanged calls
    /// MySendEvent on every change. MySendEvent finds the source node by climbing Client's owners,
    /// derives a severity from ActiveSubCondition and sends it with the current Name and Value.
    /// _Stop runs the stop hook and then releases the subscriptions.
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
        /// Привзка для аргумента 'ActiveSubCondition'
        /// </summary>
        private BoundValue _ActiveSubCondition;
		
        /// <summary>
        /// Привзка для аргумента 'Value'
        /// </summary>
        private BoundValue _Value;
		
        /// <summary>
        /// Привзка для аргумента 'Name'
        /// </summary>
        private BoundValue _Name;


 
        /// <summary>
        /// ActiveSubCondition
        /// </summary>
        public string ActiveSubCondition { get 
			{
				// ActiveSubCondition is read-only here; an unbound argument reads as the default
				// of a new String-typed AttributeValue.
				if(_ActiveSubCondition == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _ActiveSubCondition.GetValue().AsString;
			} 

			}
		
        /// <summary>
        /// Value
        /// </summary>
        public float Value { get 
			{
				// An unbound Value reads as the default of a Single-typed AttributeValue, and
				// writes to it are dropped.
				if(_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			} 
			set 
			{
				if(_Value != null)
					_Value.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get 
			{
				if(_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			} 
			set 
			{
				if(_Name != null)
					_Name.SetValue(new AttributeValue(value));
			} }

        /// <summary>
        /// Функция генерации событий
        /// </summary>
		private void MySendEvent() 
		{ 
			// Any exception from the owner walk, the casts or the send ends here as a trace line,
			// so the notification does not fail.
			try
			{
                // parent is Client's owner's owner and supplies the event source name; a
                // grandparent that is not an ObjectTreeNode makes this cast throw.
                ObjectTreeNode parent = (ObjectTreeNode)((ScriptDescriptor)Client).Owner.Owner;
				ObjectTreeNode control = (ObjectTreeNode)(parent as ObjectTreeNode).Owner;
				// The event is sent only when control, the node above parent, is not a folder.
				if(!control.IsFolder)
				{
					string tmp = parent.FullName;

					// Severity 1 stays when ActiveSubCondition is null or matches none of the
					// codes below.
					byte severity = 1;

					// Matching is exact and case-sensitive: "Bad" gives 6 and "Uncertain" gives 7,
					// but "bad" keeps severity 1.
					if (ActiveSubCondition != null)
						switch (ActiveSubCondition)
					{
						case "НАГ": severity = 5; break;
						case "НПГ": severity = 3; break;
						case "ВПГ": severity = 2; break;
						case "ВАГ": severity = 4; break;
							case "Uncertain": severity = 7; break;
							case "Bad": severity = 6; break;

					}

					// Name and Value are read through their bindings at send time, so the event
					// carries their current values rather than those at the moment of the change.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", tmp), severity, Name, Value);
				}
			}
			catch(Exception e)
			{
				// Only the time, Client.FullName and the exception message go to the trace; the
				// stack trace is not written.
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
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			
			// Each lookup casts the engine to ArgumentEngineWithBoundValues, which throws for any
			// other engine type; a null binding is covered by the property fallbacks and the null
			// checks below.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));


            //зарегистрировали у привязок нотификацию
			
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if(_ActiveSubCondition != null)
					_ActiveSubCondition.Advise(this);
			
			// Only arguments flagged IsStartScript that have a binding are subscribed, so only
			// their changes reach OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if(_Value != null)
					_Value.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if(_Name != null)
					_Name.Advise(this);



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
            
			
			// Unsubscribing repeats the load-time checks, after the stop hook has run while the
			// subscriptions are still active.
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if(_ActiveSubCondition != null)
					_ActiveSubCondition.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if(_Value != null)
					_Value.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if(_Name != null)
					_Name.Unadvise(this);
        }

        /// <summary>
        /// Пользовательская функция старта
        /// </summary>
        private void _StartUserCode()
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
				// sender is not examined and there is no condition, so every change of a
				// subscribed binding, including Value, sends a new event.
				MySendEvent();
            }
            catch(Exception e)
            {
				// Anything that escapes MySendEvent's own catch is logged here at Warning level
				// with event id 0.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }



    }//class
}//namespace

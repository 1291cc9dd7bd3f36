/*
 * Binds three script arguments by GUID: ActiveSubCondition, Value and Name. On every change
 * callback it sends a simple event to the alarm service whose type depends on the current
 * sub-condition text. MySendEvent takes the node two Owner levels above the client and sends only
 * when that node's owner is not a folder. It maps ActiveSubCondition through a switch to an event
 * type, with 1 as the default. It then passes the node's full name, that type, Name and Value to
 * AlarmServiceHelper.SendSimpleEvent. Load subscribes the arguments marked IsStartScript, and
 * _Stop releases the same set.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Reports;
using Krug.Tools.Binding;
using Krug.Tools.Logging;

namespace Krug9ba5842cdf574b8d96146c4acd7dd90b
{
    [Serializable]
    public sealed class _KrugScriptLoader
        :
        MarshalByRefObject,
        IValueChangedCallback,
        IStandartScript
    {
        /// <summary>
        /// Клиент, к которому привязан сценарий
        /// </summary>
        ScriptDescriptor Client;
        /// <summary>
        /// Модуль, в котором загружен сценарий
        /// </summary>
        private ScriptModule Module;
        /// <summary>
        /// Привязанные аргументы
        /// </summary>
        private BoundValue _ActiveSubCondition = null;
        /// <summary>
        /// These fields stay null until _KrugScriptLoad assigns them; each property treats null as
        /// an unbound argument.
        /// </summary>
        private BoundValue _Value = null;
        private BoundValue _Name = null;

        /// <summary>
        /// Типизированный доступ к аргументам
        /// </summary>
        public string ActiveSubCondition
        {
            // Read-only: the script uses this text only to choose the event type in MySendEvent.
            // When unbound it falls back to a new STRING AttributeValue.
            get { return (_ActiveSubCondition == null ? new AttributeValue(AttributeValue.TypeCode.STRING) : _ActiveSubCondition.GetValue()).AsString; }
        }
        

        public float Value
        {
            get { return (_Value == null ? new AttributeValue(AttributeValue.TypeCode.SINGLE) : _Value.GetValue()).AsSingle; }
            
            set 
            { 
                 if (_Value != null) _Value.SetValue(new AttributeValue(value)); 
            }
        }
        

        public string Name
        {
            get { return (_Name == null ? new AttributeValue(AttributeValue.TypeCode.STRING) : _Name.GetValue()).AsString; }
            
            set 
            { 
                 if (_Name != null) _Name.SetValue(new AttributeValue(value)); 
            }
        }

         ///////////////////////////////
        ///Кастомные методы и свойства/
        /// /////////////////////////
        private void MySendEvent()
        {
            try
            {
                // A null owner, or one that is not an ObjectTreeNode, throws here and ends in the
                // catch, so no event is sent.
                ObjectTreeNode node = (ObjectTreeNode)Client.Owner.Owner;
                ObjectTreeNode parent = (ObjectTreeNode)node.Owner;
                // Events go out only when the node's owner is not a folder.
                if (!parent.IsFolder)
                {

                      // Holds the node's full name, used as the event source below.
                      string TransferTag = node.FullName;

                      // The value 1 is kept when no case below matches, including an empty or
                      // unbound sub-condition.
                      byte EventType = 1;

                      // The comparison is an exact, case-sensitive string match. For example "Bad"
                      // gives 6, but "bad" or any other text leaves the type at 1.
                      switch (ActiveSubCondition)
                      {
                         case "НАГ":
                            EventType = 5;
                            break;

                         case "НПГ":
                            EventType = 3;
                            break;

                         case "ВПГ":
                            EventType = 2;
                            break;

                         case "ВАГ":
                            EventType = 4;
                            break;

                         case "Uncertain":
                            EventType = 7;
                            break;

                         case "Bad":
                            EventType = 6;
                            break;
                      }

                    // Name and Value are read at send time, so the event carries their current
                    // values; formatting TransferTag with "{0}" turns a null full name into an
                    // empty string.
                    AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", TransferTag), EventType, Name, Value);

                }
            
             }
            catch (Exception e)
            {
                // Failures are traced with the current time, the client's full name and the
                // message, and are not rethrown.
                System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
            }

        }
        /// <summary>
        /// Метод, выполняющийся при загрузке сценария
        /// </summary>
        /// <param name="module"></param>
        public void _KrugScriptLoad(ScriptModule module)
        {
            // Подключаем модуль
            this.Module = module;
            // Получаем клиента
            this.Client = (ScriptDescriptor)module.Client;
            // привязываем аргументы
            _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
            
            // Only bound arguments flagged IsStartScript get this object as their change callback.
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise(this);
            
            // пользовательский код
            _StartUserCode();
        }

        /// <summary>
        /// Метод, выполняющийся при отгрузке сценария
        /// </summary>
        public void _Stop()
        {
            // пользовательский код
            _StopUserCode();  
            
            // Удаление привязок аргументов
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
            // This block repeats the load-time condition, so it releases exactly the subscriptions
            // made at load while the flags are unchanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise(this);
        }

        #region Доступ к пользовательскому коду ---------------------------------

        /// <summary>
        /// Пользовательский код загрузки сценария
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                 
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Пользовательский код выгрузки сценария
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
                 
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion ---------------------------------------------------------------

        #region Вызов пользовательского кода по событиям -------------------------

        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                #region Вызов процедуры при изменении доп параметра "активное подусловие параметра"

                // The call happens on every callback, whichever argument changed. A change to
                // Value or Name also sends an event, typed by whatever sub-condition is current at
                // that moment.
                MySendEvent();

                #endregion 
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion ---------------------------------------------------------------

    }
}

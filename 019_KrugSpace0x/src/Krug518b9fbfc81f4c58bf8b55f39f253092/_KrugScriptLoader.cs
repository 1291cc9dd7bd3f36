/*
 * Binds four script arguments by GUID: Name, Value, Acked and Active. Whenever a subscribed
 * argument changes while both Active and Acked read true, it sends a simple event to the alarm
 * service. MySendEvent takes the node two Owner levels above the client and requires that node's
 * owner not to be a folder. It then passes the node's full name, event type 8, Name and Value to
 * AlarmServiceHelper.SendSimpleEvent. Load binds the arguments and subscribes those marked
 * IsStartScript, and _Stop unsubscribes the same set; the start and stop user code blocks are
 * empty.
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

namespace Krug518b9fbfc81f4c58bf8b55f39f253092
{
    /// <summary>
    /// The module, client and bindings are set once in _KrugScriptLoad; _Stop only unsubscribes and
    /// does not clear these fields.
    /// </summary>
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
        private BoundValue _Name = null;
        /// <summary>
        /// These fields stay null until _KrugScriptLoad assigns them, and each property treats null
        /// as unbound.
        /// </summary>
        private BoundValue _Value = null;
        private BoundValue _Acked = null;
        private BoundValue _Active = null;

        /// <summary>
        /// Типизированный доступ к аргументам
        /// </summary>
        public string Name
        {
            // When unbound, the getter falls back to a new STRING AttributeValue instead of
            // dereferencing null.
            get { return (_Name == null ? new AttributeValue(AttributeValue.TypeCode.STRING) : _Name.GetValue()).AsString; }
            
            set 
            { 
                 if (_Name != null) _Name.SetValue(new AttributeValue(value)); 
            }
        }
        

        public float Value
        {
            get { return (_Value == null ? new AttributeValue(AttributeValue.TypeCode.SINGLE) : _Value.GetValue()).AsSingle; }
            
            set 
            { 
                 if (_Value != null) _Value.SetValue(new AttributeValue(value)); 
            }
        }

        /// <summary>
        /// Acked has no setter: the script only reads it, as half of the send condition in
        /// OnAttributeChanged.
        /// </summary>
        public bool Acked
        {
            get { return (_Acked == null ? new AttributeValue(AttributeValue.TypeCode.BOOLEAN) : _Acked.GetValue()).AsBoolean; }
        }

        public bool Active
        {
            get { return (_Active == null ? new AttributeValue(AttributeValue.TypeCode.BOOLEAN) : _Active.GetValue()).AsBoolean; }
            // Unlike Acked, Active can be written; a write while unbound is dropped.
            set { if (_Active != null) _Active.SetValue(new AttributeValue(value)); }
        }

        ///////////////////////////////
        ///Кастомные методы и свойства/
        /// /////////////////////////
        private void MySendEvent()
        {
            try
            {
                // Client.Owner.Owner is taken as the tag node; a null owner or one that is not an
                // ObjectTreeNode throws here and ends in the catch below, so no event is sent.
                ObjectTreeNode node = (ObjectTreeNode)Client.Owner.Owner;
                ObjectTreeNode parent = (ObjectTreeNode)node.Owner;
                // An event goes out only when the node's owner is not a folder; otherwise the
                // method returns without doing anything.
                if (!parent.IsFolder)
                {
                      ITaggedObjectTreeNode TransferTag = (ITaggedObjectTreeNode)parent;

                      // Formatting with "{0}" turns FullName into a string, and a null FullName
                      // becomes an empty string rather than an exception.
                      string alarmSource = string.Format("{0}", node.FullName);
                      byte alarmType = 8;

                      // Name and Value are read from their bindings at send time, so the event
                      // carries their current values, or the type fallbacks if unbound.
                      AlarmServiceHelper.SendSimpleEvent(Client, alarmSource, alarmType, Name, Value);

                }
            
             }
            catch (Exception e)
            {
                // Failures are written to the trace with the current time, the client's full name
                // and the message only; the exception does not reach OnAttributeChanged unless
                // Client itself is null here.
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
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
            
            // Each argument that is bound and flagged IsStartScript gets this object as its change
            // callback, so its changes reach OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Advise(this);
            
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
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Unadvise(this);
            // This block mirrors the load-time condition, so it releases the same subscriptions as
            // long as the IsStartScript flags have not changed.
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Unadvise(this);
        }

        #region Доступ к пользовательскому коду ---------------------------------

        /// <summary>
        /// Пользовательский код загрузки сценария
        /// </summary>
        private void _StartUserCode()
        {
            // The try is empty, so loading ends once the subscriptions are made.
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
                #region Вызов процедуры при изменении STATE (фиксация потери квитирования)
                // Both flags are read fresh on each callback, and sender is not inspected. A
                // change to Name or Value while Active and Acked are true also sends an event, and
                // any further callback in that state sends another.
                if (Active && Acked)
                {
                    MySendEvent();
                }
                #endregion 
            }
            catch (Exception e)
            {
                // Exceptions raised outside MySendEvent's own handler are logged here as warnings,
                // so a failing callback does not propagate to the caller.
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion ---------------------------------------------------------------

    }
}

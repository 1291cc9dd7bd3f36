/*
 * Binds two script arguments by GUID, Value_UserName and Description. On each change callback it
 * sends a simple event reporting that a parameter description was edited. _KrugScriptLoad
 * subscribes arguments marked IsStartScript and then, in the start user code, creates an
 * ObjectModelBrowser for the client. MySendEvent uses that browser to find the node and sends only
 * when the node's parent is not a folder. The event uses the node's full name, the fixed numbers 3
 * and 500, and a message built from Value_UserName. _Stop releases the subscriptions made at load.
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

namespace Krugcc2952756c7049cd902e1fc5bc0388ad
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
        private BoundValue _Value_UserName = null;
        private BoundValue _Description = null;
        /// <summary>
        /// Set by _StartUserCode; it stays null if creation throws, and every later MySendEvent
        /// call then fails into its catch.
        /// </summary>
        private ObjectModelBrowser browser;
        /// <summary>
        /// Типизированный доступ к аргументам
        /// </summary>
        public string Value_UserName
        {
            // When unbound, the getter falls back to a new STRING AttributeValue, whose text then
            // becomes the start of the event message.
            get { return (_Value_UserName == null ? new AttributeValue(AttributeValue.TypeCode.STRING) : _Value_UserName.GetValue()).AsString; }
            
            set 
            { 
                 if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); 
            }
        }
        

        public string Description
        {
            // Description is read-only here and its text is not put into the event; its binding
            // acts only as a change source when subscribed.
            get { return (_Description == null ? new AttributeValue(AttributeValue.TypeCode.STRING) : _Description.GetValue()).AsString; }
        }


         ///////////////////////////////
        ///Кастомные методы и свойства/
        /// /////////////////////////
        private void MySendEvent()
        {
            try
            {
                // Проверяем то, что изменение описания параметра, делаем только у тега, а не у ParameterSet
                ObjectTreeNode node = browser.Node;
                // A null browser, or a node without a parent, throws here into the catch, so
                // nothing is sent.
                if (!node.Parent.IsFolder)
                {
                    String name = node.FullName;
                    // The message is Value_UserName followed by a fixed sentence: "operator" gives
                    // "operator. Изменено описание параметра.".
                    AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));  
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
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
            
            // Subscriptions are made before _StartUserCode creates the browser. A callback that
            // arrives before that finds browser null and is dropped in MySendEvent's catch.
            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Advise(this);
            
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
            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Unadvise(this);
        }

        #region Доступ к пользовательскому коду ---------------------------------

        /// <summary>
        /// Пользовательский код загрузки сценария
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            	// The browser is created once per load and reused by every MySendEvent call.
            	browser = ObjectModelBrowser.CreateOnClient(Client);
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
                // Every change of a subscribed argument sends an event, whichever argument
                // changed.
                MySendEvent();
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion ---------------------------------------------------------------

    }
}

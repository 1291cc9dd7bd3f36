/*
 * The script sends an alarm-service event naming its tag whenever one of its advised bound values
 * changes, and the message starts with the user name value. _KrugScriptLoad keeps the module and
 * client, finds Hi and Value_UserName by GUID and advises this object for each one flagged
 * IsStartScript. After that, _StartUserCode creates the browser that MySendEvent uses to find the
 * tag. _Stop runs the stop hook, then unadvises under the same checks, so the load must have run
 * before it.
 */
using System;
using System.Diagnostics;
using Krug.Tools.Binding;

namespace Renrovo
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; 
        private Krug.Tools.Scripting.ScriptModule Module;

        #region Скриптовые переменные
#region Данные расчетных модулей
        /// <summary>
        /// Getter-only bound float that falls back to a default float when no value is bound.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Hi;
        public float Hi
        {
            get
            {
                if (_Hi == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
                else
                    return _Hi.GetValue().AsSingle;
            }
        }
#endregion
#region Данные разделов тегов
        /// <summary>
        /// The only value read for the message; its setter writes a new AttributeValue and is a
        /// no-op while unbound.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Value_UserName;
        public string Value_UserName
        {
            get
            {
                if (_Value_UserName == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
                else
                    return _Value_UserName.GetValue().AsString;
            }
            set
            {
                if (_Value_UserName != null) _Value_UserName.SetValue(new Krug.Tools.AttributeValue(value));
            }


        }
#endregion
        #endregion
        /// <summary>
        /// Stays null if _StartUserCode fails, and every later MySendEvent call then ends in its
        /// catch.
        /// </summary>
        Krug.ObjectModel.ObjectModelBrowser browser;
        private void MySendEvent()
        {
            try
            {
                Krug.ObjectModel.Trees.ObjectTreeNode ItemNode = browser.Node;

                // Only nodes whose parent is not a folder produce an event; a null parent throws
                // and is handled by the catch.
                if (!ItemNode.Parent.IsFolder)
                {
                    string TagName = ItemNode.FullName;

                    // Text is the user name, a period, and fixed words saying the upper warning
                    // boundary was changed; the client identifies the sender and the tag's full
                    // name is the event source.
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
                          Client,
                          TagName,
                          3,
                          500,
                          string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName)
                         );
                }
            }
            catch (Exception ex)
            {
                // The error goes to Trace with the time, client full name and message, and the
                // change produces no event.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
            }

        }


        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            #region Копирование параметрических данных в скрипт
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            #region Расчетные модули
            _Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
            #endregion
            #region Данные разделов тегов
            _Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
            #endregion

            #endregion
          
            // The Advise calls precede browser creation, so an early notification finds browser
            // null and MySendEvent swallows it.
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // The same GUID and IsStartScript checks as the load decide which subscriptions are
            // released.
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)_Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)_Value_UserName.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {
                // If this throws, the warning is logged and the script stays loaded without a
                // browser.
                browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(this.Client);
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// Any advised change, whichever sender, sends one event through MySendEvent.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
                MySendEvent();

            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
    }
}

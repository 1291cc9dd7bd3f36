/*
 * This script sends an alarm-service event for its own tag whenever a subscribed bound value
 * changes, with a message built from the user name value. _KrugScriptLoad keeps the module and
 * client, finds Low and Value_UserName by GUID and advises this object for those flagged
 * IsStartScript. Only then does _StartUserCode create the object-model browser. OnAttributeChanged
 * hands every change to MySendEvent, which reads the browser's node afresh each time. _Stop runs
 * the stop hook and then unadvises under the same conditions.
 */
using System;
using System.Diagnostics;
using Krug.Tools.Binding;

namespace Meltenor
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; 
        private Krug.Tools.Scripting.ScriptModule Module;

        #region Скриптовые переменные
#region Данные расчетных модулей
        /// <summary>
        /// Bound float; the getter falls back to a default float and the setter does nothing while
        /// unbound.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Low;
        public float Low
        {
            get
            {
                if (_Low == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
                else
                    return _Low.GetValue().AsSingle;
            }
            set
            {
                if (_Low != null) _Low.SetValue(new Krug.Tools.AttributeValue(value));
            }


        }
#endregion
#region Данные разделов тегов
        /// <summary>
        /// The user name text is placed first in the event message; while unbound it reads as the
        /// default of a string AttributeValue.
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
        }
#endregion
        #endregion
        /// <summary>
        /// Assigned in _StartUserCode and stays null if creation throws; every MySendEvent call
        /// then fails on browser.Node and ends in its own catch.
        /// </summary>
        Krug.ObjectModel.ObjectModelBrowser browser;
        private void MySendEvent()
        {
            try
            {
                Krug.ObjectModel.Trees.ObjectTreeNode ItemNode = browser.Node;

                // An event is sent only when the node's parent is not a folder; otherwise the
                // change passes silently. A null parent throws here and is caught below.
                if (!ItemNode.Parent.IsFolder)
                {
                    string TagName = ItemNode.FullName;

                    // For user name X the text is "X. " followed by the fixed words saying the
                    // lower warning boundary was changed.
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
                          Client,
                          TagName,
                          3,
                          500,
                          string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName)
                         );
                }
            }
            catch (Exception ex)
            {
                // Failures here go to Trace with the current time, the client's full name and the
                // exception message, not to the system log used elsewhere.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
            }

        }


        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            #region Копирование параметрических данных в скрипт
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            #region Расчетные модули
            _Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
            #endregion
            #region Данные разделов тегов
            _Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
            #endregion

            #endregion
          
            // Advise comes before _StartUserCode creates the browser, so a change notified in
            // between finds browser null and is swallowed by MySendEvent's catch.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)_Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)_Value_UserName.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {
                // The browser is bound to this script's client; its Node supplies the tag name
                // that events are sent under.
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
        /// Which value changed does not matter: both advised values trigger the same event.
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

/*
 * This script raises an alarm-service event for its tag each time an advised bound value changes,
 * putting the user name value at the start of the message. Load order matters: _KrugScriptLoad
 * stores the module and client, finds HiHi and Value_UserName by GUID, advises those flagged
 * IsStartScript, and only then calls _StartUserCode to create the browser whose node names the
 * tag. Every notification goes through OnAttributeChanged to MySendEvent. _Stop runs the empty
 * stop hook first and then unadvises with the same checks.
 */
using System;
using System.Diagnostics;
using Krug.Tools.Binding;

namespace Midano
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; 
        private Krug.Tools.Scripting.ScriptModule Module;

        #region Скриптовые переменные
#region Данные расчетных модулей
        /// <summary>
        /// Bound float with a setter; unbound reads return a default float and unbound writes are
        /// dropped.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _HiHi;
        public float HiHi
        {
            get
            {
                if (_HiHi == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
                else
                    return _HiHi.GetValue().AsSingle;
            }
            set
            {
                if (_HiHi != null) _HiHi.SetValue(new Krug.Tools.AttributeValue(value));
            }


        }
#endregion
#region Данные разделов тегов
        /// <summary>
        /// Read only to build the event text; while unbound it yields the default of a string
        /// AttributeValue.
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
        /// Null until _StartUserCode succeeds; while null, MySendEvent throws on browser.Node and
        /// its catch writes the error to Trace.
        /// </summary>
        Krug.ObjectModel.ObjectModelBrowser browser;
        private void MySendEvent()
        {
            try
            {
                Krug.ObjectModel.Trees.ObjectTreeNode ItemNode = browser.Node;

                // A node whose parent is a folder gets no event, and a missing parent ends in the
                // catch below.
                if (!ItemNode.Parent.IsFolder)
                {
                    string TagName = ItemNode.FullName;

                    // The message is the user name, a period, then the fixed words saying the
                    // upper pre-alarm boundary was changed; the two numeric arguments are passed
                    // unchanged on every call.
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
                          Client,
                          TagName,
                          3,
                          500,
                          string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName)
                         );
                }
            }
            catch (Exception ex)
            {
                // This catch records only the exception message with the time and client full
                // name, so the stack trace is lost.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
            }

        }


        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            #region Копирование параметрических данных в скрипт
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            #region Расчетные модули
            _HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            #endregion
            #region Данные разделов тегов
            _Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
            #endregion

            #endregion
          
            // A value is advised only if its argument is flagged IsStartScript and the lookup
            // returned a bound value.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // This mirrors the Advise lines by GUID, so an unbound or non-start argument is
            // skipped here too.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)_HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)_Value_UserName.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {
                // Any failure here is logged, and loading still completes with browser left null.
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
        /// The sender is not consulted; every advised change sends the same event.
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

/*
 * Each change to an advised bound value makes this script send an alarm-service event for its tag,
 * with the text led by the user name value. _KrugScriptLoad saves the module and client, finds
 * LowLow and Value_UserName by GUID, advises those whose argument is flagged IsStartScript, then
 * creates the object-model browser in _StartUserCode. OnAttributeChanged routes every notification
 * to MySendEvent, which looks up the current node each time. _Stop calls the stop hook before
 * unadvising with the same tests.
 */
using System;
using System.Diagnostics;
using Krug.Tools.Binding;

namespace Obralio
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; 
        private Krug.Tools.Scripting.ScriptModule Module;

        #region Скриптовые переменные
#region Данные расчетных модулей
        /// <summary>
        /// Read-only bound float; the getter returns a default float while no value is bound.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _LowLow;
        public float LowLow
        {
            get
            {
                if (_LowLow == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
                else
                    return _LowLow.GetValue().AsSingle;
            }
        }
#endregion
#region Данные разделов тегов
        /// <summary>
        /// Has a setter that does nothing while unbound; the getter supplies the name that leads
        /// the event text.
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
        /// Set by _StartUserCode; if CreateOnClient throws it stays null and each event attempt
        /// fails inside MySendEvent's try.
        /// </summary>
        Krug.ObjectModel.ObjectModelBrowser browser;
        private void MySendEvent()
        {
            try
            {
                Krug.ObjectModel.Trees.ObjectTreeNode ItemNode = browser.Node;

                // No event is sent when the node's parent is a folder; a node with no parent
                // throws and is caught below.
                if (!ItemNode.Parent.IsFolder)
                {
                    string TagName = ItemNode.FullName;

                    // The message becomes the user name, a period, and fixed words saying the
                    // lower pre-alarm boundary was changed; the numeric arguments are the same on
                    // every call.
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
                          Client,
                          TagName,
                          3,
                          500,
                          string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName)
                         );
                }
            }
            catch (Exception ex)
            {
                // On failure only a Trace line with the time, client full name and exception
                // message is written, and no event goes out for that change.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
            }

        }


        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            #region Копирование параметрических данных в скрипт
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            #region Расчетные модули
            _LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
            #endregion
            #region Данные разделов тегов
            _Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
            #endregion

            #endregion
          
            // Subscribing happens before the browser exists, so a notification arriving before
            // _StartUserCode finishes finds browser null and sends nothing.
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // Uses the same GUID and IsStartScript tests as the load, so each advised value is
            // released.
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)_LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)_Value_UserName.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {
                // The browser's Node is the tag the events are reported for.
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
        /// Both advised values lead here, and the sender is ignored.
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

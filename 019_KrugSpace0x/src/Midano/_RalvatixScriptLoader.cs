using System;
using System.Diagnostics;
using Ralvatix.Tools.Binding;

namespace Midano
{
    /// <summary>
    /// Script host object for the high-high limit. It follows the same pattern as the other three
    /// limit scripts.
    /// </summary>
    public sealed class _RalvatixScriptLoader : MarshalByRefObject, Ralvatix.Tools.Binding.IValueChangedCallback, Ralvatix.Tools.Scripting.IStandartScript
    {
        private Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor Client; 
        private Ralvatix.Tools.Scripting.ScriptModule Module;

        #region Скриптовые переменные
#region Данные расчетных модулей
        private Ralvatix.Tools.Binding.BoundValue _HiHi;
        public float HiHi
        {
            get
            {
                // Reads of an unbound limit give the default Float value, and writes to it are
                // dropped.
                if (_HiHi == null)
                    return new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.Float).AsSingle;
                else
                    return _HiHi.GetValue().AsSingle;
            }
            set
            {
                if (_HiHi != null) _HiHi.SetValue(new Ralvatix.Tools.AttributeValue(value));
            }


        }
#endregion
#region Данные разделов тегов
        private Ralvatix.Tools.Binding.BoundValue _Value_UserName;
        public string Value_UserName
        {
            get
            {
                if (_Value_UserName == null)
                    return new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.String).AsString;
                else
                    return _Value_UserName.GetValue().AsString;
            }
        }
#endregion
        #endregion
        Ralvatix.ObjectModel.ObjectModelBrowser browser;
        private void MySendEvent()
        {
            try
            {
                // browser is null if CreateOnClient failed. The exception is caught below and no
                // event is sent.
                Ralvatix.ObjectModel.Trees.ObjectTreeNode ItemNode = browser.Node;

                // No event is sent when the parent is a folder. A missing parent throws into the
                // catch.
                if (!ItemNode.Parent.IsFolder)
                {
                    string TagName = ItemNode.FullName;

                    // Keep 3 and 500 identical across the four limit scripts.
                    Ralvatix.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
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
                // Only Trace records this failure.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
            }

        }


        public void _RalvatixScriptLoad(Ralvatix.Tools.Scripting.ScriptModule module)
        {
            #region Копирование параметрических данных в скрипт
            Module = module;
            Client = (Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            #region Расчетные модули
            // The Guid is duplicated in the Advise and Unadvise lines. All copies must match.
            _HiHi = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            #endregion
            #region Данные разделов тегов
            _Value_UserName = ((Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
            #endregion

            #endregion
          
            // Only IsStartScript arguments are advised. A user-name change alone also sends the
            // event.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            // Subscriptions precede browser creation, so an early callback fails silently except
            // for a trace line.
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // Mirrors the Advise conditions, so exactly the subscriptions made at load are
            // removed.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)_HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)_Value_UserName.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {
                browser = Ralvatix.ObjectModel.ObjectModelBrowser.CreateOnClient(this.Client);
            }
            catch (Exception ex)
            {
                Ralvatix.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Ralvatix.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// Every notification sends one event; the new value is not checked.
        /// </summary>
        public void OnAttributeChanged(Ralvatix.Tools.Binding.BoundValue sender)
        {
            try
            {
                MySendEvent();

            }
            catch (Exception ex)
            {
                Ralvatix.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
    }
}

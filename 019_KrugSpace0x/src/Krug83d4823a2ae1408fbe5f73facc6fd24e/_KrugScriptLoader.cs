/*
 * Creates an object model browser for the script at load. On each change of an advised argument,
 * it reports a description change of the browsed node to the alarm service. Load stores the module
 * and descriptor, binds the two arguments by id, advises this object on start-script arguments and
 * creates the browser. Stop removes those callbacks. MySendEvent depends on the browser field made
 * at load and sends an event with fixed numbers and a text built from Value_UserName.
 */
using System;
using System.Diagnostics;

using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Projects;
using Krug.ObjectModel.Objects;
using Krug.ObjectModel.BoundValues;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.TriggerTagBinding;
using Krug.ObjectModel.ModelManaging;
using Krug.Tools;
using Krug.Tools.Geometry;
using Krug.Tools.Binding;
using Krug.Tools.Activation;
using Krug.Tools.FileFormat;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Threading;
using Krug.ObjectModel.History.BoundValuesHistoryReader;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Reports;


namespace Krug83d4823a2ae1408fbe5f73facc6fd24e
{
    /// <summary>
    /// Специальный класс загрузки скриптов, созданных в Krug. Не удаляйте его!
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Passed to ObjectModelBrowser.CreateOnClient at load, and its FullName is used in
        /// MySendEvent's trace text.
        /// </summary>
        private ScriptDescriptor Client;    // Скрипт (описатель области видимости скрипта)
        private ScriptModule Module;		// Модуль скрипта

        #region Argument Bound Objects

        /// <summary>
        /// Each id is used both to fetch the bound value in _BindArguments and to read the
        /// argument's start-script flag in _IsStartScript.
        /// </summary>
        private static readonly Guid _Value_UserNameArgumentId = new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4");
        private static readonly Guid _DescriptionArgumentId = new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228");

        /// <summary>
        /// Stays null when no binding comes back for the id; the properties and Advise/Unadvise
        /// calls check for that.
        /// </summary>
        private BoundValue _Value_UserName;	
        private BoundValue _Description;	    
        #endregion

        /// <summary>
        /// Created once in _StartUserCode and read by every MySendEvent call; if creation throws,
        /// it stays null, and each later event attempt fails with a NullReferenceException that
        /// MySendEvent traces.
        /// </summary>
        private ObjectModelBrowser browser;

        #region Argument Properties

        /// <summary>
        /// With no binding the getter returns the default string of a new String AttributeValue,
        /// and writes are dropped.
        /// </summary>
        public string Value_UserName
        {
            get { return _Value_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString; }
            set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); }
        }

        /// <summary>
        /// Read-only here; when flagged as start-script, a change to it still reaches
        /// OnAttributeChanged and sends the event.
        /// </summary>
        public string Description
        {
            get { return _Description == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Description.GetValue().AsString; }
        }

        #endregion

        #region IStandartScript

        /// <summary>
        /// Скрипт загружен
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            // Module must be set before _BindArguments reads its argument engine, and Client
            // before the browser is created from it.
            Module = module;    // Запоминаем модуль
            Client = (ScriptDescriptor)module.Client;   // Получаем скрипт

            // Binding before registration is required because registration skips null fields; the
            // browser is created last.
            _BindArguments();
            _RegisterChangingCallbacks();
            _StartUserCode();
        }

        /// <summary>
        /// Скрипт остановлен
        /// </summary>
        public void _Stop()
        {
            // The stop block runs first, then callbacks are removed; the browser field is left as
            // it is.
            _StopUserCode();
            _UnregisterChangingCallbacks();
        }

        #endregion

        #region Argument Binding

        private void _BindArguments()
        {
            // A non-ArgumentEngineWithBoundValues engine throws InvalidCastException out of
            // _KrugScriptLoad, since this cast is outside any try.
            ArgumentEngineWithBoundValues engine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
            _Value_UserName = engine.GetBoundValue(_Value_UserNameArgumentId);
            _Description = engine.GetBoundValue(_DescriptionArgumentId);
        }

        private bool _IsStartScript(Guid argumentId)
        {
            return Module.ArgumentEngine.GetArgument(argumentId).IsStartScript;
        }

        /// <summary>
        /// Only flagged and bound arguments get this object as callback.
        /// </summary>
        private void _RegisterChangingCallbacks()
        {
            if (_IsStartScript(_Value_UserNameArgumentId) && _Value_UserName != null) _Value_UserName.Advise(this);
            if (_IsStartScript(_DescriptionArgumentId) && _Description != null) _Description.Advise(this);
        }

        private void _UnregisterChangingCallbacks()
        {
            // Mirrors the registration test, so the values unadvised match those advised while
            // flags and bindings are unchanged.
            if (_IsStartScript(_Value_UserNameArgumentId) && _Value_UserName != null) _Value_UserName.Unadvise(this);
            if (_IsStartScript(_DescriptionArgumentId) && _Description != null) _Description.Unadvise(this);
        }

        #endregion

        #region User Code
        /// <summary>
        /// Запуск пользовательского кода
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                // A failure here is logged as a warning and loading carries on with browser left
                // null.
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception exception)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }

        /// <summary>
        /// Остановка пользовательского кода
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception exception)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }

        /// <summary>
        /// На изменение значения атрибута объекта
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                // The sender is ignored; a change of either advised argument sends the same event.
                MySendEvent();
            }
            catch (Exception exception)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exception);
            }
        }

        #endregion

        #region User Code

        private void MySendEvent()
        {
            try
            {
                    // The browsed node is the one reported; an event is sent only when its Parent
                    // is not a folder.
                    ObjectTreeNode nodeParam = browser.Node;
                    if (!nodeParam.Parent.IsFolder)
                    {
                        string msgParam = nodeParam.FullName;
                        // Category 3 and the number 500 are fixed. The text is Value_UserName
                        // followed by a fixed note, for example "Operator" gives "Operator.
                        // Изменено описание параметра.". The Description value itself is not sent.
                        AlarmServiceHelper.SendSimpleEvent((ScriptDescriptor)Client, msgParam, (byte)3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
                    }
                }
            catch (Exception ex)
            {
                // Failures go to Trace with time, script full name and message, not to Log.System.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
                return;
            }
        }

        #endregion
    }
}

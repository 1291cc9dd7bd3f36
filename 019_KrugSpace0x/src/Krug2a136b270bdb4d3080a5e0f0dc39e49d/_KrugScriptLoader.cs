/*
 * Binds three script arguments by fixed id, then turns each change of an advised argument into an
 * alarm-service event for the tree node that owns the script. Loading stores the module and its
 * descriptor, binds the arguments, and advises this object on the arguments flagged as
 * start-script. It then runs the start block; stopping runs the stop block and removes the
 * callbacks. On a change, MySendEvent walks two owners up from the descriptor and skips nodes
 * whose parent is a folder. It maps ActiveSubCondition to a category and sends the node's full
 * name with Name and Value; failures are logged or traced, not thrown.
 */
using System;
using System.Linq;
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


namespace Krug2a136b270bdb4d3080a5e0f0dc39e49d
{
    /// <summary>
    /// Специальный класс загрузки скриптов, созданных в Krug. Не удаляйте его!
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad runs; MySendEvent walks its Owner chain to find the node to
        /// report, and the trace in MySendEvent's catch uses its FullName.
        /// </summary>
        private ScriptDescriptor Client;    // Скрипт (описатель области видимости скрипта)
        private ScriptModule Module;		// Модуль скрипта

        #region Argument Bound Objects

        /// <summary>
        /// Each id is used twice: _BindArguments asks the argument engine for the bound value under
        /// it, and _IsStartScript looks up the argument definition with it, so both must name the
        /// same declared argument.
        /// </summary>
        private static readonly Guid _ActiveSubConditionArgumentId = new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6");
        private static readonly Guid _ValueArgumentId = new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa");
        private static readonly Guid _NameArgumentId = new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716");

        /// <summary>
        /// Left null if no binding comes back for the id; every property, Advise and Unadvise call
        /// below checks for that before touching the value.
        /// </summary>
        private BoundValue _ActiveSubCondition;	
        private BoundValue _Value;	
        private BoundValue _Name;	    
        #endregion

        #region Argument Properties

        /// <summary>
        /// Reads through to the bound value on every access; with no binding it returns the default
        /// string of a new String AttributeValue. There is no setter, so the script only observes
        /// this argument.
        /// </summary>
        public string ActiveSubCondition
        {
            get { return _ActiveSubCondition == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _ActiveSubCondition.GetValue().AsString; }
        }

        /// <summary>
        /// The getter reads the bound value as a Single, or the default Single of a new
        /// AttributeValue when unbound; the setter writes through and is silently dropped when
        /// unbound.
        /// </summary>
        public float Value
        {
            get { return _Value == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        public string Name
        {
            get { return _Name == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString; }
            set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }

        #endregion

        #region IStandartScript

        /// <summary>
        /// Скрипт загружен
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            // Module must be set before _BindArguments, which reads Module.ArgumentEngine, and
            // Client before any change reaches MySendEvent.
            Module = module;    // Запоминаем модуль
            Client = (ScriptDescriptor)module.Client;   // Получаем скрипт

            // Binding has to come first because registration skips fields that are still null; in
            // the reverse order nothing would be advised.
            _BindArguments();
            _RegisterChangingCallbacks();
            _StartUserCode();
        }

        /// <summary>
        /// Скрипт остановлен
        /// </summary>
        public void _Stop()
        {
            // The reverse of the load order: the stop block runs while callbacks are still
            // registered, then they are removed.
            _StopUserCode();
            _UnregisterChangingCallbacks();
        }

        #endregion

        #region Argument Binding

        private void _BindArguments()
        {
            // The cast expects the module's engine to be an ArgumentEngineWithBoundValues; any
            // other engine throws InvalidCastException out of _KrugScriptLoad, since this step
            // sits outside any try.
            ArgumentEngineWithBoundValues engine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
            _ActiveSubCondition = engine.GetBoundValue(_ActiveSubConditionArgumentId);
            _Value = engine.GetBoundValue(_ValueArgumentId);
            _Name = engine.GetBoundValue(_NameArgumentId);
        }

        /// <summary>
        /// Reports the start-script flag of the argument definition; only arguments with this flag
        /// get this object as their change callback.
        /// </summary>
        private bool _IsStartScript(Guid argumentId)
        {
            return Module.ArgumentEngine.GetArgument(argumentId).IsStartScript;
        }

        private void _RegisterChangingCallbacks()
        {
            // An argument is advised only when it is both flagged and bound, so changes to other
            // arguments never call OnAttributeChanged.
            if (_IsStartScript(_ActiveSubConditionArgumentId) && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
            if (_IsStartScript(_ValueArgumentId) && _Value != null) _Value.Advise(this);
            if (_IsStartScript(_NameArgumentId) && _Name != null) _Name.Advise(this);
        }

        private void _UnregisterChangingCallbacks()
        {
            // Uses the same test as registration, so the same values are unadvised as long as
            // flags and bindings have not changed since load.
            if (_IsStartScript(_ActiveSubConditionArgumentId) && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
            if (_IsStartScript(_ValueArgumentId) && _Value != null) _Value.Unadvise(this);
            if (_IsStartScript(_NameArgumentId) && _Name != null) _Name.Unadvise(this);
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
            // The sender is not inspected: a change of any advised argument sends one event
            // carrying the current values of all three arguments.
            try
            {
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
                // The descriptor's owner's owner is the reported node; if it or its owner is not
                // an ObjectTreeNode, 'as' yields null. The next member access then throws, the
                // catch below traces it, and no event is sent.
                ObjectTreeNode nodeThis = (Client.Owner.Owner as ObjectTreeNode);
                ObjectTreeNode nodeGU = (nodeThis.Owner as ObjectTreeNode);
                // Nodes whose parent is a folder are skipped, so only nodes under a non-folder
                // tree node produce events.
                if (!nodeGU.IsFolder)
                {
                    string msgGu = nodeThis.FullName;
                    // Category 1 stays when ActiveSubCondition matches none of the cases below.
                    byte eventCategory = 1;

                    if (ActiveSubCondition != null)
                    {
                        // String switch matching is exact and case-sensitive: for example "ВАГ"
                        // gives 4 and "Bad" gives 6, while "bad" or a value with extra spaces
                        // keeps 1.
                        switch (ActiveSubCondition)
                        {
                            case "НАГ":
                                eventCategory = 5;
                                break;
                            case "НПГ":
                                eventCategory = 3;
                                break;
                            case "ВПГ":
                                eventCategory = 2;
                                break;
                            case "ВАГ":
                                eventCategory = 4;
                                break;
                            case "Uncertain":
                                eventCategory = 7;
                                break;
                            case "Bad":
                                eventCategory = 6;
                                break;
                            default:
                                break;
                        }
                    }

                    // The message is just the node's full name; Name and Value are read from their
                    // bound values at the moment of sending, not at the moment of the change.
                    AlarmServiceHelper.SendSimpleEvent((ScriptDescriptor)Client, string.Format("{0}", msgGu), eventCategory, Name, Value);
                }
            }
            catch (Exception ex)
            {
                // Errors here go to Trace as time, script full name and message rather than to
                // Log.System, so the handler in OnAttributeChanged does not see them.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
                return;
            }
        }

        #endregion
    }
}

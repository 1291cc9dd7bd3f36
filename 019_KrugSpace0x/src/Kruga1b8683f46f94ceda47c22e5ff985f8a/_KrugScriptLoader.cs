/*
 * Sends an alarm-service event for the owning tree node when an advised argument changes while
 * both Active and Acked are true. Load stores the module and descriptor, binds four arguments by
 * id and advises this object on those flagged as start-script; stop unadvises them. MySendEvent
 * walks two owners up from the descriptor, skips nodes under a folder, and sends the node's full
 * name with category 8 and the current Name and Value.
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


namespace Kruga1b8683f46f94ceda47c22e5ff985f8a
{
    /// <summary>
    /// Специальный класс загрузки скриптов, созданных в Krug. Не удаляйте его!
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Null until _KrugScriptLoad; MySendEvent walks its Owner chain, and its catch uses its
        /// FullName.
        /// </summary>
        private ScriptDescriptor Client;    // Скрипт (описатель области видимости скрипта)
        private ScriptModule Module;		// Модуль скрипта

        #region Argument Bound Objects

        /// <summary>
        /// Each id fetches its bound value in _BindArguments and its start-script flag in
        /// _IsStartScript, so both lookups must name the same argument.
        /// </summary>
        private static readonly Guid _NameArgumentId = new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c");
        private static readonly Guid _ValueArgumentId = new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994");
        private static readonly Guid _AckedArgumentId = new Guid("60f64a85-ea46-4976-ab01-22406612a9ca");
        private static readonly Guid _ActiveArgumentId = new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9");

        /// <summary>
        /// Left null when no binding comes back; every accessor and Advise/Unadvise call checks for
        /// that.
        /// </summary>
        private BoundValue _Name;	
        private BoundValue _Value;	
        private BoundValue _Acked;
        private BoundValue _Active;	    
        #endregion

        #region Argument Properties

        /// <summary>
        /// Reads through on each access, with the default String AttributeValue when unbound;
        /// writes are dropped when unbound.
        /// </summary>
        public string Name
        {
            get { return _Name == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString; }
            set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }

        /// <summary>
        /// Read as a Single, with the default Single when unbound; this is the value sent with the
        /// event.
        /// </summary>
        public float Value
        {
            get { return _Value == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        /// <summary>
        /// Read-only here, giving the default Boolean of a new AttributeValue when unbound; it
        /// gates sending together with Active.
        /// </summary>
        public bool Acked
        {
            get { return _Acked == null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _Acked.GetValue().AsBoolean; }
        }

        /// <summary>
        /// Writable gate flag; setting it through this property writes the bound value, and nothing
        /// happens when unbound.
        /// </summary>
        public bool Active
        {
            get { return _Active == null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _Active.GetValue().AsBoolean; }
            set { if (_Active != null) _Active.SetValue(new AttributeValue(value)); }
        }

        #endregion

        #region IStandartScript

        /// <summary>
        /// Скрипт загружен
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            // Module must be set before binding reads its argument engine, and Client before any
            // change reaches MySendEvent.
            Module = module;    // Запоминаем модуль
            Client = (ScriptDescriptor)module.Client;   // Получаем скрипт

            // Binding must precede registration because registration skips null fields.
            _BindArguments();
            _RegisterChangingCallbacks();
            _StartUserCode();
        }

        /// <summary>
        /// Скрипт остановлен
        /// </summary>
        public void _Stop()
        {
            // The stop block runs before the callbacks are removed, the reverse of the load order.
            _StopUserCode();
            _UnregisterChangingCallbacks();
        }

        #endregion

        #region Argument Binding

        private void _BindArguments()
        {
            // The cast throws InvalidCastException out of _KrugScriptLoad for any other engine
            // type, since it is outside a try.
            ArgumentEngineWithBoundValues engine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
            _Name = engine.GetBoundValue(_NameArgumentId);
            _Value = engine.GetBoundValue(_ValueArgumentId);
            _Acked = engine.GetBoundValue(_AckedArgumentId);
            _Active = engine.GetBoundValue(_ActiveArgumentId);
        }

        /// <summary>
        /// Only arguments whose definition carries the start-script flag are advised.
        /// </summary>
        private bool _IsStartScript(Guid argumentId)
        {
            return Module.ArgumentEngine.GetArgument(argumentId).IsStartScript;
        }

        private void _RegisterChangingCallbacks()
        {
            // Advised only when both flagged and bound; unflagged arguments, such as a gate flag
            // that is not start-script, can still be read but do not trigger.
            if (_IsStartScript(_NameArgumentId) && _Name != null) _Name.Advise(this);
            if (_IsStartScript(_ValueArgumentId) && _Value != null) _Value.Advise(this);
            if (_IsStartScript(_AckedArgumentId) && _Acked != null) _Acked.Advise(this);
            if (_IsStartScript(_ActiveArgumentId) && _Active != null) _Active.Advise(this);
        }

        private void _UnregisterChangingCallbacks()
        {
            // Same test as registration, so unadvising matches advising while flags and bindings
            // are unchanged.
            if (_IsStartScript(_NameArgumentId) && _Name != null) _Name.Unadvise(this);
            if (_IsStartScript(_ValueArgumentId) && _Value != null) _Value.Unadvise(this);
            if (_IsStartScript(_AckedArgumentId) && _Acked != null) _Acked.Unadvise(this);
            if (_IsStartScript(_ActiveArgumentId) && _Active != null) _Active.Unadvise(this);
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
            try
            {
                // Both flags are read fresh on each notification. Active true with Acked false
                // sends nothing, a change that makes both true sends one event, and every further
                // change while both stay true sends another.
                if (Active && Acked)
                {
                    MySendEvent();
                }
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
                // The descriptor's owner's owner is reported; a non-ObjectTreeNode at either level
                // makes 'as' yield null. The next access then throws and is traced, so nothing is
                // sent.
                ObjectTreeNode nodeThis = (Client.Owner.Owner as ObjectTreeNode);
                ObjectTreeNode nodeCW = (nodeThis.Owner as ObjectTreeNode);
                // Nodes whose parent is a folder produce no event.
                if (!nodeCW.IsFolder)
                {
                    // The cast runs before sending, so a parent that is not an
                    // ITaggedObjectTreeNode throws InvalidCastException, and no event goes out.
                    ITaggedObjectTreeNode taggedCW = (ITaggedObjectTreeNode)nodeCW;

                    string msgCW = nodeThis.FullName;
                    // Category 8 is fixed here; Name and Value are read at send time, not at
                    // change time.
                    AlarmServiceHelper.SendSimpleEvent((ScriptDescriptor)Client, string.Format("{0}", msgCW), (byte)8, Name, Value);
                }
            }
            catch (Exception ex)
            {
                // Errors go to Trace with time, script full name and message, so
                // OnAttributeChanged's handler does not see them.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
                return;
            }
        }

        #endregion
    }
}

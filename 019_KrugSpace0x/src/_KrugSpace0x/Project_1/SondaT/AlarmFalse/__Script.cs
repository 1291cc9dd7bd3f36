/*
 * Sends an alarm-service event when watched script arguments change, but only while the Active and
 * Acked arguments are both true. The platform calls _KrugScriptLoad first. It stores the module
 * and its descriptor, looks up four bound values by Guid, and registers this loader as the change
 * callback for each argument flagged IsStartScript. Every notification reaches OnAttributeChanged,
 * which checks Active and Acked and may call MySendEvent to post an event for the tree node two
 * owners above the descriptor. _Stop relies on Module from the load to remove the same
 * registrations.
 */
using System;
using System.Security.Cryptography;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Declaration;
using Krug.Tools.Diagnostics;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Events;

using Krug.ObjectModel;
using Krug.ObjectModel.Core;
using Krug.ObjectModel.Declarations;
using Krug.ObjectModel.Documents;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Databases;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Tasks;
using Krug.ObjectModel.Tasks.Declarations;
using Krug.ObjectModel.Tasks.Engine;
using Krug.ObjectModel.Trash;

using System.Security.Principal;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using Krug.ObjectModel.Commands;
using Krug.ObjectModel.Tasks.Health;

namespace _KrugSpace0x.Project_1.SondaT.AlarmFalse
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// These are set only in _KrugScriptLoad, and MySendEvent and _Stop dereference them, so
        /// neither may run before a load.
        /// </summary>
        ScriptDescriptor Client;
        ScriptModule Module;

        BoundValue _Name;
        /// <summary>
        /// If the bound value was not found, the getter returns null and the setter discards the
        /// assignment; Value and Active follow the same pattern with 0 and false.
        /// </summary>
        public String Name { get { return _Name == null ? default(String) : _Name.GetValue().AsString; } set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); } }

        BoundValue _Value;
        public Single Value { get { return _Value == null ? default(Single) : _Value.GetValue().AsSingle; } set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); } }

        BoundValue _Acked;
        /// <summary>
        /// There is no setter, so this script only observes Acked.
        /// </summary>
        public Boolean Acked { get { return _Acked == null ? default(Boolean) : _Acked.GetValue().AsBoolean; } }

        BoundValue _Active;
        public Boolean Active { get { return _Active == null ? default(Boolean) : _Active.GetValue().AsBoolean; } set { if (_Active != null) _Active.SetValue(new AttributeValue(value)); } }

        void MySendEvent()
        {
            try {
                // The descriptor's owner's owner is treated as this item and its Owner as the
                // parent; if a cast fails, the exception goes to the catch, which writes a trace
                // line and sends nothing.
                ObjectTreeNode thisItem = (ObjectTreeNode)Client.Owner.Owner;
                ObjectTreeNode parentItem = (ObjectTreeNode)thisItem.Owner;
                // The event is skipped when the parent node is a folder.
                if (!parentItem.IsFolder)
                {
                    ITaggedObjectTreeNode taggedItem = (ITaggedObjectTreeNode)parentItem;
                    String itemFullName = thisItem.FullName;
                    // The "{0}" format returns the full name unchanged, and a null name becomes an
                    // empty string; the fixed number 8, Name and Value are passed to the helper as
                    // they are.
                    AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", itemFullName), 8, Name, Value);
                }
            }
            catch (Exception _) { Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, _.Message)); };
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = ((ScriptDescriptor)module.Client);

            // Each Guid here must match the one in the IsStartScript checks below and in _Stop;
            // otherwise a value would be bound but not advised, or advised but never unadvised.
            _Name = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));

            _Value = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));

            _Acked = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));

            _Active = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

            // Any advised argument triggers OnAttributeChanged, including Name and Value, not only
            // the two flags it tests.
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Advise(this);

            // User start code runs only after all callbacks are registered.
            _StartUserCode();
        }

        /// <summary>
        /// User stop code runs first; the load's four conditions are then evaluated again, so the
        /// same callbacks are removed as long as the IsStartScript flags have not changed since the
        /// load.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Unadvise(this);
        }

        /// <summary>
        /// Both user hooks are empty try blocks; an exception thrown inside them is logged as a
        /// warning through Log.System and does not reach the caller.
        /// </summary>
        void _StartUserCode()
        {
            try
            { 
                
            }
            catch (Exception _ignored) { Log.System.TraceData(TraceEventType.Warning, 0, _ignored); }
        }

        void _StopUserCode()
        {
            try
            { 
                
            }
            catch (Exception _ignored) { Log.System.TraceData(TraceEventType.Warning, 0, _ignored); }
        }
        
        /// <summary>
        /// The sender is ignored and both flags are read again on every change. Example: with
        /// Active true and Acked false, nothing is sent; when Acked becomes true, that change sends
        /// one event. A missing bound value reads as false, so no event is sent.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
                if (Active && Acked) {
                    MySendEvent();
                }
            }
            catch (Exception _ignored) { Log.System.TraceData(TraceEventType.Warning, 0, _ignored); }
        }
    }
}

/*
 * Sends a simple alarm-service event for the tree node above this script whenever a watched
 * argument changes while both Active and Acked are true. _KrugScriptLoad fetches the bound values
 * for Name, Value, Acked and Active by Guid, subscribes to those flagged IsStartScript and runs
 * the start hook. _Stop runs the stop hook and then unsubscribes the same set. OnAttributeChanged
 * reads the current Active and Acked states. MySendEvent walks up the object tree from Client to
 * pick the node and to decide whether an event goes out.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;

using Krug.ObjectModel;
using Krug.ObjectModel.Base;
using Krug.ObjectModel.Classes;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Links;
using Krug.ObjectModel.Factory;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;

using Krug.ObjectModel.Display;
using Krug.ObjectModel.Main;
using Krug.ObjectModel.Script;
using Krug.ObjectModel.Schedule;

using Krug.ObjectModel.Trends.Graph;
using Krug.ObjectModel.Trends.Table;

using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Commands;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug8d3328ec9b76462b939ce291ab23980a
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        #region Attributes

        ScriptDescriptor Client;
        ScriptModule Module;

        /// <summary>
        /// Name and Value are passed into the event. If either has no binding, the event gets the
        /// value of an unset AttributeValue of that type.
        /// </summary>
        private BoundValue _Name;
        public String Name
        {
            get
            {
                return (_Name == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : (String)_Name.GetValue().AsString;
            }
            set
            {
                if (_Name != null) _Name.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Value;
        public Single Value
        {
            get
            {
                return (_Value == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : (Single)_Value.GetValue().AsSingle;
            }
            set
            {
                if (_Value != null) _Value.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Acked has only a getter, so this script reads it but never writes it.
        /// </summary>
        private BoundValue _Acked;
        public Boolean Acked
        {
            get
            {
                return (_Acked == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : (Boolean)_Acked.GetValue().AsBoolean;
            }
        }
        private BoundValue _Active;
        public Boolean Active
        {
            get
            {
                return (_Active == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : (Boolean)_Active.GetValue().AsBoolean;
            }
            set
            {
                if (_Active != null) _Active.SetValue(new AttributeValue(value));
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Builds and sends one event. Any exception, including a failed cast during the tree walk,
        /// is caught and written to Trace with the time, the Client's full name and the message, so
        /// nothing reaches the callback.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                // The node named in the event is two Owner steps above Client, and that node's own
                // Owner decides whether the event is sent. Each step is a hard cast and throws if
                // the owner has another type.
                ObjectTreeNode node = (ObjectTreeNode)((ProjectItemBoundObject)(Client)).Owner.Owner;
                ObjectTreeNode as_folder = (ObjectTreeNode)((ProjectItemBoundObject)(node)).Owner;

                // When the node's parent is a folder, no event is sent and nothing is logged.
                if (as_folder.IsFolder == false)
                {
                    // This cast throws if the parent does not implement ITaggedObjectTreeNode, and
                    // the event is then skipped through the catch below.
                    ITaggedObjectTreeNode node1 = (ITaggedObjectTreeNode)as_folder;

                    string s = node.FullName;
                    byte p = 8;
                    // The event text is the node's full name, and the byte argument is the fixed
                    // value 8.
                    AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", s), p, Name, Value);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, exc.Message));
            }
        }
        #endregion

        #region Attributes API
        /// <summary>
        /// The four bindings are filled before any subscription, so a callback finds every field
        /// already set.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;

            Client = (ScriptDescriptor)module.Client;


            _Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            _Acked = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            _Active = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

            // A change on any subscribed argument, not only on Acked or Active, re-runs the Active
            // and Acked check.
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
            {
                if (_Name != null) _Name.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
            {
                if (_Value != null) _Value.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
            {
                if (_Acked != null) _Acked.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
            {
                if (_Active != null) _Active.Advise(this);
            }



            _StartUserCode();
        }
        public void _Stop()
        {
            // The stop hook runs before unsubscribing, and the same IsStartScript tests as in the
            // load choose which bindings to release.
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
            {
                if (_Name != null) _Name.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
            {
                if (_Value != null) _Value.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
            {
                if (_Acked != null) _Acked.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
            {
                if (_Active != null) _Active.Unadvise(this);
            }
        }
        #endregion

        #region User code
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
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

        /// <summary>
        /// Exceptions thrown outside MySendEvent are logged here as warnings through Log.System
        /// instead of Trace.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                // только при активности проверяем подтвержденность 
                if (Active && Acked)
                {
                    // Both flags must be true at the moment of the change. A change that clears
                    // either one sends nothing, and repeated changes while both stay true send one
                    // event each.
                    MySendEvent();
                }
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
        #endregion
    }
}

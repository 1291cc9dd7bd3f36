/*
 * Sends an alarm-service event carrying a name and a float value when a subscribed argument
 * changes while both the Active and Acked flags are true. _KrugScriptLoad binds four arguments by
 * GUID and advises this object on those flagged IsStartScript; _Stop unadvises the same set under
 * the same checks. OnAttributeChanged tests the two flags and hands off to MySendEvent.
 * MySendEvent finds the owning tree node from the script descriptor and posts to group 8. Name,
 * Value and Active can be written back through their properties, but Acked is read-only here.
 */
namespace Krugd53f8c51ac1f420f9a160f445291afb1 {
    using System;
    using Krug.ObjectModel;
    using ProjectManaging = Krug.ObjectModel.ProjectManaging;
    using Krug.ObjectModel.Security;
    using ScriptManaging = Krug.ObjectModel.ScriptManaging;
    using Trees = Krug.ObjectModel.Trees;
    using Krug.Tools;
    using Krug.Tools.Logging;
    using Krug.Tools.Scripting;
    using Krug.Tools.Security;
    using System.Diagnostics;
    using Krug.Tools.Binding;
    using Krug.Tools.Scripting.Arguments;
    using Application = Krug.Tools.Application;
    using AlarmServiceInterfaces = Krug.ObjectModel.AlarmServiceInterfaces;
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
        private ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;
        private BoundValue _Name;
        private BoundValue _Value;
        private BoundValue _Acked;
        private BoundValue _Active;
        /// <summary>
        /// Unbound arguments read as a new AttributeValue of the matching type code and ignore
        /// writes; Value, Acked and Active follow the same rule.
        /// </summary>
        public string Name {
            get {
                if ((_Name == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                return _Name.GetValue().AsString;
            }
            set {
                if ((_Name != null)) {
                    _Name.SetValue(new AttributeValue(value));
                }
            }
        }
        public float Value {
            get {
                if ((_Value == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                }
                return _Value.GetValue().AsSingle;
            }
            set {
                if ((_Value != null)) {
                    _Value.SetValue(new AttributeValue(value));
                }
            }
        }
        public bool Acked {
            get {
                if ((_Acked == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                }
                return _Acked.GetValue().AsBoolean;
            }
        }
        public bool Active {
            get {
                if ((_Active == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                }
                return _Active.GetValue().AsBoolean;
            }
            set {
                if ((_Active != null)) {
                    _Active.SetValue(new AttributeValue(value));
                }
            }
        }
        /// <summary>
        /// The node is two Owner steps up from the script descriptor, and its parent is one step
        /// further. Each step is a cast, so a client that is not a ProjectItemBoundObject, or an
        /// owner that is not an ObjectTreeNode, throws and is only traced.
        /// </summary>
        private void MySendEvent() {
            try {
                Trees.ObjectTreeNode node = ((Trees.ObjectTreeNode)(((ProjectManaging.ProjectItemBoundObject)(Client)).Owner.Owner));
                Trees.ObjectTreeNode parent = ((Trees.ObjectTreeNode)(((ProjectManaging.ProjectItemBoundObject)(node)).Owner));
                // Nodes directly under a folder produce no event.
                if (!parent.IsFolder) {
                    Trees.ITaggedObjectTreeNode taggedParent = ((Trees.ITaggedObjectTreeNode)(parent));
                    string nodeName = node.FullName;
                    // Every event from this script goes to group 8.
                    byte Alarm_Group = 8;
                    string string_name = string.Format("{0}", nodeName);
                    // The payload is the current Name and Value, read at send time, not the change
                    // that triggered the call.
                    AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, string_name, Alarm_Group, new object[] {
                            Name,
                            Value});
                }
            }
            catch (System.Exception ex) {
                // Failures are written as time, descriptor full name and message, and nothing is
                // rethrown to the caller.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
            }
        }
        /// <summary>
        /// All four bound values are fetched before any Advise call, so a callback can read every
        /// property.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module) {
            Module = module;
            Client = ((ScriptManaging.ScriptDescriptor)(module.Client));
            _Name = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            _Value = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            _Acked = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            _Active = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && (_Name != null))) {
                _Name.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && (_Value != null))) {
                _Value.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && (_Acked != null))) {
                _Acked.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && (_Active != null))) {
                _Active.Advise(this);
            }
            this._StartUserCode();
        }
        /// <summary>
        /// Unsubscribes under the same IsStartScript and null checks used when advising, so load
        /// and stop stay in step.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && (_Name != null))) {
                _Name.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && (_Value != null))) {
                _Value.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && (_Acked != null))) {
                _Acked.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && (_Active != null))) {
                _Active.Unadvise(this);
            }
        }
        private void _StartUserCode() {
            try {
            }
            catch (System.Exception e) {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
        private void _StopUserCode() {
            try {
            }
            catch (System.Exception e) {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
        /// <summary>
        /// Any advised change re-checks both flags. With Active true and Acked false nothing is
        /// sent; when Acked then changes to true, the same call sends one event. An unbound flag
        /// reads as a default Boolean AttributeValue.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender) {
            try {
                if ((Active && Acked)) {
                    MySendEvent();
                }
            }
            catch (System.Exception e) {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
    }
}

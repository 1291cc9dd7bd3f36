/*
 * Posts an alarm-service event with a name and a float value on every change of a subscribed
 * argument, choosing the alarm group from a sub-condition string. _KrugScriptLoad binds three
 * arguments by GUID and advises this object on those flagged IsStartScript; _Stop undoes exactly
 * those subscriptions. OnAttributeChanged calls MySendEvent with no filtering. MySendEvent walks
 * from the script descriptor to its tree node, skips nodes under a folder, maps ActiveSubCondition
 * to a group number and sends. ActiveSubCondition is read-only; Name and Value can also be
 * written.
 */
namespace Kruge43fe3bd651b433eafb54eb44168af1a {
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
        private BoundValue _ActiveSubCondition;
        private BoundValue _Value;
        private BoundValue _Name;
        /// <summary>
        /// With no bound argument the getter returns a fresh String AttributeValue's conversion,
        /// which either is null or matches none of the codes below, so the group falls back to 1.
        /// </summary>
        public string ActiveSubCondition {
            get {
                if ((_ActiveSubCondition == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                return _ActiveSubCondition.GetValue().AsString;
            }
        }
        /// <summary>
        /// Value and Name follow the same rule: an unbound read returns a typed AttributeValue
        /// conversion, and an unbound write is dropped.
        /// </summary>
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
        /// <summary>
        /// The node is two Owner steps above the descriptor and the parent one step further. A
        /// failed cast or a null owner is caught and traced, and no event goes out.
        /// </summary>
        private void MySendEvent() {
            try {
                Trees.ObjectTreeNode node = ((Trees.ObjectTreeNode)(((ProjectManaging.ProjectItemBoundObject)(Client)).Owner.Owner));
                Trees.ObjectTreeNode parent = ((Trees.ObjectTreeNode)(((ProjectManaging.ProjectItemBoundObject)(node)).Owner));
                if (!parent.IsFolder) {
                    string nodeName = node.FullName;
                    // Group 1 is kept for a null sub-condition or for any text not matched below.
                    byte Alarm_Group = 1;
                    if ((ActiveSubCondition != null)) {
                        string val_91 = ActiveSubCondition;
                        if ((val_91 != null)) {
                            // Matching is exact, case-sensitive string equality against six fixed
                            // codes: НАГ gives 5, НПГ 3, ВПГ 2, ВАГ 4, Uncertain 7 and Bad 6. For
                            // example "ВПГ" sends group 2, while "bad", or "НАГ " with a trailing
                            // space, falls through to 1.
                            if ((val_91 == "НАГ")) {
                                    Alarm_Group = 5;
                            }
                            else {
                                if ((val_91 == "НПГ")) {
                                        Alarm_Group = 3;
                                }
                                else {
                                    if ((val_91 == "ВПГ")) {
                                            Alarm_Group = 2;
                                    }
                                    else {
                                        if ((val_91 == "ВАГ")) {
                                                Alarm_Group = 4;
                                        }
                                        else {
                                            if ((val_91 == "Uncertain")) {
                                                    Alarm_Group = 7;
                                            }
                                            else {
                                                if ((val_91 == "Bad")) {
                                                        Alarm_Group = 6;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The sub-condition was read for the match above, while Name and Value are
                    // read again here at send time, so they reflect the latest values.
                    AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", nodeName), Alarm_Group, new object[] {
                            Name,
                            Value});
                }
            }
            catch (System.Exception ex) {
                // Any failure ends as one trace line with time, descriptor name and message.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
            }
        }
        /// <summary>
        /// All three bound values are resolved before any Advise call, so no callback sees a
        /// half-filled set.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module) {
            Module = module;
            Client = ((ScriptManaging.ScriptDescriptor)(module.Client));
            _ActiveSubCondition = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            _Value = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && (_ActiveSubCondition != null))) {
                _ActiveSubCondition.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && (_Value != null))) {
                _Value.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && (_Name != null))) {
                _Name.Advise(this);
            }
            this._StartUserCode();
        }
        /// <summary>
        /// _StopUserCode runs before unsubscribing, and each Unadvise check mirrors its Advise
        /// check in loading.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && (_ActiveSubCondition != null))) {
                _ActiveSubCondition.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && (_Value != null))) {
                _Value.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && (_Name != null))) {
                _Name.Unadvise(this);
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
        /// A change to the condition, the name or the value each sends one event.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender) {
            try {
                MySendEvent();
            }
            catch (System.Exception e) {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
    }
}

/*
 * Watches two bound script arguments, a user name and a description, and posts a simple event to
 * the alarm service when a subscribed one changes. _KrugScriptLoad resolves both bound values by
 * fixed argument GUIDs and subscribes this object to those marked IsStartScript. It then creates
 * the object-model browser that MySendEvent uses to find the tree node. OnAttributeChanged is the
 * callback path into MySendEvent, and _Stop releases exactly the subscriptions that loading made.
 */
namespace Krug3e40d40a883240639b7a9ce3944b888b {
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
        private BoundValue _Value_UserName;
        private BoundValue _Description;
        private ObjectModelBrowser browser;
        /// <summary>
        /// When the argument is not bound, the getter returns the conversion of a new String
        /// AttributeValue, and the setter drops the write without error; Description reads the same
        /// way.
        /// </summary>
        public string Value_UserName {
            get {
                if ((_Value_UserName == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                return _Value_UserName.GetValue().AsString;
            }
            set {
                if ((_Value_UserName != null)) {
                    _Value_UserName.SetValue(new AttributeValue(value));
                }
            }
        }
        public string Description {
            get {
                if ((_Description == null)) {
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                }
                return _Description.GetValue().AsString;
            }
        }
        /// <summary>
        /// Builds the event from the node the browser points at. If browser is null, because
        /// CreateOnClient failed or a change arrived before _StartUserCode ran, the exception ends
        /// in one trace line.
        /// </summary>
        private void MySendEvent() {
            try {
                Trees.ObjectTreeNode node = browser.Node;
                // Events are sent only for nodes whose parent is not a folder.
                if (!node.Parent.IsFolder) {
                    string nodeName = node.FullName;
                    // The message is the current Value_UserName followed by a fixed sentence; 3
                    // and 500 are passed through as given.
                    AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, nodeName, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
                }
            }
            catch (System.Exception ex) {
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
            }
        }
        /// <summary>
        /// Subscriptions are made before the browser is created, so a callback can run while
        /// browser is still null.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module) {
            Module = module;
            Client = ((ScriptManaging.ScriptDescriptor)(module.Client));
            _Value_UserName = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
            _Description = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && (_Value_UserName != null))) {
                _Value_UserName.Advise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && (_Description != null))) {
                _Description.Advise(this);
            }
            this._StartUserCode();
        }
        /// <summary>
        /// The Unadvise conditions repeat the ones used in _KrugScriptLoad, so only the values that
        /// were advised are released.
        /// </summary>
        public void _Stop() {
            this._StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && (_Value_UserName != null))) {
                _Value_UserName.Unadvise(this);
            }
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && (_Description != null))) {
                _Description.Unadvise(this);
            }
        }
        private void _StartUserCode() {
            try {
                // If this throws, browser stays null and a warning is logged; later change events
                // then produce only trace lines.
                browser = ObjectModelBrowser.CreateOnClient(Client);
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
        /// Called for either advised value, and each change sends one event whichever value
        /// changed.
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

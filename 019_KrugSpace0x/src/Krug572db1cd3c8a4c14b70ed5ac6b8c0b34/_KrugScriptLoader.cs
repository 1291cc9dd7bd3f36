/*
 * Sets a boolean Status from a Quality text: Status becomes true only when Quality equals "GOOD".
 * The load method must run first. It stores the module, resolves both bound values from the
 * module's argument engine by fixed GUIDs, and registers this object for change callbacks on each
 * value whose argument is flagged IsStartScript. On each callback, OnAttributeChanged re-reads
 * Quality and writes Status. _Stop removes the registrations under the same conditions.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Data;
using Krug.Tools.SignalObjectModel.Scripting;
using Krug.Tools.Logging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel;

namespace Krug572db1cd3c8a4c14b70ed5ac6b8c0b34 {
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain reach this
    /// instance by reference.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {

        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;

        private Krug.Tools.Scripting.ScriptModule Module;

        private Krug.Tools.Binding.BoundValue _Status;

        private Krug.Tools.Binding.BoundValue _Quality;

        public bool Status {

            get {

                // When no bound value was resolved, the getter returns whatever a fresh
                // Boolean-typed AttributeValue reports instead of throwing.
                if ((_Status == null))
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;

                return _Status.GetValue().AsBoolean;
            }

            set {

                // Writes are dropped when Status is unbound, so OnAttributeChanged then has no
                // effect.
                if ((_Status != null))
                    _Status.SetValue(new AttributeValue(value));
            }
        }

        public string Quality {

            get {

                if ((_Quality == null))
                    return new AttributeValue(AttributeValue.TypeCode.Text).AsString;

                return _Quality.GetValue().AsString;
            }
        }

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {

            this.Module = module;

            this.Client = ((Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client));

            // The cast assumes the engine is an ArgumentEngineWithBoundValues; any other engine
            // type throws InvalidCastException here.
            this._Status = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("fe8667b1-604b-4dab-a42f-b9746a58c2bd"));

            this._Quality = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("6535baf8-b240-47db-9b03-5290d7661264"));

            // Only arguments flagged IsStartScript subscribe; the null check skips arguments that
            // resolved no bound value.
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("fe8667b1-604b-4dab-a42f-b9746a58c2bd")).IsStartScript && (this._Status != null))) {
                this._Status.Advise(this);
            }

            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("6535baf8-b240-47db-9b03-5290d7661264")).IsStartScript && (this._Quality != null))) {
                this._Quality.Advise(this);
            }

            // The user start hook runs after the subscriptions exist.
            _StartUserCode();
        }

        public void _Stop() {

            // The user stop hook runs before unsubscribing, which is the reverse of the load
            // order.
            _StopUserCode();

            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("fe8667b1-604b-4dab-a42f-b9746a58c2bd")).IsStartScript && (this._Status != null))) {
                this._Status.Unadvise(this);
            }

            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("6535baf8-b240-47db-9b03-5290d7661264")).IsStartScript && (this._Quality != null))) {
                this._Quality.Unadvise(this);
            }
        }

        private void _StartUserCode() {
            try {


            }
            catch (System.Exception exception) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
            }
        }

        private void _StopUserCode() {
            try {


            }
            catch (System.Exception exception) {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
            }
        }
        /// <summary>
        /// The sender is ignored, and Quality is re-read on every change. The == comparison is
        /// ordinal and case-sensitive, so "GOOD" gives true, while "good", an empty string or the
        /// unbound default gives false.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender) {
            try {
                if (Quality == "GOOD")
                {
                Status = true;
                }
                else
                {
                Status = false;
                }
            }
            catch (System.Exception exception) {
                // Failures are logged as warnings and swallowed, so they never reach the code
                // raising the callback.
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
            }
        }
    }
}

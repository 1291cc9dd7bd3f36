/*
 * Computes DeviceAddress from a base address DeviceAddress1 and a channel number Номер_канала. The
 * load method stores the module and resolves three bound values by fixed GUIDs. It then advises
 * this object on each value that exists and whose argument is flagged IsStartScript; _Stop
 * reverses this under the same conditions. On every callback, OnAttributeChanged re-reads both
 * inputs and writes DeviceAddress. Channels 0 and 1 yield the base itself, and channel n from 2 to
 * 12 yields base + n − 1. Any other channel value leaves DeviceAddress unchanged.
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

namespace Krugb28d2372908e4085b716681a6f1a39fd {
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain reach this
    /// instance by reference.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {

        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;

        private Krug.Tools.Scripting.ScriptModule Module;

        /// <summary>
        /// This field backs a read-only input; the script only reads the channel number and never
        /// writes it.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Номер_канала;

        private Krug.Tools.Binding.BoundValue _DeviceAddress;

        /// <summary>
        /// This field backs the base address, which is read and never written.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _DeviceAddress1;

        public double Номер_канала {

            get {

                // An unresolved bound value reads as the double held by a fresh Double-typed
                // AttributeValue, so the mapping below still runs on that default.
                if ((_Номер_канала == null))
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;

                return _Номер_канала.GetValue().AsDouble;
            }
        }

        public double DeviceAddress {

            get {

                if ((_DeviceAddress == null))
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;

                return _DeviceAddress.GetValue().AsDouble;
            }

            set {

                // Writes are silently dropped when DeviceAddress is unbound.
                if ((_DeviceAddress != null))
                    _DeviceAddress.SetValue(new AttributeValue(value));
            }
        }

        public double DeviceAddress1 {

            get {

                if ((_DeviceAddress1 == null))
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;

                return _DeviceAddress1.GetValue().AsDouble;
            }
        }

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {

            this.Module = module;

            this.Client = ((Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client));

            // The cast assumes the engine is an ArgumentEngineWithBoundValues; any other engine
            // type throws InvalidCastException.
            this._Номер_канала = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("b745b4e7-4d4d-4ffb-970f-9feda6d31305"));

            this._DeviceAddress = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("d7e0e3a6-3db1-48f8-9429-0cfc63c2d3f2"));

            this._DeviceAddress1 = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("b8c87be8-ab97-4f36-9fd8-e60ddb4cc1e3"));

            // Only IsStartScript arguments with a resolved value subscribe, so changes to any
            // other argument do not trigger a recalculation.
            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b745b4e7-4d4d-4ffb-970f-9feda6d31305")).IsStartScript && (this._Номер_канала != null))) {
                this._Номер_канала.Advise(this);
            }

            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("d7e0e3a6-3db1-48f8-9429-0cfc63c2d3f2")).IsStartScript && (this._DeviceAddress != null))) {
                this._DeviceAddress.Advise(this);
            }

            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b8c87be8-ab97-4f36-9fd8-e60ddb4cc1e3")).IsStartScript && (this._DeviceAddress1 != null))) {
                this._DeviceAddress1.Advise(this);
            }

            // The user start hook runs after all subscriptions are in place.
            _StartUserCode();
        }

        public void _Stop() {

            // The user stop hook runs first, while the subscriptions are still active.
            _StopUserCode();

            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b745b4e7-4d4d-4ffb-970f-9feda6d31305")).IsStartScript && (this._Номер_канала != null))) {
                this._Номер_канала.Unadvise(this);
            }

            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("d7e0e3a6-3db1-48f8-9429-0cfc63c2d3f2")).IsStartScript && (this._DeviceAddress != null))) {
                this._DeviceAddress.Unadvise(this);
            }

            if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b8c87be8-ab97-4f36-9fd8-e60ddb4cc1e3")).IsStartScript && (this._DeviceAddress1 != null))) {
                this._DeviceAddress1.Unadvise(this);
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
        /// Any advised change triggers a full recalculation, and the sender is ignored. Matching
        /// uses exact double equality, so a value such as 2.5 or 11.9999 matches no branch and
        /// DeviceAddress keeps its previous value.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender) {
            try {
                // Channels 0 and 1 share the base address, so from channel 2 onward the offset is
                // one less than the channel number.
                if (Номер_канала == 0)
                {
                DeviceAddress = DeviceAddress1;
                }
                else if (Номер_канала == 1)
                {
                DeviceAddress = DeviceAddress1;
                }
                else if (Номер_канала == 2)
                {
                // For example, with base 100 and channel 2 the result is 101; with channel 5 it is
                // 104.
                DeviceAddress = DeviceAddress1+1;
                }
                else if (Номер_канала == 3)
                {
                DeviceAddress = DeviceAddress1+2;
                }
                else if (Номер_канала == 4)
                {
                DeviceAddress = DeviceAddress1+3;
                }
                else if (Номер_канала == 5)
                {
                DeviceAddress = DeviceAddress1+4;
                }
                else if (Номер_канала == 6)
                {
                DeviceAddress = DeviceAddress1+5;
                }
                else if (Номер_канала == 7)
                {
                DeviceAddress = DeviceAddress1+6;
                }
                else if (Номер_канала == 8)
                {
                DeviceAddress = DeviceAddress1+7;
                }
                else if (Номер_канала == 9)
                {
                DeviceAddress = DeviceAddress1+8;
                }
                else if (Номер_канала == 10)
                {
                DeviceAddress = DeviceAddress1+9;
                }
                else if (Номер_канала == 11)
                {
                DeviceAddress = DeviceAddress1+10;
                }
                else if (Номер_канала == 12)
                {
                // The highest channel mapped is 12, giving base + 11. Negative channels and
                // channels above 12 write nothing.
                DeviceAddress = DeviceAddress1+11;
                }
            }
            catch (System.Exception exception) {
                // Failures in reading or writing are logged as warnings and not rethrown to the
                // code raising the callback.
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exception);
            }
        }
    }
}

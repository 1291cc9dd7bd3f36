/*
 * Keeps AbsValue equal to kU times Value. Whenever a subscribed bound argument changes,
 * OnAttributeChanged reads both inputs and writes their product back through the AbsValue setter.
 * _KrugScriptLoad resolves the three bound values by argument GUID and advises this object on
 * those whose arguments are flagged IsStartScript. _Stop runs the empty stop hook and then removes
 * the same subscriptions. The result goes into the AbsValue bound value; no browser or alarm event
 * is involved.
 */
namespace Krugdd41546838eb416e917fac3568da8d89
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Drawing.Imaging;
    using Microsoft.CSharp;
    using System.Xml.Serialization;

    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Krug.Tools;
    using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.Tools.Scripting.UserScriptManaging;
    using Krug.Tools.Unit;
    using Krug.Tools.Logging;
    using Krug.Tools.Databases;
    using Krug.Tools.Databases.Filtering;
    using Krug.Tools.Binding;
    using Krug.Tools.Reports;
    using Krug.Tools.Units;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Trees;
    using Krug.ObjectModel.Sources;
    using Krug.ObjectModel.ScriptManaging;
    using Krug.ObjectModel.ComParameterServices;
    using Krug.ObjectModel.HistorianClient;
    using Krug.ObjectModel.ReportServiceInterfaces;
    using Krug.ObjectModel.Reports;
    using Krug.ObjectModel.AlarmServiceInterfaces;
    using Krug.ObjectModel.Storages.ProgramSettingStorage;

    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {

        /// <summary>
        /// Cast from the module's client at load; only read in this class through the module setup.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Bound input; null when the engine holds no bound value for its GUID.
        /// </summary>
        private BoundValue _Value;

        /// <summary>
        /// Bound output that receives the computed product.
        /// </summary>
        private BoundValue _AbsValue;

        private BoundValue _kU;


        public float Value
        {
            get {
                  // A missing bound value yields the AsSingle of a new Float32 AttributeValue
                  // instead of an exception.
                  if ((_Value == null))
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                  return _Value.GetValue().AsSingle;
            }
        }

        public float AbsValue
        {
            get {
                  if ((_AbsValue == null))
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                  return _AbsValue.GetValue().AsSingle;
            }
            // The only writable value here; a missing bound value makes the write a silent no-op,
            // so the product is discarded.
            set {
                  if ((_AbsValue != null))
                    _AbsValue.SetValue(new AttributeValue(value));
            }
        }

        /// <summary>
        /// Multiplier input; read-only like Value.
        /// </summary>
        public float kU
        {
            get {
                  if ((_kU == null))
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                  return _kU.GetValue().AsSingle;
            }
        }

        /// <summary>
        /// All three bound values are fetched before any advising. The cast of the argument engine
        /// throws InvalidCastException, uncaught here, if the engine is of another kind.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)(module.Client);
            _Value = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")));
            _AbsValue = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")));
            _kU = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")));
            // Each argument subscribes only when flagged IsStartScript, so only flagged inputs
            // cause recomputation.
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript))
                if ((_Value != null))
                    _Value.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript))
                if ((_AbsValue != null))
                    _AbsValue.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript))
                if ((_kU != null))
                    _kU.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// Uses the same conditions as the load, so each Advise made there is matched by an
        /// Unadvise.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript))
                if ((_Value != null))
                    _Value.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript))
                if ((_AbsValue != null))
                    _AbsValue.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript))
                if ((_kU != null))
                    _kU.Unadvise(this);
        }

        /// <summary>
        /// The try block is empty, so start-up needs no extra work.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception E)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }
        /// <summary>
        /// Likewise empty; stopping only removes the subscriptions.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception E)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }

        /// <summary>
        /// The sender is ignored; every notification recomputes from the current values of both
        /// inputs.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                // For example, kU 2.5 and Value 4 give AbsValue 10. Float multiplication does not
                // throw on overflow; a too-large product becomes infinity, so the catch handles
                // only failures from the bound-value calls.
                AbsValue = kU * Value;
            }
            catch (Exception E)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }

    }
}

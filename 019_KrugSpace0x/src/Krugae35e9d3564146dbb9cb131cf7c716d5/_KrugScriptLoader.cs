/*
 * Keeps the AbsValue argument equal to kU times Value by recomputing it whenever an advised
 * argument changes. _KrugScriptLoad binds Value, AbsValue and kU by Guid and advises this object
 * for those marked IsStartScript. OnAttributeChanged then writes the product back through the
 * AbsValue setter. _Stop removes the same subscriptions, and the start and stop hooks hold no
 * work.
 */
namespace Krugae35e9d3564146dbb9cb131cf7c716d5 {
    using System;
    using Krug.Tools;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Measurement;
    using Krug.ObjectModel.Faults;
    using Krug.Tools.Binding;
    using Krug.Tools.Connections;
    using Krug.Tools.Logging;
    using Krug.Tools.LinkManager;
    using Krug.Tools.Scripting;
    using System.Diagnostics;
    using Krug.ObjectModel.ScriptManaging;
    using System.Runtime.CompilerServices;
    using Krug.Tools.Scripting.Arguments;


    /// <summary>
    /// Loaded and stopped through IStandartScript and notified through IValueChangedCallback.
    /// MarshalByRefObject makes cross-application-domain calls reach this instance by reference.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {

#region Script properties

/// <summary>
/// Read-only inputs. Value and kU each fall back to the default of a new float AttributeValue when
/// their argument is not bound.
/// </summary>
public float Value { get { if (_Value == null) return new AttributeValue(AttributeValue.TypeCode.float_type).AsSingle; return _Value.GetValue().AsSingle; }}
/// <summary>
/// The computed output. Setting it when AbsValue is not bound does nothing, so the product is
/// silently discarded.
/// </summary>
public float AbsValue { get { if (_AbsValue == null) return new AttributeValue(AttributeValue.TypeCode.float_type).AsSingle; return _AbsValue.GetValue().AsSingle; }
set { if (_AbsValue != null) _AbsValue.SetValue(new AttributeValue(value));  }}
public float kU { get { if (_kU == null) return new AttributeValue(AttributeValue.TypeCode.float_type).AsSingle; return _kU.GetValue().AsSingle; }}
#endregion



        /// <summary>
        /// Stored by _KrugScriptLoad. _Stop uses Module to look up the same arguments again.
        /// </summary>
        private ScriptDescriptor Client = null;
        private ScriptModule Module = null;
        private Krug.Tools.Binding.BoundValue _Value = null;
        private Krug.Tools.Binding.BoundValue _AbsValue = null;
        private Krug.Tools.Binding.BoundValue _kU = null;

        #region IStandartScript Members

        /// <summary>
        /// Binds all three values, then subscribes only to those that are start-script arguments
        /// and were bound.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            _AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            // If neither Value nor kU is advised, changes to them never reach OnAttributeChanged
            // and AbsValue is not recomputed.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kU != null) _kU.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// The stop hook runs first. The Unadvise calls then repeat the load conditions exactly, so
        /// each one matches an earlier Advise.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kU != null) _kU.Unadvise(this);
        }

        /// <summary>
        /// Has no start-up work. Load calls it after the subscriptions are made.
        /// </summary>
        private void _StartUserCode()
        {
            try
            { }
            catch (Exception e)
            {
                    Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode()
        {
            try
            { }
            catch (Exception e)
            {
                    Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion




        #region IValueChangedCallback Members

        /// <summary>
        /// Recomputes from the current bound values and ignores the sender. For example, kU 2.5 and
        /// Value 4 write AbsValue 10.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
                    AbsValue = kU * Value;
            }
            catch (Exception e)
            {
                    // A failure in reading or writing is logged as a warning and leaves AbsValue
                    // at its previous value.
                    Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion
    }
}

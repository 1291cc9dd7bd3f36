/*
 * Scales two bound readings by dividing each by 1000: P_Profile goes to A_Import and Q_Profile
 * goes to R_Import. _KrugScriptLoad takes the four bound values by GUID from the module's argument
 * engine, subscribes this object to those whose argument is flagged IsStartScript, and runs an
 * empty start hook. Each change notification then runs OnAttributeChanged. _Stop needs Module to
 * have been set by the load, and it removes the same subscriptions.
 */
using Krug.ObjectModel;
using Krug.ObjectModel.Measurement;
using Krug.ObjectModel.Project;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trends;
using Krug.Tools;
using Krug.Tools.Exceptions;
using Krug.Tools.Logging;
using Krug.Tools.Persistence;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Historical;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Krug5f2ba5d705dd4e2cae6879f7502963f3
{
    /// <summary>
    /// As a MarshalByRefObject, callers in another application domain reach it through a proxy.
    /// IValueChangedCallback is the interface passed to Advise.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        
        /// <summary>
        /// Two input and two output bound values. A null field means GetBoundValue gave no value,
        /// and the properties then read a fallback or drop the write.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _P_Profile;
        private Krug.Tools.Binding.BoundValue _Q_Profile;
        private Krug.Tools.Binding.BoundValue _A_Import;
        private Krug.Tools.Binding.BoundValue _R_Import;
        /// <summary>
        /// Has only a getter, so the script never writes back to P_Profile. The same holds for
        /// Q_Profile.
        /// </summary>
        public float P_Profile
        {
            get
            {
                if (_P_Profile==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _P_Profile.GetValue().AsSingle;
            }
        }
        public float Q_Profile
        {
            get
            {
                if (_Q_Profile==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Q_Profile.GetValue().AsSingle;
            }
        }
        public float A_Import
        {
            get
            {
                if (_A_Import==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _A_Import.GetValue().AsSingle;
            }
            // A write is ignored when A_Import is unbound. R_Import behaves the same.
            set
            {
                if (_A_Import!=null)
                    _A_Import.SetValue(new AttributeValue(value));
                            }
        }
        public float R_Import
        {
            get
            {
                if (_R_Import==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _R_Import.GetValue().AsSingle;
            }
            set
            {
                if (_R_Import!=null)
                    _R_Import.SetValue(new AttributeValue(value));
                            }
        }
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;

            // Throws InvalidCastException if the module's engine is not an
            // ArgumentEngineWithBoundValues, before any subscription is made.
            ArgumentEngineWithBoundValues __args = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
            _P_Profile = __args.GetBoundValue(new Guid("9de8cebc-d00a-4659-80c7-1299e107a924"));
            _Q_Profile = __args.GetBoundValue(new Guid("12764c64-7ed5-4016-b035-65abb026fbea"));
            _A_Import = __args.GetBoundValue(new Guid("a11f0707-42e9-4375-bbba-30f38c81a9b8"));
            _R_Import = __args.GetBoundValue(new Guid("2adb1e48-dc9e-4a15-81a4-6bfeac9644d3"));
            
            
            // Subscribing is decided per argument. An input without the IsStartScript flag changes
            // with no recalculation until some flagged argument triggers one.
            if (Module.ArgumentEngine.GetArgument(new Guid("9de8cebc-d00a-4659-80c7-1299e107a924")).IsStartScript)
            {
                if (_P_Profile!=null)
                    _P_Profile.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("12764c64-7ed5-4016-b035-65abb026fbea")).IsStartScript)
            {
                if (_Q_Profile!=null)
                    _Q_Profile.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("a11f0707-42e9-4375-bbba-30f38c81a9b8")).IsStartScript)
            {
                if (_A_Import!=null)
                    _A_Import.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("2adb1e48-dc9e-4a15-81a4-6bfeac9644d3")).IsStartScript)
            {
                if (_R_Import!=null)
                    _R_Import.Advise(this);
            }
            _StartUserCode();
        }

        /// <summary>
        /// Unadvises under the same IsStartScript condition used at load, so removals match
        /// subscriptions.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("9de8cebc-d00a-4659-80c7-1299e107a924")).IsStartScript)
            {
                if (_P_Profile!=null)
                    _P_Profile.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("12764c64-7ed5-4016-b035-65abb026fbea")).IsStartScript)
            {
                if (_Q_Profile!=null)
                    _Q_Profile.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("a11f0707-42e9-4375-bbba-30f38c81a9b8")).IsStartScript)
            {
                if (_A_Import!=null)
                    _A_Import.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("2adb1e48-dc9e-4a15-81a4-6bfeac9644d3")).IsStartScript)
            {
                if (_R_Import!=null)
                    _R_Import.Unadvise(this);
            }
        }

        /// <summary>
        /// Both hooks are empty, so A_Import and R_Import are written only by change notifications,
        /// not at load.
        /// </summary>
        private void _StartUserCode()
        {

            try {            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
        private void _StopUserCode()
        {

            try {            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            // Both outputs are recomputed whatever the sender, using float division. For example,
            // a P_Profile of 2500 gives an A_Import of 2.5. If the first line throws, the second
            // is skipped and the exception is only logged.
            try {             	A_Import = P_Profile/1000;
	R_Import = Q_Profile/1000;            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
    }
}

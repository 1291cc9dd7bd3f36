/*
 * Adds three bound readings of each kind into a total: Psum from P1, P2 and P3, Qsum from Q1 to
 * Q3, and Ssum from S1 to S3. _KrugScriptLoad takes the twelve bound values by GUID from the
 * module's argument engine, subscribes this object to each argument flagged IsStartScript, and
 * runs an empty start hook. Every change notification then recomputes all three totals in
 * OnAttributeChanged, whichever value changed. _Stop reads Module, which the load sets, and
 * unadvises the same set of arguments.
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

namespace Krug794c497ced744ebaacd8368637486e7a
{
    /// <summary>
    /// As a MarshalByRefObject, callers in other application domains use it through a proxy.
    /// IValueChangedCallback is the interface handed to Advise.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Module must be set by _KrugScriptLoad before _Stop runs, since _Stop reads its argument
        /// engine again.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;
        
        /// <summary>
        /// These are the three output fields. Their properties have setters, which is how
        /// OnAttributeChanged writes the totals.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Psum;
        private Krug.Tools.Binding.BoundValue _Qsum;
        private Krug.Tools.Binding.BoundValue _Ssum;
        /// <summary>
        /// These are the nine input fields, read through getter-only properties. An unbound one is
        /// null and reads as a new Single AttributeValue.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _P1;
        private Krug.Tools.Binding.BoundValue _Q1;
        private Krug.Tools.Binding.BoundValue _S1;
        private Krug.Tools.Binding.BoundValue _P2;
        private Krug.Tools.Binding.BoundValue _Q2;
        private Krug.Tools.Binding.BoundValue _S2;
        private Krug.Tools.Binding.BoundValue _P3;
        private Krug.Tools.Binding.BoundValue _Q3;
        private Krug.Tools.Binding.BoundValue _S3;
        /// <summary>
        /// Writing Psum while it is unbound discards the value with no error. Qsum and Ssum work
        /// the same way.
        /// </summary>
        public float Psum
        {
            get
            {
                // Reading an unbound total falls back to a new Single AttributeValue, so nothing
                // throws here.
                if (_Psum==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Psum.GetValue().AsSingle;
            }
            set
            {
                if (_Psum!=null)
                    _Psum.SetValue(new AttributeValue(value));
                            }
        }
        public float Qsum
        {
            get
            {
                if (_Qsum==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Qsum.GetValue().AsSingle;
            }
            set
            {
                if (_Qsum!=null)
                    _Qsum.SetValue(new AttributeValue(value));
                            }
        }
        public float Ssum
        {
            get
            {
                if (_Ssum==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Ssum.GetValue().AsSingle;
            }
            set
            {
                if (_Ssum!=null)
                    _Ssum.SetValue(new AttributeValue(value));
                            }
        }
        /// <summary>
        /// A read-only input: the script cannot write back to P1 or to any other input property.
        /// </summary>
        public float P1
        {
            get
            {
                if (_P1==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _P1.GetValue().AsSingle;
            }
        }
        public float Q1
        {
            get
            {
                if (_Q1==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Q1.GetValue().AsSingle;
            }
        }
        public float S1
        {
            get
            {
                if (_S1==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _S1.GetValue().AsSingle;
            }
        }
        public float P2
        {
            get
            {
                if (_P2==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _P2.GetValue().AsSingle;
            }
        }
        public float Q2
        {
            get
            {
                if (_Q2==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Q2.GetValue().AsSingle;
            }
        }
        public float S2
        {
            get
            {
                if (_S2==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _S2.GetValue().AsSingle;
            }
        }
        public float P3
        {
            get
            {
                if (_P3==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _P3.GetValue().AsSingle;
            }
        }
        public float Q3
        {
            get
            {
                if (_Q3==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Q3.GetValue().AsSingle;
            }
        }
        public float S3
        {
            get
            {
                if (_S3==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _S3.GetValue().AsSingle;
            }
        }
        /// <summary>
        /// All twelve fields are filled before any Advise, because the subscription checks use
        /// them.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;

            // Throws InvalidCastException if the engine is not an ArgumentEngineWithBoundValues.
            // Nothing has been subscribed at that point.
            ArgumentEngineWithBoundValues __args = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
            _Psum = __args.GetBoundValue(new Guid("cc418e61-7894-4c1d-a9b5-b28da9804016"));
            _Qsum = __args.GetBoundValue(new Guid("ce737b8a-1767-448d-8958-0073fa0b8355"));
            _Ssum = __args.GetBoundValue(new Guid("07a9bb9a-dbc4-46a3-9c73-8903d17503e2"));
            _P1 = __args.GetBoundValue(new Guid("624ec8e6-9c9f-461b-abf2-e68723b7ba2f"));
            _Q1 = __args.GetBoundValue(new Guid("b2c38d57-2ef7-4074-9a0e-da4a6d982fea"));
            _S1 = __args.GetBoundValue(new Guid("57f21fff-9344-49e0-9846-38d541eb0b80"));
            _P2 = __args.GetBoundValue(new Guid("93471644-f10e-4ed9-8f71-c89958ef4008"));
            _Q2 = __args.GetBoundValue(new Guid("c52ad98e-24ea-45d5-a822-7f27d9bda0a1"));
            _S2 = __args.GetBoundValue(new Guid("a5f77448-260d-4b2d-92cf-8ab3ca552ad8"));
            _P3 = __args.GetBoundValue(new Guid("69b428f5-4e32-46ba-8b68-e6e9327159d7"));
            _Q3 = __args.GetBoundValue(new Guid("17a16a03-6195-4ec2-8a82-5c7e1e5bba6b"));
            _S3 = __args.GetBoundValue(new Guid("6b2070a3-59bc-4137-967b-d8732930a99d"));
            
            
            // The output arguments are tested too. If a total's argument is flagged IsStartScript,
            // this object subscribes to it as well as to the inputs.
            if (Module.ArgumentEngine.GetArgument(new Guid("cc418e61-7894-4c1d-a9b5-b28da9804016")).IsStartScript)
            {
                if (_Psum!=null)
                    _Psum.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("ce737b8a-1767-448d-8958-0073fa0b8355")).IsStartScript)
            {
                if (_Qsum!=null)
                    _Qsum.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("07a9bb9a-dbc4-46a3-9c73-8903d17503e2")).IsStartScript)
            {
                if (_Ssum!=null)
                    _Ssum.Advise(this);
            }
            // Each input subscribes only when flagged. An unflagged input still enters the totals,
            // but only when some flagged argument changes.
            if (Module.ArgumentEngine.GetArgument(new Guid("624ec8e6-9c9f-461b-abf2-e68723b7ba2f")).IsStartScript)
            {
                if (_P1!=null)
                    _P1.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("b2c38d57-2ef7-4074-9a0e-da4a6d982fea")).IsStartScript)
            {
                if (_Q1!=null)
                    _Q1.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("57f21fff-9344-49e0-9846-38d541eb0b80")).IsStartScript)
            {
                if (_S1!=null)
                    _S1.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("93471644-f10e-4ed9-8f71-c89958ef4008")).IsStartScript)
            {
                if (_P2!=null)
                    _P2.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("c52ad98e-24ea-45d5-a822-7f27d9bda0a1")).IsStartScript)
            {
                if (_Q2!=null)
                    _Q2.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("a5f77448-260d-4b2d-92cf-8ab3ca552ad8")).IsStartScript)
            {
                if (_S2!=null)
                    _S2.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("69b428f5-4e32-46ba-8b68-e6e9327159d7")).IsStartScript)
            {
                if (_P3!=null)
                    _P3.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("17a16a03-6195-4ec2-8a82-5c7e1e5bba6b")).IsStartScript)
            {
                if (_Q3!=null)
                    _Q3.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("6b2070a3-59bc-4137-967b-d8732930a99d")).IsStartScript)
            {
                if (_S3!=null)
                    _S3.Advise(this);
            }
            // The start hook is empty, so the totals keep their previous values until the first
            // notification.
            _StartUserCode();
        }

        /// <summary>
        /// Runs the stop hook first, then Unadvise under the same per-argument IsStartScript test
        /// as the load, so each removal mirrors a subscription.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("cc418e61-7894-4c1d-a9b5-b28da9804016")).IsStartScript)
            {
                // The null check matches the one at load, so an unbound argument is never
                // unadvised.
                if (_Psum!=null)
                    _Psum.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("ce737b8a-1767-448d-8958-0073fa0b8355")).IsStartScript)
            {
                if (_Qsum!=null)
                    _Qsum.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("07a9bb9a-dbc4-46a3-9c73-8903d17503e2")).IsStartScript)
            {
                if (_Ssum!=null)
                    _Ssum.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("624ec8e6-9c9f-461b-abf2-e68723b7ba2f")).IsStartScript)
            {
                if (_P1!=null)
                    _P1.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("b2c38d57-2ef7-4074-9a0e-da4a6d982fea")).IsStartScript)
            {
                if (_Q1!=null)
                    _Q1.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("57f21fff-9344-49e0-9846-38d541eb0b80")).IsStartScript)
            {
                if (_S1!=null)
                    _S1.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("93471644-f10e-4ed9-8f71-c89958ef4008")).IsStartScript)
            {
                if (_P2!=null)
                    _P2.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("c52ad98e-24ea-45d5-a822-7f27d9bda0a1")).IsStartScript)
            {
                if (_Q2!=null)
                    _Q2.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("a5f77448-260d-4b2d-92cf-8ab3ca552ad8")).IsStartScript)
            {
                if (_S2!=null)
                    _S2.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("69b428f5-4e32-46ba-8b68-e6e9327159d7")).IsStartScript)
            {
                if (_P3!=null)
                    _P3.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("17a16a03-6195-4ec2-8a82-5c7e1e5bba6b")).IsStartScript)
            {
                if (_Q3!=null)
                    _Q3.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("6b2070a3-59bc-4137-967b-d8732930a99d")).IsStartScript)
            {
                if (_S3!=null)
                    _S3.Unadvise(this);
            }
        }

        /// <summary>
        /// Both hooks are empty try blocks. Code placed in them would have its exceptions logged as
        /// warnings instead of reaching the caller.
        /// </summary>
        private void _StartUserCode()
        {

            try {            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
        private void _StopUserCode()
        {

            try {            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
        /// <summary>
        /// The sender is not used; every notification recomputes all three sums from the current
        /// readings.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            // Float addition: for example, P1 10, P2 20 and P3 30.5 give Psum 60.5. An unbound
            // input adds the fallback of a new Single AttributeValue.
            try {             	Psum = P1 + P2 + P3;
	Qsum = Q1 + Q2 + Q3;
	// If an earlier line throws, the later sums are skipped for this notification and the
	// exception is logged as a warning. Totals already written are kept.
	Ssum = S1 + S2 + S3;            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
    }
}

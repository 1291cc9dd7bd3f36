/*
 * Turns two bound readings, Ps and Qs, into per-update increments N and NN by keeping the previous
 * reading of each in N1 and NN1. _KrugScriptLoad looks up every bound value by GUID in the
 * module's argument engine. It then subscribes this object to each argument flagged IsStartScript
 * and runs _StartUserCode, which clears Flag and seeds the stored readings. From then on each
 * change notification runs OnAttributeChanged, which writes the differences and moves the stored
 * readings forward. _Stop relies on Module having been set by the load, and it removes the same
 * subscriptions.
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

namespace Krug1cbc0617ee1a4459a238626e3f1e6f6e
{
    /// <summary>
    /// As a MarshalByRefObject, callers in another application domain reach this instance through a
    /// proxy. IValueChangedCallback is the interface handed to Advise.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Module is set by _KrugScriptLoad and read again by _Stop, so calling _Stop before a load
        /// throws a NullReferenceException.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;
        
        /// <summary>
        /// Each field holds what GetBoundValue returned for one argument GUID. Any of them may be
        /// null, and the properties below check for that on every access.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Ps;
        private Krug.Tools.Binding.BoundValue _N1;
        private Krug.Tools.Binding.BoundValue _NN1;
        private Krug.Tools.Binding.BoundValue _Qs;
        private Krug.Tools.Binding.BoundValue _поминутный;
        private Krug.Tools.Binding.BoundValue _N;
        private Krug.Tools.Binding.BoundValue _Flag;
        private Krug.Tools.Binding.BoundValue _NN;
        public float Ps
        {
            // When the argument is unbound, the getter falls back to a new Single-typed
            // AttributeValue instead of throwing, so the arithmetic in OnAttributeChanged still
            // runs.
            get
            {
                if (_Ps==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Ps.GetValue().AsSingle;
            }
            // A write to an unbound argument is dropped with no error.
            set
            {
                if (_Ps!=null)
                    _Ps.SetValue(new AttributeValue(value));
                            }
        }
        /// <summary>
        /// Holds the previous Ps reading between notifications. Assigning the float Ps to this
        /// double widens it without loss.
        /// </summary>
        public double N1
        {
            get
            {
                if (_N1==null)
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                else
                    return _N1.GetValue().AsDouble;
            }
            set
            {
                if (_N1!=null)
                    _N1.SetValue(new AttributeValue(value));
                            }
        }
        /// <summary>
        /// Holds the previous Qs reading, moved forward at the end of each OnAttributeChanged.
        /// </summary>
        public double NN1
        {
            get
            {
                if (_NN1==null)
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                else
                    return _NN1.GetValue().AsDouble;
            }
            set
            {
                if (_NN1!=null)
                    _NN1.SetValue(new AttributeValue(value));
                            }
        }
        public float Qs
        {
            get
            {
                if (_Qs==null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Qs.GetValue().AsSingle;
            }
            set
            {
                if (_Qs!=null)
                    _Qs.SetValue(new AttributeValue(value));
                            }
        }
        /// <summary>
        /// Has only a getter, so the script can read this DateTime but never write it.
        /// </summary>
        public DateTime поминутный
        {
            get
            {
                if (_поминутный==null)
                    return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime;
                else
                    return _поминутный.GetValue().AsDateTime;
            }
        }
        /// <summary>
        /// Receives Ps minus N1, the change in Ps since the last stored reading.
        /// </summary>
        public double N
        {
            get
            {
                if (_N==null)
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                else
                    return _N.GetValue().AsDouble;
            }
            set
            {
                if (_N!=null)
                    _N.SetValue(new AttributeValue(value));
                            }
        }
        /// <summary>
        /// Stays false until the first notification has seeded N1 and NN1. _StartUserCode sets it
        /// back to false on every load.
        /// </summary>
        public bool Flag
        {
            get
            {
                if (_Flag==null)
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                else
                    return _Flag.GetValue().AsBoolean;
            }
            set
            {
                if (_Flag!=null)
                    _Flag.SetValue(new AttributeValue(value));
                            }
        }
        /// <summary>
        /// Receives Qs minus NNV1, the change in Qs since the last stored reading.
        /// </summary>
        public double NN
        {
            get
            {
                if (_NN==null)
                    return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble;
                else
                    return _NN.GetValue().AsDouble;
            }
            set
            {
                if (_NN!=null)
                    _NN.SetValue(new AttributeValue(value));
                            }
        }
        /// <summary>
        /// The order matters here: fields are filled before the IsStartScript checks test them, and
        /// the start code runs last so it reads Ps and Qs through bound fields.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;

            // This assumes the module's engine is an ArgumentEngineWithBoundValues. Any other
            // engine type throws InvalidCastException here, before any subscription is made.
            ArgumentEngineWithBoundValues __args = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
            _Ps = __args.GetBoundValue(new Guid("f4095462-bd2b-4ed5-9374-f9a50a3b247c"));
            _N1 = __args.GetBoundValue(new Guid("6aef1d66-2199-4885-afba-efacf886cb7a"));
            _NN1 = __args.GetBoundValue(new Guid("8678be01-1809-466a-ad3a-a7af760e6c16"));
            _Qs = __args.GetBoundValue(new Guid("0a9bcd73-e82c-4d96-8442-547fe2ee54de"));
            _поминутный = __args.GetBoundValue(new Guid("4f0e2ecf-6326-4458-b8dc-558d38255c33"));
            _N = __args.GetBoundValue(new Guid("d397e0ed-3ac5-4f8e-b609-fa88a38b93cd"));
            _Flag = __args.GetBoundValue(new Guid("f25153e7-5c8f-4239-a8e3-a078f84f015b"));
            _NN = __args.GetBoundValue(new Guid("d1201197-e577-4635-9ee8-67e519e38824"));
            
            
            // Only arguments flagged IsStartScript subscribe this object, so only their changes
            // trigger OnAttributeChanged. A flagged but unbound argument is skipped by the null
            // check.
            if (Module.ArgumentEngine.GetArgument(new Guid("f4095462-bd2b-4ed5-9374-f9a50a3b247c")).IsStartScript)
            {
                if (_Ps!=null)
                    _Ps.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("6aef1d66-2199-4885-afba-efacf886cb7a")).IsStartScript)
            {
                if (_N1!=null)
                    _N1.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("8678be01-1809-466a-ad3a-a7af760e6c16")).IsStartScript)
            {
                if (_NN1!=null)
                    _NN1.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("0a9bcd73-e82c-4d96-8442-547fe2ee54de")).IsStartScript)
            {
                if (_Qs!=null)
                    _Qs.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("4f0e2ecf-6326-4458-b8dc-558d38255c33")).IsStartScript)
            {
                if (_поминутный!=null)
                    _поминутный.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("d397e0ed-3ac5-4f8e-b609-fa88a38b93cd")).IsStartScript)
            {
                if (_N!=null)
                    _N.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("f25153e7-5c8f-4239-a8e3-a078f84f015b")).IsStartScript)
            {
                if (_Flag!=null)
                    _Flag.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("d1201197-e577-4635-9ee8-67e519e38824")).IsStartScript)
            {
                if (_NN!=null)
                    _NN.Advise(this);
            }
            // Seeding runs after subscribing, so N1 and NN1 start from the readings current at
            // load time.
            _StartUserCode();
        }

        /// <summary>
        /// Runs the stop hook first, then unadvises under the same IsStartScript test used at load,
        /// so each removal pairs with an earlier Advise.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("f4095462-bd2b-4ed5-9374-f9a50a3b247c")).IsStartScript)
            {
                if (_Ps!=null)
                    _Ps.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("6aef1d66-2199-4885-afba-efacf886cb7a")).IsStartScript)
            {
                if (_N1!=null)
                    _N1.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("8678be01-1809-466a-ad3a-a7af760e6c16")).IsStartScript)
            {
                if (_NN1!=null)
                    _NN1.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("0a9bcd73-e82c-4d96-8442-547fe2ee54de")).IsStartScript)
            {
                if (_Qs!=null)
                    _Qs.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("4f0e2ecf-6326-4458-b8dc-558d38255c33")).IsStartScript)
            {
                if (_поминутный!=null)
                    _поминутный.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("d397e0ed-3ac5-4f8e-b609-fa88a38b93cd")).IsStartScript)
            {
                if (_N!=null)
                    _N.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("f25153e7-5c8f-4239-a8e3-a078f84f015b")).IsStartScript)
            {
                if (_Flag!=null)
                    _Flag.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("d1201197-e577-4635-9ee8-67e519e38824")).IsStartScript)
            {
                if (_NN!=null)
                    _NN.Unadvise(this);
            }
        }

        private void _StartUserCode()
        {

            // Clears Flag and copies the current Ps and Qs into N1 and NN1 as the baseline. If Ps
            // throws, the later copies are skipped and only a warning is logged.
            try {             	Flag = false;
	N1 = Ps;
	NN1 = Qs;            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
        /// <summary>
        /// The stop hook is empty. Anything placed in it has its exceptions logged as warnings
        /// rather than passed to _Stop.
        /// </summary>
        private void _StopUserCode()
        {

            try {            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
        /// <summary>
        /// The sender is not inspected, so a change to any subscribed argument runs the full
        /// update.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            // On the first call after a load, Flag is false, so N1 and NN1 are reseeded from the
            // readings just taken. For example, Ps 130 makes N1 130, and N is then taken against
            // that copy.
            try {             	if (!Flag)
	{ 
	N1 = Ps; 
	NN1 = Qs; 
	Flag = true; 
	} 
	// The differences must be taken before N1 and NN1 are overwritten. For example, a stored N1 of
	// 100 and Ps of 130 give N 30, and then N1 becomes 130. Swapping the order would always yield
	// zero.
	N = Ps - N1; 
	NN = Qs - NN1; 
	N1 = Ps; 
	// An exception skips the remaining assignments and is only logged as a warning, so values
	// already written for this notification stay as they are.
	NN1 = Qs;	            } catch (Exception e) { Log.System.TraceData(TraceEventType.Warning, 0, e); }
        }
    }
}

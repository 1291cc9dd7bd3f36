/*
 * Binds thirteen script arguments to typed properties and, on each change notification, copies one
 * of five value and quality pairs into Value_vspom and Quality_vspom, chosen by Selected_param.
 * _KrugScriptLoad must be called first: it keeps the module, resolves every binding by a fixed
 * Guid and subscribes this object through Advise to those whose argument is flagged IsStartScript.
 * OnAttributeChanged, the IValueChangedCallback method, then reads and writes only through the
 * properties, which fall back to a type default on read and ignore writes when a binding is
 * missing. _Stop runs the stop step and removes the same subscriptions.
 */
namespace Krug7e232b20026a4d06874b1f37e91d42f7
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets the instance be used through a proxy across
    /// application domain boundaries instead of being copied; implementing IValueChangedCallback is
    /// what allows it to be passed to Advise.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// Filled in _KrugScriptLoad by casting module.Client; null until that call.
        /// </summary>
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        /// <summary>
        /// Kept so _Stop can query the argument engine again; if _KrugScriptLoad never ran, Module
        /// is null and _Stop throws NullReferenceException at its first argument lookup.
        /// </summary>
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// Each of these thirteen fields is resolved once by Guid in _KrugScriptLoad and stays null
        /// when the engine returns no bound value; every access below tests for null first.
        /// </summary>
        private Krug.Tools.Binding.BoundValue _Selected_param;
        private Krug.Tools.Binding.BoundValue _Value_vspom;
        private Krug.Tools.Binding.BoundValue _Quality_vspom;
        private Krug.Tools.Binding.BoundValue _ValueR;
        private Krug.Tools.Binding.BoundValue _QualityR;
        private Krug.Tools.Binding.BoundValue _ValueA;
        private Krug.Tools.Binding.BoundValue _QualityA;
        private Krug.Tools.Binding.BoundValue _ValueS;
        private Krug.Tools.Binding.BoundValue _QualityS;
        private Krug.Tools.Binding.BoundValue _ValueQ;
        private Krug.Tools.Binding.BoundValue _QualityQ;
        private Krug.Tools.Binding.BoundValue _ValueP;
        private Krug.Tools.Binding.BoundValue _QualityP;
        
        /// <summary>
        /// Selects which pair OnAttributeChanged copies; only the values 1 to 5 have any effect
        /// there.
        /// </summary>
        public int Selected_param
        {
            get 
            {
                // With no binding the getter returns AsInt32 of a newly created Int32
                // AttributeValue, the default that type reports, instead of throwing; every getter
                // here follows this pattern with Int32 or Single.
                if(object.ReferenceEquals(_Selected_param, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32; else return _Selected_param.GetValue().AsInt32;
            }
            set
            {
                // Writes to an unresolved binding are dropped without error, so assigning never
                // fails for lack of a binding but also gives no sign that nothing was stored.
                if(!object.ReferenceEquals(_Selected_param, null)) _Selected_param.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        /// <summary>
        /// Together with Quality_vspom, this is the only property OnAttributeChanged writes to.
        /// </summary>
        public float Value_vspom
        {
            get 
            {
                if(object.ReferenceEquals(_Value_vspom, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _Value_vspom.GetValue().AsSingle;
            }
            set
            {
                if(!object.ReferenceEquals(_Value_vspom, null)) _Value_vspom.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public int Quality_vspom
        {
            get 
            {
                if(object.ReferenceEquals(_Quality_vspom, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32; else return _Quality_vspom.GetValue().AsInt32;
            }
            set
            {
                if(!object.ReferenceEquals(_Quality_vspom, null)) _Quality_vspom.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        /// <summary>
        /// ValueR and QualityR, and likewise the A, S, Q and P pairs, are only read in this class,
        /// as the sources OnAttributeChanged copies from.
        /// </summary>
        public float ValueR
        {
            get 
            {
                if(object.ReferenceEquals(_ValueR, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ValueR.GetValue().AsSingle;
            }
            set
            {
                if(!object.ReferenceEquals(_ValueR, null)) _ValueR.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public int QualityR
        {
            get 
            {
                if(object.ReferenceEquals(_QualityR, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32; else return _QualityR.GetValue().AsInt32;
            }
            set
            {
                if(!object.ReferenceEquals(_QualityR, null)) _QualityR.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public float ValueA
        {
            get 
            {
                if(object.ReferenceEquals(_ValueA, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ValueA.GetValue().AsSingle;
            }
            set
            {
                if(!object.ReferenceEquals(_ValueA, null)) _ValueA.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public int QualityA
        {
            get 
            {
                if(object.ReferenceEquals(_QualityA, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32; else return _QualityA.GetValue().AsInt32;
            }
            set
            {
                if(!object.ReferenceEquals(_QualityA, null)) _QualityA.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public float ValueS
        {
            get 
            {
                if(object.ReferenceEquals(_ValueS, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ValueS.GetValue().AsSingle;
            }
            set
            {
                if(!object.ReferenceEquals(_ValueS, null)) _ValueS.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public int QualityS
        {
            get 
            {
                if(object.ReferenceEquals(_QualityS, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32; else return _QualityS.GetValue().AsInt32;
            }
            set
            {
                if(!object.ReferenceEquals(_QualityS, null)) _QualityS.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public float ValueQ
        {
            get 
            {
                if(object.ReferenceEquals(_ValueQ, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ValueQ.GetValue().AsSingle;
            }
            set
            {
                if(!object.ReferenceEquals(_ValueQ, null)) _ValueQ.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public int QualityQ
        {
            get 
            {
                if(object.ReferenceEquals(_QualityQ, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32; else return _QualityQ.GetValue().AsInt32;
            }
            set
            {
                if(!object.ReferenceEquals(_QualityQ, null)) _QualityQ.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public float ValueP
        {
            get 
            {
                if(object.ReferenceEquals(_ValueP, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ValueP.GetValue().AsSingle;
            }
            set
            {
                if(!object.ReferenceEquals(_ValueP, null)) _ValueP.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        public int QualityP
        {
            get 
            {
                if(object.ReferenceEquals(_QualityP, null)) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32).AsInt32; else return _QualityP.GetValue().AsInt32;
            }
            set
            {
                if(!object.ReferenceEquals(_QualityP, null)) _QualityP.SetValue(new Krug.Tools.AttributeValue(value));
            }
        }
        
        /// <summary>
        /// Every binding is set here, so this must run before _Stop and before any property can
        /// return a live value.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            // The cast throws InvalidCastException if module.Client is not a ScriptDescriptor, and
            // the ArgumentEngine casts below do the same if the engine is not an
            // ArgumentEngineWithBoundValues, ending the load before any subscription is made.
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
            // All thirteen bindings are looked up before any Advise call, so a notification
            // arriving during subscription finds every field already resolved rather than falling
            // back to defaults.
            _Selected_param = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d0197b25-f43b-4a55-a1a9-b754a1d93e58"));
            _Value_vspom = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b3e82182-24d9-4eb1-896f-e09d5bbc6a21"));
            _Quality_vspom = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("657a1e46-0aca-46f7-81a3-aaff1deaa38e"));
            _ValueR = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("0f2409c0-ddc6-4818-8d6d-1fa6ae6eb87f"));
            _QualityR = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d6d06839-176a-4b1c-82de-a3670c541c35"));
            _ValueA = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("62e741c2-1554-4c12-88bc-8dac9c640d94"));
            _QualityA = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("21e454d5-d99e-4ee5-9a92-355bda790943"));
            _ValueS = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("844f39b5-67a6-406b-a4d3-62e0c3f03638"));
            _QualityS = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("7584b86d-0998-42c8-a831-1824d7ab78b9"));
            _ValueQ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("cd253cb4-d213-4a67-90d1-1131e6892a08"));
            _QualityQ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("7fe3cc09-20c8-46fb-bc76-0aecd75da3c1"));
            _ValueP = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("950d000e-c917-4faf-abb8-47e2fc606aa8"));
            _QualityP = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("3cd03007-915f-4c44-8b7f-ad6a2849a6c0"));
            
            // An argument is subscribed only when its IsStartScript flag is set and its binding
            // resolved; an argument flagged but unbound is skipped rather than causing a
            // NullReferenceException, and unflagged arguments can be read and written but never
            // trigger OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument(new System.Guid("d0197b25-f43b-4a55-a1a9-b754a1d93e58")).IsStartScript && !object.ReferenceEquals(_Selected_param, null)) _Selected_param.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("b3e82182-24d9-4eb1-896f-e09d5bbc6a21")).IsStartScript && !object.ReferenceEquals(_Value_vspom, null)) _Value_vspom.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("657a1e46-0aca-46f7-81a3-aaff1deaa38e")).IsStartScript && !object.ReferenceEquals(_Quality_vspom, null)) _Quality_vspom.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("0f2409c0-ddc6-4818-8d6d-1fa6ae6eb87f")).IsStartScript && !object.ReferenceEquals(_ValueR, null)) _ValueR.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("d6d06839-176a-4b1c-82de-a3670c541c35")).IsStartScript && !object.ReferenceEquals(_QualityR, null)) _QualityR.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("62e741c2-1554-4c12-88bc-8dac9c640d94")).IsStartScript && !object.ReferenceEquals(_ValueA, null)) _ValueA.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("21e454d5-d99e-4ee5-9a92-355bda790943")).IsStartScript && !object.ReferenceEquals(_QualityA, null)) _QualityA.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("844f39b5-67a6-406b-a4d3-62e0c3f03638")).IsStartScript && !object.ReferenceEquals(_ValueS, null)) _ValueS.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("7584b86d-0998-42c8-a831-1824d7ab78b9")).IsStartScript && !object.ReferenceEquals(_QualityS, null)) _QualityS.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("cd253cb4-d213-4a67-90d1-1131e6892a08")).IsStartScript && !object.ReferenceEquals(_ValueQ, null)) _ValueQ.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("7fe3cc09-20c8-46fb-bc76-0aecd75da3c1")).IsStartScript && !object.ReferenceEquals(_QualityQ, null)) _QualityQ.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("950d000e-c917-4faf-abb8-47e2fc606aa8")).IsStartScript && !object.ReferenceEquals(_ValueP, null)) _ValueP.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("3cd03007-915f-4c44-8b7f-ad6a2849a6c0")).IsStartScript && !object.ReferenceEquals(_QualityP, null)) _QualityP.Advise(this);
            // Start code runs last, after every subscription is in place.
            _StartUserCode();
        }

        /// <summary>
        /// Repeats the same IsStartScript and null tests as _KrugScriptLoad so that the bindings
        /// advised at load are the ones unadvised, as long as the flags have not changed in
        /// between.
        /// </summary>
        public void _Stop()
        {
            // Stop code runs first, while the subscriptions are still active.
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new System.Guid("d0197b25-f43b-4a55-a1a9-b754a1d93e58")).IsStartScript && !object.ReferenceEquals(_Selected_param, null)) _Selected_param.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("b3e82182-24d9-4eb1-896f-e09d5bbc6a21")).IsStartScript && !object.ReferenceEquals(_Value_vspom, null)) _Value_vspom.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("657a1e46-0aca-46f7-81a3-aaff1deaa38e")).IsStartScript && !object.ReferenceEquals(_Quality_vspom, null)) _Quality_vspom.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("0f2409c0-ddc6-4818-8d6d-1fa6ae6eb87f")).IsStartScript && !object.ReferenceEquals(_ValueR, null)) _ValueR.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("d6d06839-176a-4b1c-82de-a3670c541c35")).IsStartScript && !object.ReferenceEquals(_QualityR, null)) _QualityR.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("62e741c2-1554-4c12-88bc-8dac9c640d94")).IsStartScript && !object.ReferenceEquals(_ValueA, null)) _ValueA.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("21e454d5-d99e-4ee5-9a92-355bda790943")).IsStartScript && !object.ReferenceEquals(_QualityA, null)) _QualityA.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("844f39b5-67a6-406b-a4d3-62e0c3f03638")).IsStartScript && !object.ReferenceEquals(_ValueS, null)) _ValueS.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("7584b86d-0998-42c8-a831-1824d7ab78b9")).IsStartScript && !object.ReferenceEquals(_QualityS, null)) _QualityS.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("cd253cb4-d213-4a67-90d1-1131e6892a08")).IsStartScript && !object.ReferenceEquals(_ValueQ, null)) _ValueQ.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("7fe3cc09-20c8-46fb-bc76-0aecd75da3c1")).IsStartScript && !object.ReferenceEquals(_QualityQ, null)) _QualityQ.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("950d000e-c917-4faf-abb8-47e2fc606aa8")).IsStartScript && !object.ReferenceEquals(_ValueP, null)) _ValueP.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("3cd03007-915f-4c44-8b7f-ad6a2849a6c0")).IsStartScript && !object.ReferenceEquals(_QualityP, null)) _QualityP.Unadvise(this);
        }

        /// <summary>
        /// Any exception from this try block is logged as a warning and not rethrown, so
        /// _KrugScriptLoad returns normally.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (System.Exception e)
            {
                // TraceData at Warning level with event id 0 records the exception object on the
                // system log.
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Exceptions are caught and logged in the same way, so _Stop always goes on to its
        /// Unadvise steps.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (System.Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Called for any advised binding; sender is not inspected, so each notification recomputes
        /// the copy from the current Selected_param and source values. For example, a change in
        /// ValueQ while Selected_param is 1 still rewrites Value_vspom from ValueA.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {

            // Selected_param is read through its property, so with no binding the switch works on
            // the Int32 default.
            switch(Selected_param)
            {
            // Value and quality are always copied as a pair from the same source. The mapping is 1
            // to A, 2 to R, 3 to P, 4 to Q and 5 to S; for example, Selected_param 3 copies ValueP
            // into Value_vspom and QualityP into Quality_vspom.
            case 1: Value_vspom = ValueA; Quality_vspom=QualityA;break;
            case 2: Value_vspom = ValueR; Quality_vspom=QualityR;break;
            case 3: Value_vspom = ValueP; Quality_vspom=QualityP;break;
            case 4: Value_vspom = ValueQ; Quality_vspom=QualityQ;break;
            // There is no default case: any other selector, such as 0 or 6, leaves Value_vspom and
            // Quality_vspom holding their earlier values.
            case 5: Value_vspom = ValueS; Quality_vspom=QualityS;break;
            }
            }
            catch (System.Exception e)
            {
                // An exception from any getter or setter ends the callback early, possibly after
                // Value_vspom is written but before Quality_vspom, and is logged rather than
                // passed back to the binding that sent the notification.
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
    }
}

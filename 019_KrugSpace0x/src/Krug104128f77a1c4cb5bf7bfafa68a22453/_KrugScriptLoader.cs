/*
 * Keeps AbsValue equal to the product kI × kU × Value, recomputing it whenever a watched argument
 * changes. Loading resolves four bindings by GUID, advises this object on those whose argument is
 * flagged IsStartScript, and then runs the start hook. Each callback reads the three inputs
 * through their properties and writes the product through the AbsValue setter. Stopping runs the
 * stop hook and then unadvises the same bindings.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.ScriptManaging;

namespace Krug104128f77a1c4cb5bf7bfafa68a22453
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        #region	Именованные переменные из скрипта
        private BoundValue _Value = null;
        /// <summary>
        /// Input read as a float; when the argument has no binding the getter falls back to the
        /// Single value of a new Single-typed AttributeValue.
        /// </summary>
        public float Value
        {
            get
            {
                 if(_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				 else return _Value.GetValue().AsSingle;
            }
        }
        private BoundValue _AbsValue = null;
        public float AbsValue
        {
            get
            {
                 if(_AbsValue == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				 else return _AbsValue.GetValue().AsSingle;
            }
            // AbsValue is the only property the script writes; with no binding the assignment is
            // dropped, so the computed product goes nowhere.
            set
            {
				 if(_AbsValue != null) _AbsValue.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _kI = null;
        public float kI
        {
            get
            {
                 if(_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				 else return _kI.GetValue().AsSingle;
            }
        }
        private BoundValue _kU = null;
        public float kU
        {
            get
            {
                 if(_kU == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				 else return _kU.GetValue().AsSingle;
            }
        }
        #endregion
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
			// The cast requires the engine to be an ArgumentEngineWithBoundValues; any other
			// engine type makes the load throw InvalidCastException before anything is advised.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0xb715b04d, 0x21bb, 0x4212, 0x93, 0x94, 0xc4, 0xce, 0xa9, 0x22, 0x4c, 0x78));
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x8632e134, 0xc37b, 0x45c5, 0xb2, 0xfc, 0x34, 0x9d, 0xdc, 0x54, 0xf5, 0xae));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0xd350de04, 0x39ac, 0x43b3, 0x8d, 0xe3, 0x5e, 0xe7, 0x3b, 0x1a, 0xf6, 0x4d));
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x6e1473c6, 0x04df, 0x4047, 0x84, 0xec, 0x20, 0x0b, 0x93, 0xcd, 0x10, 0xff));
            // Only bound arguments whose IsStartScript flag is set are subscribed; the others can
            // still be read but do not trigger a recalculation.
            if(Module.ArgumentEngine.GetArgument(new Guid(0xb715b04d, 0x21bb, 0x4212, 0x93, 0x94, 0xc4, 0xce, 0xa9, 0x22, 0x4c, 0x78)).IsStartScript && _Value != null)
			    _Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x8632e134, 0xc37b, 0x45c5, 0xb2, 0xfc, 0x34, 0x9d, 0xdc, 0x54, 0xf5, 0xae)).IsStartScript && _AbsValue != null)
			    _AbsValue.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0xd350de04, 0x39ac, 0x43b3, 0x8d, 0xe3, 0x5e, 0xe7, 0x3b, 0x1a, 0xf6, 0x4d)).IsStartScript && _kI != null)
			    _kI.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x6e1473c6, 0x04df, 0x4047, 0x84, 0xec, 0x20, 0x0b, 0x93, 0xcd, 0x10, 0xff)).IsStartScript && _kU != null)
			    _kU.Advise(this);
			_StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // The same flag-and-binding test as in the load decides which bindings are unadvised.
            if(Module.ArgumentEngine.GetArgument(new Guid(0xb715b04d, 0x21bb, 0x4212, 0x93, 0x94, 0xc4, 0xce, 0xa9, 0x22, 0x4c, 0x78)).IsStartScript && _Value != null)
			    _Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x8632e134, 0xc37b, 0x45c5, 0xb2, 0xfc, 0x34, 0x9d, 0xdc, 0x54, 0xf5, 0xae)).IsStartScript && _AbsValue != null)
			    _AbsValue.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0xd350de04, 0x39ac, 0x43b3, 0x8d, 0xe3, 0x5e, 0xe7, 0x3b, 0x1a, 0xf6, 0x4d)).IsStartScript && _kI != null)
			    _kI.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x6e1473c6, 0x04df, 0x4047, 0x84, 0xec, 0x20, 0x0b, 0x93, 0xcd, 0x10, 0xff)).IsStartScript && _kU != null)
			    _kU.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {
				
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
        private void _StopUserCode()
        {
            try
            {
				
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }

        /// <summary>
        /// The sender is ignored, so a change to any advised argument recomputes the whole product
        /// from the current values.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
				// Example: kI = 2, kU = 10 and Value = 1.5 give AbsValue = 2 × 10 × 1.5 = 30. An
				// unbound input contributes its getter's fallback Single value. Any exception
				// thrown here is logged as a warning.
				AbsValue = kI*kU*Value;
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
    }
}

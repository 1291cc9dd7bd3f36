/*
 * Keeps one bound value equal to the product of two others. On load it resolves three bound values
 * by fixed GUIDs, subscribes to each one whose argument is flagged IsStartScript, and on every
 * reported change writes kI times Value into AbsValue. _KrugScriptLoad must run before _Stop or
 * any property access, because both depend on Module and on the bound-value fields it fills. _Stop
 * removes the subscriptions using the same conditions.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using s_p = Krug.ObjectModel.ScriptManaging.ScriptDescriptor;
namespace Krug145d9d787b764085a725baad01066db2
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private s_p Client;
		private ScriptModule Module;
		private BoundValue _Value;
		public float Value
		{
			get
			{
				// With no bound value, a read returns the AsSingle of a fresh Real AttributeValue
				// instead of throwing; AbsValue and kI follow the same pattern.
				if(_Value == null) return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				else return _Value.GetValue().AsSingle;
			}
		}
		private BoundValue _AbsValue;
		public float AbsValue
		{
			get
			{
				if(_AbsValue == null) return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				else return _AbsValue.GetValue().AsSingle;
			}
			set
			{
				// A write is dropped silently when no bound value was resolved, so AbsValue cannot
				// be set before _KrugScriptLoad has run.
				if(_AbsValue != null) _AbsValue.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _kI;
		public float kI
		{
			get
			{
				if(_kI == null) return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				else return _kI.GetValue().AsSingle;
			}
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			// A value is advised only when its argument has IsStartScript set and the lookup
			// returned non-null; changes to any other value never reach OnAttributeChanged.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Advise(this);
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			// User code stops first, then each Unadvise re-checks the load-time condition, so it
			// matches an earlier Advise as long as the flags are unchanged.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Unadvise(this);
		}
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception ee)
			{
				Log.System.TraceData(TraceEventType.Warning,0, (object)ee);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception ee)
			{
				Log.System.TraceData(TraceEventType.Warning,0, (object)ee);
			}
		}
		public void OnAttributeChanged(BoundValue sender)
		{
			// Any subscribed change recomputes the product; for example, kI 2 and Value 3.5 give
			// AbsValue 7, and a missing input reads as the Real default.
			try {AbsValue = kI * Value;}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

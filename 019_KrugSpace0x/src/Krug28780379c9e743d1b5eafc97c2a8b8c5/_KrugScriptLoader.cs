/*
 * Keeps AbsValue equal to the product kI * kU * Value. _KrugScriptLoad resolves four bound values
 * from the module's argument engine by fixed GUIDs. It advises this object on those whose argument
 * is flagged IsStartScript and then runs the empty start hook. Each change notification reaches
 * OnAttributeChanged, which recomputes and writes AbsValue. _Stop removes the same subscriptions
 * and reads Module, so it depends on an earlier load.
 */
using System;
using System.Timers;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.DatabaseManaging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.KnowledgeBasing;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Logging;

namespace Krug28780379c9e743d1b5eafc97c2a8b8c5
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		/// <summary>
		/// A missing binding does not throw: the getter returns the AsSingle of a freshly created
		/// Single AttributeValue instead of reading a bound value.
		/// </summary>
		BoundValue _Value; public float Value { get { if (_Value==null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _Value.GetValue().AsSingle; } }
		/// <summary>
		/// When AbsValue has no binding, the setter silently discards the write and the computed
		/// product is lost.
		/// </summary>
		BoundValue _AbsValue; public float AbsValue { get { if (_AbsValue==null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _AbsValue.GetValue().AsSingle; } set { if (_AbsValue!=null) _AbsValue.SetValue(new AttributeValue(value)); } }
		BoundValue _kI; public float kI { get { if (_kI==null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _kI.GetValue().AsSingle; } }
		BoundValue _kU; public float kU { get { if (_kU==null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _kU.GetValue().AsSingle; } }
		
		public void _KrugScriptLoad( ScriptModule module )
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kI=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			_kU=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
			// Subscribing needs two conditions: the argument must be marked IsStartScript and its
			// binding must exist. An argument that is only bound is still read on demand but never
			// triggers a recompute.
			if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value!=null) _Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue!=null) _AbsValue.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI!=null) _kI.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU!=null) _kU.Advise(this);

			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			// These conditions mirror the Advise calls in _KrugScriptLoad, so the callbacks
			// registered there are the ones removed here.
			if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value!=null) _Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue!=null) _AbsValue.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI!=null) _kI.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU!=null) _kU.Unadvise(this);
		}
		private void _StartUserCode()
		{
			try {
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
			return;
		}

		private void _StopUserCode()
		{
			try {
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
			try {
				// Any advised argument triggers a full recompute, whichever sender changed; for
				// example kI = 2, kU = 10 and Value = 1.5 give AbsValue = 30. If an exception is
				// thrown, it is logged as a warning and AbsValue keeps its previous value.
				AbsValue = kI*kU*Value;
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
		}

	}
}

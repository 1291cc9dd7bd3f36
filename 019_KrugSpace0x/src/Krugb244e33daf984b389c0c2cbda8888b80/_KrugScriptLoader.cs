/*
 * Keeps AbsValue equal to kI times kU times Value. Each change to an advised argument recomputes
 * the product and writes it through the bound AbsValue. _KrugScriptLoad resolves four bound values
 * by GUID and advises this object on each input flagged IsStartScript; _Stop undoes those
 * subscriptions. No other state is shared, and the start and stop user sections have no code.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Trees;

namespace Krugb244e33daf984b389c0c2cbda8888b80
{
/// <summary>
/// A MarshalByRefObject, so the host can call it across application domains by reference.
/// </summary>
public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
{
		ScriptDescriptor Client;
		ScriptModule Module;
		/// <summary>
		/// Value, kI and kU are read-only inputs; only AbsValue has a setter.
		/// </summary>
		BoundValue _Value;
		
		public float Value
		{
			get
			{
				// An unbound input reads as the single of a fresh Float-typed AttributeValue, so
				// the product is still computed from that default.
				if (null == _Value) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else return _Value.GetValue().AsSingle;
			}
		}
		private BoundValue _AbsValue;
		
		public float AbsValue
		{
			get
			{
				if (null == _AbsValue) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else return _AbsValue.GetValue().AsSingle;
			}
			// The computed result goes out through here; while AbsValue is unbound the write is
			// dropped and nothing is stored.
			set
			{
				if (null != _AbsValue) _AbsValue.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _kI;
		
		public float kI
		{
			get
			{
				if (null == _kI) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else return _kI.GetValue().AsSingle;
			}
		}
		private BoundValue _kU;
		
		public float kU
		{
			get
			{
				if (null == _kU) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else return _kU.GetValue().AsSingle;
			}
		}
		
		
		/// <summary>
		/// Store Module and Client first, then fetch all four bound values, then advise, so every
		/// callback finds the fields already set.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
			// Each of the four is advised only when its argument is IsStartScript and bound, so a
			// change to any one of them triggers a recompute.
			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && null != _Value) _Value.Advise(this);
if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && null != _AbsValue) _AbsValue.Advise(this);
if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && null != _kI) _kI.Advise(this);
if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && null != _kU) _kU.Advise(this);
			_StartUserCode();
		}

		/// <summary>
		/// After the empty stop section, each subscription is removed under the same test that
		/// added it.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && null != _Value) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && null != _AbsValue) _AbsValue.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && null != _kI) _kI.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && null != _kU) _kU.Unadvise(this);
		}

		#region Функция _StartUserCode
		/// <summary>
		/// Empty: the try block holds no statements.
		/// </summary>
		private void _StartUserCode()
		{
			// Начало кода
			try
			{
			}
			catch(Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}			
			// Конец кода пользователя
		}
		#endregion
		#region Функция _StopUserCode
		private void _StopUserCode()
		{
			// Начало кода
			try
			{
			}
			catch(Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}			

			// Конец кода пользователя
		}
		#endregion
        /// <summary>
        /// Every change recomputes the product from current values, whichever argument sent it.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
			try
			{
				// abs=k*x
				AbsValue=kI*kU*Value;
			}
			catch (Exception ex)
			{
				// A failure in a read or in the write is traced as a warning and the previous
				// AbsValue stays as it was.
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
        }
}
}

/*
 * Keeps AbsValue equal to the product kI * kU * Value. On load it resolves four bound values by
 * argument id and subscribes this object to those whose argument is flagged IsStartScript. It then
 * runs the start hook. Each subscribed change calls OnAttributeChanged, which recomputes and
 * writes AbsValue. _Stop runs the stop hook first and then removes subscriptions under the same
 * IsStartScript tests, so each Unadvise matches an earlier Advise.
 */
using System;
using System.Linq;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;

using Krug.ObjectModel;
using Krug.ObjectModel.Data;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.DataServicesInterfaces;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug0a54ce52b52e4b08bacb3885c64eb0b0
{
    // Сценарий Модуль: Kr01_Nas2_Tery_TBASIS_FK~InUInv_K600aP05a
	// Тип сценария: Модуль
	/// <summary>
	/// Модуль сценария
	/// </summary>	
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{	
		#region Интерфейсные св-ва		
				/// <summary>
				/// Filled only by _KrugScriptLoad, together with Module. _Stop dereferences Module,
				/// so it must not run before load.
				/// </summary>
				ScriptDescriptor Client;
		ScriptModule Module;
	
		/// <summary>
		/// Each BoundValue field is null when the argument engine has no binding for its id. The
		/// matching property then falls back to a default instead of throwing.
		/// </summary>
		BoundValue _Value;
		public float Value 
		{
			// An unbound read yields the Single default of a newly created AttributeValue, so a
			// missing input still feeds a number into the product.
			get { return (_Value == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:_Value.GetValue().AsSingle;}
		}
		BoundValue _AbsValue;
		public float AbsValue 
		{
			get { return (_AbsValue == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:_AbsValue.GetValue().AsSingle;}
			// A write is dropped when AbsValue is unbound, so the recalculation then has no
			// visible effect.
			set { if (_AbsValue != null) _AbsValue.SetValue(new AttributeValue(value));}
		}
		BoundValue _kI;
		public float kI 
		{
			get { return (_kI == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:_kI.GetValue().AsSingle;}
		}
		BoundValue _kU;
		public float kU 
		{
			get { return (_kU == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:_kU.GetValue().AsSingle;}
			set { if (_kU != null) _kU.SetValue(new AttributeValue(value));}
		}
						#endregion
	
		#region Системные функции	
		/// <summary>
		/// Entry point for the script host. The order is: store the module and client, bind the
		/// values, subscribe, then start user code.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
	
			// The cast assumes the module's engine is an ArgumentEngineWithBoundValues. Otherwise
			// an InvalidCastException leaves load before any subscription is made.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
	
			// Only arguments flagged IsStartScript trigger recalculation. A bound value without
			// the flag is still read by its property, but its changes do not call
			// OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && (_Value != null)) _Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && (_AbsValue != null)) _AbsValue.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && (_kI != null)) _kI.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && (_kU != null)) _kU.Advise(this);
	
			// Runs after subscriptions exist, so a change notification can arrive before the start
			// hook has finished.
			_StartUserCode();
		}
	
		/// <summary>
		/// Mirrors load in reverse: the stop hook runs while subscriptions are still active, and
		/// only then are they removed.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			// Repeats the load conditions exactly. If one side changes without the other, a
			// subscription is left behind or an Unadvise is issued for one never made.
			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && (_Value != null)) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && (_AbsValue != null)) _AbsValue.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && (_kI != null)) _kI.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && (_kU != null)) _kU.Unadvise(this);
		}
	
		// Пользовательские функции не требующие явного вызова из будущих сценариев	
	
		// Запускается в конце функции загрузки
		private void _StartUserCode()
		{
			// Тело сценария
            try
            {
            }
            catch (Exception exc)
            {
                // A hook exception is logged as a warning and swallowed, so load and stop carry
                // on.
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	
		// Запускается в функции остановки
		private void _StopUserCode()
		{
			// Тело сценария
            try
            {
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	
		#endregion
				/// <summary>
		/// Вызывается при изменении значения атрибута _Value
		/// </summary>	
		/// <param name="sender">Объект, вызвавший уведомление</param>
		public void OnAttributeChanged(BoundValue sender)
		{
				        // Тело сценария
            try
            {
				// The sender is not read, so any subscribed change recomputes from the current
				// values of all three inputs. Example: kI = 2, kU = 3, Value = 5 gives AbsValue =
				// 30. Exceptions are logged as warnings and not rethrown.
				AbsValue=kI*kU*Value;
            }
            catch(Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	}
}

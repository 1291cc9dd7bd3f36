/*
 * Derives an absolute value from a measured value and two coefficients, all held as bound
 * attributes of the script's object. On load, the host module supplies four bound values looked up
 * by fixed Guids. The script subscribes itself to those whose arguments are flagged as
 * start-script. Any change on a subscribed value recomputes AbsValue as kI times kU times Value
 * and writes it back. Stop must come after load, because it reads Module and unsubscribes the same
 * set.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Permissions;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.AttributeServiceInterface;

namespace Krugd556bd5860b64971b71ff101a1a11ea4
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets the host reach the instance by reference across
	/// application domains; Advise(this) registers it for OnAttributeChanged.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor	Client		            = null;
		private ScriptModule		Module		            = null;

		/// <summary>
		/// These fields stay null until _KrugScriptLoad assigns them.
		/// </summary>
		private BoundValue			_Value					= null;
		private BoundValue			_AbsValue				= null;
		private BoundValue			_kI						= null;
		private BoundValue			_kU						= null;

		// Варианты настроек - для расчета коэффициентов
		public float Value  { get { return _Value      != null ? _Value.GetValue().AsSingle    : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; } }
		/// <summary>
		/// While _AbsValue is null, the getter returns the default of an empty Single attribute
		/// value and the setter silently drops the write.
		/// </summary>
		public float AbsValue { get { return _AbsValue != null ? _AbsValue.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; } set { if (_AbsValue != null) _AbsValue.SetValue(new AttributeValue((System.Single)value)); } }

		// Коэффициенты
		public float kI { get { return _kI != null ? _kI.GetValue().AsSingle   : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; } }
		/// <summary>
		/// Like the other inputs, this is read only, so the script never writes back a coefficient.
		/// </summary>
		public float kU { get { return _kU != null ? _kU.GetValue().AsSingle   : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; } }

		#region Методы контроллера
		/// <summary>
		/// Загрузка скрипта. Должен быть аттрибут _KrugScriptLoad.
		/// В этом методе необходимо сделать инициализацию переменных.
		/// После чего необходимо перегруппировать зависимости всех локальных переменных отображения.
		/// Этот код всегда должен быть последним в этом методе.
		/// </summary>
		/// <param name="module"></param>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			// инициализируем переменные
            _Value          = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            // Each Guid here must match the one used in the subscription check and again in _Stop,
            // so that exactly the same set is unsubscribed.
            _AbsValue       = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            _kI             = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            _kU             = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));

			// подписываем переменные, объявленные как стартовые скрипту
			if (module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
				if (_Value!=null)
					_Value.Advise(this);
			// Arguments not flagged as start-script are still readable, but changes to them do not
			// trigger a recalculation.
			if (module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
				if (_AbsValue!=null)
					_AbsValue.Advise(this);
			if (module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
				if (_kI!=null)
					_kI.Advise(this);
			if (module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
				if (_kU!=null)
					_kU.Advise(this);

			// Runs after every subscription is in place.
			_StartUserCode();
		}

		/// <summary>
		/// Остановка скрипта
		/// </summary>
		public void _Stop()
		{
			// The user stop hook runs before unsubscribing, while callbacks can still arrive.
			_StopUserCode();
			// Module is null if _KrugScriptLoad never ran, so this call needs a prior load.
			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
				if (_Value!=null)
					_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
				if (_AbsValue!=null)
					_AbsValue.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
				if (_kI!=null)
					_kI.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
				if (_kU!=null)
					_kU.Unadvise(this);

		}

		/// <summary>
		/// Событие - пользовательский старт кода
		/// </summary>
		private void _StartUserCode()
		{
			// The start hook is empty because no state beyond the bound values is needed.
			try
			{
			}
			catch (Exception catchException)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, catchException);
			}
		}

		/// <summary>
		/// Событие - пользовательская остановка кода
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception catchException)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, catchException);
			}
		}

		/// <summary>
		/// Событие - Изменился атрибут
		/// </summary>
		/// <param name="sender"></param>
		public void OnAttributeChanged(BoundValue sender)
		{
			// Example: with kI = 2, kU = 100 and Value = 1.5, the result is AbsValue = 2 * 100 *
			// 1.5 = 300. The trigger value in sender is not used; all three inputs are read fresh.
			try
			{
                // Рассчитываем AbsValue
                AbsValue = kI * kU * Value;
			}
			catch (Exception catchException)
			{
				// If any read throws, the assignment is skipped and AbsValue keeps its previous
				// value; the exception is only logged as a warning.
				Log.System.TraceData(TraceEventType.Warning, 0, catchException);
			}
		}
		#endregion

	}
}

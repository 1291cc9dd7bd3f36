using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Attributes.ValueChecker;
using System;
using System.Diagnostics;

namespace Krug0017dacafdd34f65bb43e6331f8043f0
{
	/// <summary>Реализует логику расчетного скрипта.</summary>
	/// <version>61780</version>
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region implemented abstract members of KrugScriptLoader

		/// <summary>Context for SysLog</summary>
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		/// <summary>
		/// Held so that _Stop can undo subscriptions through the same argument engine.
		/// </summary>
		private ScriptModule Module;

		/// <summary>Внутренние переменные, ссылающиеся на _Value, _AbsValue, _kI и _kU.</summary>
		private BoundValue _Value, _AbsValue, _kI, _kU;

		/// <summary>Экспортируемый аргумент. Значение, соответствующее самому себе.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">Real</value>
		/// <version>11780</version>
		public float Value
		{
			get
			{
				// Without a binding, the getter returns the default of a fresh Real
				// AttributeValue, which feeds straight into the product.
				if (this._Value == null)
					return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				return this._Value.GetValue().AsSingle;
			}
		}

		/// <summary>Экспортируемый аргумент. Значение тега после коэффициентов передачи.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">Real</value>
		/// <version>21780</version>
		public float AbsValue
		{
			get
			{
				// Without a binding, the getter returns the default Real value.
				if (this._AbsValue == null)
					return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				return this._AbsValue.GetValue().AsSingle;
			}
			set
			{
				// When AbsValue is not bound, the computed result is discarded silently.
				if (this._AbsValue != null)
					this._AbsValue.SetValue(new AttributeValue(value));
			}
		}

		/// <summary>Экспортируемый аргумент. Значение, соответствующее kI. Измеряются как Unit.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">Real</value>
		/// <version>31780</version>
		public float kI
		{
			get
			{
				// An unbound kI yields the default Real value, which then sets the product.
				if (this._kI == null)
					return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				return this._kI.GetValue().AsSingle;
			}
		}

		/// <summary>Экспортируемый аргумент. Значение, соответствующее kU. Измеруются как Unit.</summary>
		/// <value cref="Krug.Tools.AttributeValue.TypeCode">Real</value>
		/// <version>41780</version>
		public float kU
		{
			get
			{
				// An unbound kU yields the default Real value, just as for kI.
				if (this._kU == null)
					return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				return this._kU.GetValue().AsSingle;
			}
		}

		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <param name="module">Ссылка на управляющий класс скрипта. Через него доступна часть информации о скрипте.</param>
		/// <version>1780</version>
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Module and Client are set before any Advise so that immediate callbacks are covered.
			this.Module = module;
			this.Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// Each GUID is repeated in the matching IsStartScript check and in _Stop, and all
			// three must agree.
			this._Value = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			this._AbsValue = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			this._kI = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			this._kU = (module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
			if (module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
				if (this._Value != null)
					this._Value.Advise(this);
			// If AbsValue is flagged IsStartScript, writing it in the callback can raise another
			// change notification and re-enter OnAttributeChanged.
			if (module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
				if (this._AbsValue != null)
					this._AbsValue.Advise(this);
			if (module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
				if (this._kI != null)
					this._kI.Advise(this);
			if (module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
				if (this._kU != null)
					this._kU.Advise(this);
			// Nothing is computed at load; AbsValue is first set on the first change notification.
			this._StartUserCode();	//user code start method
		}

		/// <summary>Реализация интерфейса IStandartScript.</summary>
		/// <version>1780</version>
		public void _Stop()
		{
			// User code stops first, then the subscriptions are removed under the same
			// IsStartScript checks as at load.
			this._StopUserCode();	//user code stop method
			if (this.Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
				if (this._Value != null)
					this._Value.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
				if (this._AbsValue != null)
					this._AbsValue.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
				if (this._kI != null)
					this._kI.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
				if (this._kU != null)
					this._kU.Unadvise(this);
		}

		/// <summary>Стартовый метод для пользовательского кода</summary>
		/// <version>91780</version>
		private void _StartUserCode()
		{
			// This is empty because the script needs no start-up state.
			try		//  ------------->
			{
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}
		/// <summary>Метод для что-либо остановки пользовательского кода.</summary>
		/// <version>01780</version>
		private void _StopUserCode()
		{
			try		//  ------------->
			{
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		#endregion

		#region executions

		/// <summary>Вызывается подписчиком, когда изменяется значение аргумента, на который подписан подписчик</summary>
		/// <param name="sender">Ссылка на аргумент, о котором сообщается.</param>
		/// <version>11780</version>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// AbsValue is the product of both transfer coefficients and the value: for
				// example, kI=2, kU=10 and Value=1.5 give 30. The float product is not
				// range-checked, so it can overflow to infinity.
				this.AbsValue = this.kI * this.kU * this.Value;
			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		#endregion
	}
}

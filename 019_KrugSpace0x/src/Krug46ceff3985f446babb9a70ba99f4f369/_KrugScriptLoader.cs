using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Drawing.Imaging;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Synchronization;
using Krug.Tools.Storages;
using Krug.ObjectModel.BaseObjects;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Browsing;
using Krug.ObjectModel.Requests;
using Krug.ObjectModel.Archives;
using Krug.ObjectModel.Certificates;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug46ceff3985f446babb9a70ba99f4f369 {
/// <summary>
/// Скриптовый загрузчик KrugScriptLoader
/// </summary>
public sealed class _KrugScriptLoader
	: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Свойства - дескриптор текущего объекта
		/// </summary>
		private  ScriptDescriptor Client { get ; set ; }

		/// <summary>
		/// Свойства - загрузчик скриптов
		/// </summary>
		private  ScriptModule Module { get ; set ; }

		/// <summary>
		/// Свойство - первичные данные. Вторичный ток (А) - входное значение. 
		/// </summary>
		public float Value
		{
			// Reads the secondary current; with no bound attribute it returns the default of an
			// empty Single value instead of throwing.
			get
			{
				return ((_Value != null)
					? _Value.GetValue().AsSingle
					: new  AttributeValue( AttributeValue.TypeCode.Single ) .AsSingle);
			}
		}

		/// <summary>
		/// Свойство - первичные данные. Первичный ток (А) - выходное значение. 
		/// </summary>
		public float AbsValue
		{
			get
			{
				return ((_AbsValue != null)
					? _AbsValue.GetValue().AsSingle
					: new  AttributeValue( AttributeValue.TypeCode.Single ) .AsSingle);
			}
			// Writes go to the bound attribute; when no attribute is bound the assigned value is
			// silently dropped.
			set
			{
				if (_AbsValue != null)
				{
					_AbsValue.SetValue( new  AttributeValue( value ) );
				}
			}
		}

		/// <summary>
		/// Свойство - первичные данные. Коэффициент трансформации по току - входное значение. 
		/// </summary>
		public float kI
		{
			get
			{
				return ((_kI != null)
					? _kI.GetValue().AsSingle
					: new  AttributeValue( AttributeValue.TypeCode.Single ) .AsSingle);
			}
		}

		/// <summary>
		/// Свойство - первичные данные. Коэффициент трансформации по напряжению - входное значение. 
		/// </summary>
		public float kU
		{
			get
			{
				return ((_kU != null)
					? _kU.GetValue().AsSingle
					: new  AttributeValue( AttributeValue.TypeCode.Single ) .AsSingle);
			}
			// kU is only read by the calculation; this setter is not used by the script itself.
			set
			{
				if (_kU != null)
				{
					_kU.SetValue( new  AttributeValue( value ) );
				}
			}
		}

		/// <summary>
		/// Ссылка на атрибут - первичные данные. Вторичный ток (А)
		/// </summary>
		private  BoundValue _Value = null;

		/// <summary>
		/// Ссылка на атрибут - первичные данные. Первичный ток (А)
		/// </summary>
		private  BoundValue _AbsValue = null;

		/// <summary>
		/// Ссылка на атрибут - первичные данные. Коэффициент трансформации по току
		/// </summary>
		private  BoundValue _kI = null;

		/// <summary>
		/// Ссылка на атрибут - первичные данные. Коэффициент трансформации по напряжению
		/// </summary>
		private  BoundValue _kU = null;

		/// <summary>
		/// Загрузка скриптового загрузчика
		/// </summary>
		public void _KrugScriptLoad( ScriptModule module)
		{
			Module = module;

			Client = (ScriptDescriptor)module.Client;

			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "b715b04d-21bb-4212-9394-c4cea9224c78" ));
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "8632e134-c37b-45c5-b2fc-349ddc54f5ae" ));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "d350de04-39ac-43b3-8de3-5ee73b1af64d" ));
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid( "6e1473c6-04df-4047-84ec-200b93cd10ff" ));
			// Only arguments marked to start the script get a change subscription, so a change to
			// an unmarked input leaves AbsValue stale until a marked one changes.
			if ((Module.ArgumentEngine.GetArgument(new Guid( "b715b04d-21bb-4212-9394-c4cea9224c78" )).IsStartScript && (_Value != null)))
			{
				_Value.Advise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "8632e134-c37b-45c5-b2fc-349ddc54f5ae" )).IsStartScript && (_AbsValue != null)))
			{
				_AbsValue.Advise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "d350de04-39ac-43b3-8de3-5ee73b1af64d" )).IsStartScript && (_kI != null)))
			{
				_kI.Advise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "6e1473c6-04df-4047-84ec-200b93cd10ff" )).IsStartScript && (_kU != null)))
			{
				_kU.Advise((IValueChangedCallback)this );
			}

			// User start code runs after all subscriptions are made, so a callback can arrive
			// before it finishes.
			_StartUserCode();
		}

		/// <summary>
		/// Действия при остановке пользовательского скрипта
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			// Unsubscription repeats the same condition as loading so that each Advise is matched
			// by exactly one Unadvise.
			if ((Module.ArgumentEngine.GetArgument(new Guid( "b715b04d-21bb-4212-9394-c4cea9224c78" )).IsStartScript && (_Value != null)))
			{
				_Value.Unadvise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "8632e134-c37b-45c5-b2fc-349ddc54f5ae" )).IsStartScript && (_AbsValue != null)))
			{
				_AbsValue.Unadvise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "d350de04-39ac-43b3-8de3-5ee73b1af64d" )).IsStartScript && (_kI != null)))
			{
				_kI.Unadvise((IValueChangedCallback)this );
			}

			if ((Module.ArgumentEngine.GetArgument(new Guid( "6e1473c6-04df-4047-84ec-200b93cd10ff" )).IsStartScript && (_kU != null)))
			{
				_kU.Unadvise((IValueChangedCallback)this );
			}
		}

		/// <summary>
		/// Действия при запуске пользовательского скрипта
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch ( Exception __e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, (object)__e);
			}
		}

		/// <summary>
		/// Действия при остановке пользовательского скрипта
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch ( Exception __e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, (object)__e);
			}
		}

		/// <summary>
		/// Callback-метод, вызывается при изменении атрибутов
		/// </summary>
		public void OnAttributeChanged( BoundValue sender)
		{
			try
			{
				// Primary current is the product of the current ratio and the secondary current, e.g. kI
				// 40, Value 2.5 A gives 100 A. Any unbound input reads as the Single
				// default, and the product is recomputed on every change of any subscribed
				// argument, including AbsValue itself if it is marked to start the script.
				AbsValue = ( kI * Value );
			}
			catch ( Exception __e)
			{
				// Exceptions are only traced so one failed recalculation does not stop later
				// callbacks.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, (object)__e);
			}
		}

		public _KrugScriptLoader()
		{
		}
	}
}

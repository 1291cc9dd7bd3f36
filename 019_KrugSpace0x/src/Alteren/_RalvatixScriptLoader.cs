//C# script code

using System;
	
using Krug.Tools;
using Krug.Tools.Logging;
using Krug.ObjectModel.UatLogging;
using Krug.ObjectModel.UatLogging.Reader;
using Krug.ObjectModel.UatLogging.Writer;
using Krug.ObjectModel.Alarm;

using Krug.Tools.Scripting;
using Krug.Tools.Master;
using Krug.Tools.Scripting.Tags;

using Krug.ObjectModel;

using Krug.ObjectModel.ScriptManaging;

using Krug.Tools.Entity;

using Krug.Tools.Scripting.Commands;

using Krug.ObjectModel.Reports;


using Krug.ObjectModel.Enterprise.Signals;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Enterprise.Signals.FileInfoRedirection;
using Krug.Tools.Binding;

using Krug.ObjectModel.Enterprise.Signals.SignalPresentation;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Alteren
{
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {      
        /// <summary>
        /// Скрипт
        /// </summary>
        private ScriptDescriptor Client;
        
        /// <summary>
        /// Кэшированый модуль
        /// </summary>
        private ScriptModule Module;
		
        /// <summary>
        /// привязки атрибутов
        /// </summary>

		
        /// <summary>
        /// Привзка для аргумента 'Name'
        /// </summary>
        private BoundValue _Name;
		
        /// <summary>
        /// Привзка для аргумента 'MeasureUnit'
        /// </summary>
        private BoundValue _MeasureUnit;
		
        /// <summary>
        /// Привзка для аргумента 'Description'
        /// </summary>
        private BoundValue _Description;
		
        /// <summary>
        /// Привзка для аргумента 'HiHi'
        /// </summary>
        private BoundValue _HiHi;
		
        /// <summary>
        /// Привзка для аргумента 'Hi'
        /// </summary>
        private BoundValue _Hi;
		
        /// <summary>
        /// Привзка для аргумента 'Low'
        /// </summary>
        private BoundValue _Low;
		
        /// <summary>
        /// Привзка для аргумента 'LowLow'
        /// </summary>
        private BoundValue _LowLow;
		
        /// <summary>
        /// Привзка для аргумента 'kI'
        /// </summary>
        private BoundValue _kI;


 
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get 
			{
				// When the 'Name' argument has no binding, the getter returns the default of a
				// fresh string AttributeValue instead of throwing. Every other bound property in
				// this class uses the same fallback for its own type.
				if(_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			} 
			set 
			{
				// A write is silently dropped when the binding is absent, so an assignment here
				// does not prove the value reached the argument.
				if(_Name != null)
					_Name.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// MeasureUnit
        /// </summary>
        public string MeasureUnit { get 
			{
				if(_MeasureUnit == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _MeasureUnit.GetValue().AsString;
			} 
			set 
			{
				if(_MeasureUnit != null)
					_MeasureUnit.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// Description
        /// </summary>
        public string Description { get 
			{
				if(_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			} 
			set 
			{
				if(_Description != null)
					_Description.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// HiHi
        /// </summary>
        public float HiHi { get 
			{
				if(_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			} 
			set 
			{
				if(_HiHi != null)
					_HiHi.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// Hi
        /// </summary>
        public float Hi { get 
			{
				if(_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			} 
			set 
			{
				if(_Hi != null)
					_Hi.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// Low
        /// </summary>
        public float Low { get 
			{
				if(_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			} 
			set 
			{
				if(_Low != null)
					_Low.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// LowLow
        /// </summary>
        public float LowLow { get 
			{
				if(_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
			} 
			set 
			{
				if(_LowLow != null)
					_LowLow.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// kI
        /// </summary>
        public float kI { get 
			{
				if(_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kI.GetValue().AsSingle;
			} 
			set 
			{
				if(_kI != null)
					_kI.SetValue(new AttributeValue(value));
			} }

        /// <summary>
        /// создание границы в процентах от нормальной величины 
        /// </summary>
        /// <param name="value">Входное значение</param>
        /// <param name="percent">процент на сколько величина выходного значения меньше или больше входного значения</param>
        /// <param name="substract">True - вычитание, False - сложение</param>

        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            // Shifts value by a percentage of itself. Value 50 with percent 10 gives 45 when
            // substract is true and 55 when false. Because the shift scales with value, a value of
            // zero stays zero for any percent. A negative value moves the other way: -50 with
            // substract gives -45.
            return substract ?  (value - (percent * value / 100)): (value + (percent * value / 100));
        }

        /// <summary>
        ///  Расчитываются границы HiHi, Hi, Low и LowLow
        /// </summary>
        /// <param name="nominal_value">Норамльное значение</param>
        /// <param name="warning_percent">Процент предупредительной границы</param>
        /// <param name="alarm_percent">Процент аварийной границы</param>
        /// <param name="coef">Коэффициент</param>

        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
        {
            // Each limit is coef times the shifted nominal, so coef scales the offset too. Nominal
            // 100, warning 10, alarm 20 and coef 2 give HiHi 240, Hi 220, Low 180 and LowLow 160.
            // The order HiHi >= Hi >= Low >= LowLow holds only when nominal and coef are positive
            // and alarm_percent is not below warning_percent. Each limit goes through its property
            // setter, so a limit without a binding is skipped while the others are still written.
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
            Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }

        /// <summary>
        /// Предустановленная функция загрузки скрипта 
        /// </summary>
		/// <param name="module">Модуль скрипта в котором хранятся аргументы скрипта </param>
        public void _KrugScriptLoad(ScriptModule  module)
        {
            //Записали модуль
            Module = module;
            //записали описатель владельца этого кода (Конвертер, Программа и т.д.)
            Client = (ScriptDescriptor)module.Client;
            //записали привязки атрибутов
			
            //получили привязки для аргументов
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			
			// Each binding is looked up by its argument's GUID. The same GUID must appear again in
			// the Advise and Unadvise checks below, or the pairs stop matching.
			_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));


            //зарегистрировали у привязок нотификацию
			
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if(_Name != null)
					_Name.Advise(this);
			
			// Only arguments flagged IsStartScript and having a binding are advised. _Stop repeats
			// exactly these conditions so that each Advise gets a matching Unadvise. Keep both
			// GUID lists and conditions in step when adding or removing an argument.
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if(_MeasureUnit != null)
					_MeasureUnit.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if(_Description != null)
					_Description.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if(_HiHi != null)
					_HiHi.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if(_Hi != null)
					_Hi.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if(_Low != null)
					_Low.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if(_LowLow != null)
					_LowLow.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
				if(_kI != null)
					_kI.Advise(this);



            //запускаем пользовательскую функцию запуска, предназначеную для инициализации аргументов...
            _StartUserCode();
        }

        /// <summary>
        /// Предустановленная функция останова скрипта 
        /// </summary>
        public void _Stop()
        {
            //запускаем пользовательскую функцию окончательного останова...
            _StopUserCode();
            
			
			// _StopUserCode has already run by this point, so change notifications can still
			// arrive while it executes. These checks mirror the load method one for one.
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript)
				if(_Name != null)
					_Name.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript)
				if(_MeasureUnit != null)
					_MeasureUnit.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript)
				if(_Description != null)
					_Description.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript)
				if(_HiHi != null)
					_HiHi.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript)
				if(_Hi != null)
					_Hi.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript)
				if(_Low != null)
					_Low.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript)
				if(_LowLow != null)
					_LowLow.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript)
				if(_kI != null)
					_kI.Unadvise(this);
        }

        /// <summary>
        /// Пользовательская функция старта
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                // SetName runs once at start, after all bindings have been fetched and advised.
                // Any exception it throws is logged as a warning and the load still completes.
                SetName();
            }
            catch(Exception e)
            {
				// Logged through Log.System at Warning level with event id 0. The exception does
				// not propagate to the caller of _KrugScriptLoad.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Пользовательская функция окончательного останова
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch(Exception e)
            {
				// An exception here is logged, and _Stop still goes on to unadvise the bindings.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }


        /// <summary>
        /// Уведомление от привязок
        /// </summary>
        /// <param name="sender">Привязка изменившая что-то</param>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
            }
            catch(Exception e)
            {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }



    }//class
}//namespace

/*
 * Holds the bound attributes of a measured parameter and derives its four limit levels from a
 * nominal value by percentages. The attributes are a name, a unit, a description, four limits, kI
 * and kU. Load binds nine arguments by GUID and subscribes this object to those flagged
 * IsStartScript. It then runs the start hook, which calls SetName once. _Stop runs the stop hook
 * and then removes the same subscriptions. SetLimits writes the four limits through the property
 * setters, each computed by ChangeOnPercent from the nominal value.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Krug.ObjectModel.ObjectTypes;
using Krug.ObjectModel.Attributes;
using Krug.ObjectModel.Conditions;
using Krug.ObjectModel.ClientObjectLibrary;
using Krug.ObjectModel.Scripts;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;


namespace Krugf41262d20f5d4a728368d2f229baeebd
{
	public sealed partial class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{

		/// <summary>
		/// Descriptor of this script, taken from the module at load.
		/// </summary>
		ScriptDescriptor Client;
		/// <summary>
		/// Module given at load. Its ArgumentEngine provides both the bindings and the
		/// IsStartScript flags checked in load and stop.
		/// </summary>
		Krug.Tools.Scripting.ScriptModule Module;

        /// <summary>
        /// Each field stays null when its argument yields no binding. The properties below then
        /// fall back to a new typed AttributeValue on read and ignore writes.
        /// </summary>
        private BoundValue _Name;
        private BoundValue _MeasureUnit;
        private BoundValue _Description;
        private BoundValue _HiHi;
        private BoundValue _Hi;
        private BoundValue _Low;
        private BoundValue _LowLow;
        private BoundValue _kI;
        private BoundValue _kU;


        /// <summary>
        /// Every read calls GetValue on the binding, so the result is the current value. Every
        /// write wraps the string in a new AttributeValue.
        /// </summary>
        public string Name
        {
            get
            { if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Name.GetValue().AsString; }
            set
            { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }

        public string MeasureUnit
        {
            get
            { if (_MeasureUnit == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _MeasureUnit.GetValue().AsString; }
            set
            { if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value)); }
        }

        public string Description
        {
            get
            { if (_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Description.GetValue().AsString; }
            set
            { if (_Description != null) _Description.SetValue(new AttributeValue(value)); }
        }

        /// <summary>
        /// The four limit properties are Single-typed. SetLimits assigns all of them in one call.
        /// </summary>
        public float HiHi
        {
            get
            { if (_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _HiHi.GetValue().AsSingle; }
            set
            { if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); }
        }

        public float Hi
        {
            get
            { if (_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _Hi.GetValue().AsSingle; }
            set
            { if (_Hi != null) _Hi.SetValue(new AttributeValue(value)); }
        }

        public float Low
        {
            get
            { if (_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _Low.GetValue().AsSingle; }
            set
            { if (_Low != null) _Low.SetValue(new AttributeValue(value)); }
        }

        public float LowLow
        {
            get
            { if (_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _LowLow.GetValue().AsSingle; }
            set
            { if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value)); }
        }

        /// <summary>
        /// Single-typed bound values with the same read and write behaviour as the limits.
        /// </summary>
        public float kI
        {
            get
            { if (_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _kI.GetValue().AsSingle; }
            set
            { if (_kI != null) _kI.SetValue(new AttributeValue(value)); }
        }

        public float kU
        {
            get
            { if (_kU == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _kU.GetValue().AsSingle; }
            set
            { if (_kU != null) _kU.SetValue(new AttributeValue(value)); }
        }



		/// <summary>
        /// Метод изменения доли одного числа от другого на определенный процент
        /// Args: float value - значение, от которого вычисляется процент
        ///       float percent - значение процента
        ///       bool substract - true - отнять процент, false - прибавить процент
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            // Returns value plus or minus value*percent/100. For example, (50, 10, true) gives 45
            // and (50, 10, false) gives 55. For a negative value, (-50, 10, false) gives -55, so
            // adding moves away from zero. A percent of 0 returns value unchanged.
            if (substract)
                return  value - percent * value/100.0f;
            else
                return value + percent * value / 100.0f;
        }

        /// <summary>
        /// Метод установки оставок для доаного параметра: 
        ///     HiHi - Аварийном завышении, 
        ///     Hi - Предупредительном завышении, 
        ///     Low - Предупредительном занижении, 
        ///     LowLow - Аварийном занижении 
        /// Args: float nominal_value - номинальное значение параметра
        ///       float warning_percent - процент предупредительного выхода значения за номинальное
        ///       float alarm_percent - процент аварийного выхода значения за номинальное
        ///       float coef - коэффициент (1 или -1) для индикации выхода значения в отрицательную лолбасть 
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
        {
            // Example: nominal 100, warning 10, alarm 20 and coef 1 give HiHi 120, Hi 110, Low 90
            // and LowLow 80. With coef -1 the same inputs give -120, -110, -90 and -80. Each
            // assignment goes through a setter, so a limit whose binding is null is left
            // unchanged.
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);

            // The lower limits use the same percentages as the upper ones, subtracted instead of
            // added.
            Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }


        /// <summary>
        /// Entry point called with the script module. Module and Client are stored before any
        /// lookup because every lookup goes through Module.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
			Module = module;
			Client = (ScriptDescriptor)module.Client;

            // Each binding is fetched by its GUID. The same GUID must appear in the matching
            // Advise and Unadvise checks for the subscription to be paired.
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
            _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

            // Subscribes only to arguments marked IsStartScript whose binding is not null. Others
            // can still be read and written through the properties but do not notify this object.
            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
                _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
                _MeasureUnit.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
                _Description.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
                _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
                _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
                _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
                _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
                _kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
                _kU.Advise(this);

            // The start hook runs last, after all bindings are fetched and subscriptions are made.
            _StartUserCode();
        }


        /// <summary>
        /// The stop hook runs first while the bindings are still subscribed. Then each Unadvise
        /// repeats the condition that Advise used at load.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
                _Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
                _MeasureUnit.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
                _Description.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
                _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
                _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
                _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
                _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
                _kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
                _kU.Unadvise(this);
        }


        /// <summary>
        /// Calls SetName once at load. An exception from it is logged as a warning and does not
        /// stop the load from returning.
        /// </summary>
        void _StartUserCode()
        {
            //Эта процедура вызывается при запуске скрипта. Здесь нужно разместить код, 
            //который необходимо выполнить только один раз, при загрузке, 
            //например, установку начальных значений и подобные операции.
			try
			{
			    // Устанавливаем наименование
			    SetName();
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
        }

        /// <summary>
        /// Runs before the subscriptions are removed. Exceptions are logged as warnings.
        /// </summary>
        void _StopUserCode()
        {
            //Эта процедура вызывается при остановке скрипта. Здесь необходимо 
            // разместить код, который нужно выполнить перед тем, 
            // как скрипт прекратит работу.
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
        }
        


        /// <summary>
        /// Receives a call for each change of an advised argument. Exceptions are logged as
        /// warnings rather than passed back to the notifying binding.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            //Этот метод вызывается всякий раз при изменении 
            //заданного атрибута. Также необходимо определить 
            //параметр, изменение которого запускает скрипт, 
            //в режиме IsStartScript (смотри Параметры Скрипта).
			try
			{
			}
			catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);;
			}
		}
    }
}

/*
 * Exposes nine bound script attributes as typed properties and derives four alarm limits from a
 * nominal value. _KrugScriptLoad takes a ScriptModule and resolves each attribute's BoundValue by
 * a fixed GUID. It then subscribes this object to the bindings whose arguments are marked
 * start-script, and runs the start code, which calls SetName. _Stop runs the stop code and then
 * removes the same subscriptions. SetLimits writes HiHi, Hi, Low and LowLow through the property
 * setters, so each computed limit reaches its bound value only when that binding exists.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Diagnostics;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Net.Mail;
using System.Security.Cryptography;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Functions;
using Krug.Tools.Scripting.Metadata;
using Krug.ObjectModel;
using Krug.ObjectModel.Common;
using Krug.ObjectModel.Parameters;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Variables;
using Krug.ObjectModel.Servers;
using Krug.ObjectModel.Comments;
using Krug.ObjectModel.Alarms.Scripts;
using Krug.ObjectModel.Alarms.Scripts.Metadata;
using Krug.ObjectModel.Expressions.Scripts;
using Krug.ObjectModel.Expressions.Scripts.Metadata;
using Krug.ObjectModel.Logging.Scripts;
using Krug.ObjectModel.Logging.Scripts.Metadata;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Reports.Scripts;
using Krug.ObjectModel.Reports.Scripts.Metadata;
using Krug.ObjectModel.SysLog;
using Krug.ObjectModel.User;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Evtania
{
    // Класс-загрузчик для метода
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        // Ссылка на объект-владельца
        private ScriptDescriptor Client;
        // Ссылка на модуль
        private ScriptModule Module;
        // Аргументы-атрибуты
        private BoundValue _Name;
        /// <summary>
        /// Any of these bindings may still be null after loading; every property, subscribe and
        /// unsubscribe step below tests for null before using one.
        /// </summary>
        private BoundValue _MeasureUnit;
        private BoundValue _Description;
        private BoundValue _HiHi;
        private BoundValue _Hi;
        private BoundValue _Low;
        private BoundValue _LowLow;
        private BoundValue _kI;
        private BoundValue _kU;
        
        // Свойства, предоставляющие данные аргументов-атрибутов
        public string Name
        {
            // Reads the bound value as a string; with no binding it returns the string form of a
            // fresh String-typed AttributeValue rather than throwing.
            get
            {
                return (_Name != null) ? _Name.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString;
            }
            // Wraps the string in a new AttributeValue and writes it through the binding; with no
            // binding the assignment is dropped without error.
            set
            {
                if (_Name != null)
                    _Name.SetValue(new AttributeValue(value));
            }
        }
        
        public string MeasureUnit
        {
            get
            {
                return (_MeasureUnit != null) ? _MeasureUnit.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString;
            }
            set
            {
                if (_MeasureUnit != null)
                    _MeasureUnit.SetValue(new AttributeValue(value));
            }
        }
        
        public string Description
        {
            get
            {
                return (_Description != null) ? _Description.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString;
            }
            set
            {
                if (_Description != null)
                    _Description.SetValue(new AttributeValue(value));
            }
        }
        
        public float HiHi
        {
            // Reads the limit as a single-precision float; an unbound limit reads as the default
            // of a Single-typed AttributeValue, the same fallback the other float properties use.
            get
            {
                return (_HiHi != null) ? _HiHi.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            // SetLimits writes through this setter, so a computed HiHi is discarded when the
            // binding is missing; Hi, Low and LowLow behave the same way.
            set
            {
                if (_HiHi != null)
                    _HiHi.SetValue(new AttributeValue(value));
            }
        }
        
        public float Hi
        {
            get
            {
                return (_Hi != null) ? _Hi.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            set
            {
                if (_Hi != null)
                    _Hi.SetValue(new AttributeValue(value));
            }
        }
        
        public float Low
        {
            get
            {
                return (_Low != null) ? _Low.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            set
            {
                if (_Low != null)
                    _Low.SetValue(new AttributeValue(value));
            }
        }
        
        public float LowLow
        {
            get
            {
                return (_LowLow != null) ? _LowLow.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            set
            {
                if (_LowLow != null)
                    _LowLow.SetValue(new AttributeValue(value));
            }
        }
        
        public float kI
        {
            get
            {
                return (_kI != null) ? _kI.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            set
            {
                if (_kI != null)
                    _kI.SetValue(new AttributeValue(value));
            }
        }
        
        public float kU
        {
            get
            {
                return (_kU != null) ? _kU.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            set
            {
                if (_kU != null)
                    _kU.SetValue(new AttributeValue(value));
            }
        }

		
        // Пользовательские методы
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            #region ChangeOnPercent
            // Shifts value by percent of itself, multiplying before dividing in float arithmetic:
            // value 220 with percent 10 gives 220 - 22 = 198 when substract is true and 220 + 22 =
            // 242 otherwise; a negative percent moves the result the opposite way.
            if (substract)
                return value - percent*value/100;
            return value + percent*value/100;
            #endregion
        }
        
        /// <summary>
        /// The limits keep the order HiHi ≥ Hi ≥ Low ≥ LowLow only when coef times nominal_value is
        /// non-negative and 0 ≤ warning_percent ≤ alarm_percent; the method does not check these.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
        {
            #region SetLimits
            // Each limit is the nominal moved by a percentage and then scaled by coef: nominal
            // 100, warning 5, alarm 10, coef 2 gives HiHi 2*110 = 220, Hi 2*105 = 210, Low 2*95 =
            // 190 and LowLow 2*90 = 180.
            this.HiHi = coef*ChangeOnPercent(nominal_value, alarm_percent, false);
			this.Hi = coef*ChangeOnPercent(nominal_value, warning_percent, false);
			this.Low = coef*ChangeOnPercent(nominal_value, warning_percent, true );
			this.LowLow = coef*ChangeOnPercent(nominal_value, alarm_percent, true );
            #endregion
        }
        
        // Служебные методы
        public void _KrugScriptLoad(ScriptModule module)
        {
            // Module must be stored first because every lookup below goes through
            // Module.ArgumentEngine; the Client cast throws InvalidCastException before any
            // binding is resolved if the module's client is not a ScriptDescriptor.
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            // Получение значений аргументов-атрибутов
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
            // Each lookup casts the argument engine to ArgumentEngineWithBoundValues, so an engine
            // of another type throws here and the start code never runs.
            _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
            
            // Only arguments flagged IsStartScript are subscribed, so only their changes reach
            // OnAttributeChanged; each GUID also appears in the lookup above and in _Stop, and all
            // three copies must stay identical.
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
            
            // Start code runs last so it sees resolved bindings and active subscriptions; an
            // exception from it is caught inside, so it does not undo the load.
            _StartUserCode();
        }
        
        public void _Stop()
        {
            // User stop code runs while the subscriptions are still active, and the unsubscribes
            // follow.
            _StopUserCode();
            
            // Repeats the subscribe test exactly, so each Advise gets one matching Unadvise as
            // long as IsStartScript and the binding are unchanged since loading.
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
        
        private void _StartUserCode()
        {
            #region Start
            try
			{
				// An exception from SetName is written to the system log as a warning with event
				// id 0 and swallowed, leaving the loaded bindings and subscriptions in place.
				this.SetName();
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
            #endregion
        }
        
        private void _StopUserCode()
        {
            #region Stop
            try
			{
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
            #endregion
        }
        
        /// <summary>
        /// Receives change notifications for the bindings advised in _KrugScriptLoad; the region
        /// only logs exceptions as warnings and does not rethrow them.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            #region AttributeChanged
            try
			{
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
            #endregion
        }
        
    }
}

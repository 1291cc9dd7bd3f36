/*
 * Exposes eight bound attributes of a measured parameter: its name, unit, description, four alarm
 * limits and a coefficient. All eight can be both read and written. SetLimits derives the limits
 * from a nominal value and warning/alarm percentages scaled by a coefficient, with ChangeOnPercent
 * doing the per-limit arithmetic. The host calls _KrugScriptLoad, which resolves the bound values
 * by GUID and subscribes to those flagged IsStartScript. It then runs the start hook, which calls
 * SetName. The change handler has no code, so notifications have no effect. _Stop unsubscribes
 * with the same conditions after the stop hook.
 */
#region Using directives

using System;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Expressions;
using Krug.Tools.Scripting.Expressions.Compiler;
using Krug.Tools.Scripting.Expressions.Compiler.ExpressionTree;
using Krug.Tools.Scripting.ObjectModel;
using Krug.Tools.Binding;
using Krug.Tools.Function;

using Krug.ObjectModel;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Charts;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ProjectManaging.ScriptProxy;
using Krug.ObjectModel.ReportManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.Licensing;
using Krug.ObjectModel.Toolkits.SMK;
using Krug.ObjectModel.Toolkits.PPIK;
using Krug.ObjectModel.Toolkits.Solaris2;
using Krug.ObjectModel.Toolkits.Solaris2.Solaris2Binding;
using Krug.ObjectModel.Toolkits.Solaris2.Solaris2Functions;
using Krug.Tools.Logging;

using System.Diagnostics;
using System.Data.OleDb;
using System.Windows.Forms;

#endregion

namespace Meldavex
{
	#region _KrugScriptLoader

	public sealed partial class _KrugScriptLoader
		: System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Client and Module are set once in _KrugScriptLoad; every other member assumes that
		/// call has already run.
		/// </summary>
		ScriptDescriptor Client;
		/// <summary>
		/// Holds the argument engine from which every bound value in this class is resolved.
		/// </summary>
		ScriptModule Module;
		#region Атрибуты скрипта
 /// <summary>
 /// Each field is null when the engine has no bound value for its GUID; the properties then return
 /// the type's default and ignore writes.
 /// </summary>
 BoundValue _Name;  BoundValue _MeasureUnit;  BoundValue _Description;  BoundValue _HiHi;  BoundValue _Hi;  BoundValue _Low;  BoundValue _LowLow;  BoundValue _kI;
		public string Name
		{
			// An unbound Name reads as the AsString of a fresh String-typed AttributeValue.
			get { if(_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return _Name.GetValue().AsString; }
			set { if(_Name != null) _Name.SetValue(new AttributeValue(value)); }
		}
		public string MeasureUnit
		{
			get { if(_MeasureUnit == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return _MeasureUnit.GetValue().AsString; }
			set { if(_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value)); }
		}
		public string Description
		{
			get { if(_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return _Description.GetValue().AsString; }
			set { if(_Description != null) _Description.SetValue(new AttributeValue(value)); }
		}
		/// <summary>
		/// The four limit properties use the same pattern: getters fall back to a fresh
		/// Single-typed AttributeValue, and setters silently drop writes when unbound.
		/// </summary>
		public float HiHi
		{
			get { if(_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return _HiHi.GetValue().AsSingle; }
			set { if(_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); }
		}
		public float Hi
		{
			get { if(_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return _Hi.GetValue().AsSingle; }
			set { if(_Hi != null) _Hi.SetValue(new AttributeValue(value)); }
		}
		public float Low
		{
			get { if(_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return _Low.GetValue().AsSingle; }
			set { if(_Low != null) _Low.SetValue(new AttributeValue(value)); }
		}
		public float LowLow
		{
			get { if(_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return _LowLow.GetValue().AsSingle; }
			set { if(_LowLow != null) _LowLow.SetValue(new AttributeValue(value)); }
		}
		/// <summary>
		/// kI is stored like the limits, but SetLimits takes its coefficient as a parameter rather
		/// than reading this property.
		/// </summary>
		public float kI
		{
			get { if(_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return _kI.GetValue().AsSingle; }
			set { if(_kI != null) _kI.SetValue(new AttributeValue(value)); }
		}
		#endregion
		#region Вспомогательные функции скрипта
		#region Вычислить процент от значения
        /// <summary>
        /// Adds or subtracts percent of value. For example, value 200 with percent 10 gives 220
        /// when adding and 180 when subtracting. The product percent*value is computed in float
        /// before dividing by 100, so very large inputs can round or overflow to infinity.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
          if (substract)
            return value - percent * value / 100;
          else
            return value + percent * value / 100;
        }

		#endregion

		#region Установить значения границ из процентов
		


        /// <summary>
        /// Writes all four limits in one pass, each scaled by coef. For example, nominal 100,
        /// warning 5, alarm 10 and coef 1 give HiHi 110, Hi 105, Low 95 and LowLow 90; with coef 2
        /// these double to 220, 210, 190 and 180.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
        {
          // With a positive nominal and coef, the limits are ordered HiHi ≥ Hi ≥ Low ≥ LowLow. A
          // negative nominal or coef reverses that order; for example, nominal -100 with alarm 10
          // gives HiHi -110 and LowLow -90.
          HiHi  = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
          Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
          Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
          // Each assignment goes through its property setter, so a limit whose bound value is
          // missing is skipped while the others are still written.
          LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }
		#endregion
		#endregion

		#region IStandartScript Members
		
		/// <summary>
		/// Module and Client must be assigned first, because every lookup below goes through
		/// Module.ArgumentEngine.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			// A value is subscribed only when its argument is flagged IsStartScript and the bound
			// value resolved; the eight checks are independent of each other.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) 
				_Name.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) 
				_MeasureUnit.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) 
				_Description.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) 
				_HiHi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) 
				_Hi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) 
				_Low.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) 
				_LowLow.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) 
				_kI.Advise(this);
			
			// The start hook runs after every subscription has been made.
			_StartUserCode();
		}
		public void _Stop()
		{
			// The stop hook runs first; each Unadvise then repeats the test of the matching Advise
			// in load.
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) 
				_Name.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) 
				_MeasureUnit.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) 
				_Description.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) 
				_HiHi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) 
				_Hi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) 
				_Low.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) 
				_LowLow.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) 
				_kI.Unadvise(this);
		}

		private void _StartUserCode() 
		{
			try
			{
                #region Начальная инициализация скрипта
// SetName is declared elsewhere in this partial class. If it throws, the catch below logs a
// warning and the load still completes.
SetName();
				#endregion
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		private void _StopUserCode() 
		{
			try
			{
				#region Окончательная деинициализация скрипта
				#endregion
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
		#region IValueChanged Members
		/// <summary>
		/// The handler body is empty, so a subscribed value change is accepted and nothing else
		/// happens.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
            try
            {
                #region Код, выполняющийся при изменении одного из входных аттрибутов, указанных в модуле расширения скрипта

                #endregion
            }
            catch (Exception e)
            {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
		}
		#endregion
	}

	#endregion
}

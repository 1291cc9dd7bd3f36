/*
 * Holds nine bound script arguments, three strings and six floats looked up by GUID, and exposes
 * each one as a property. Each getter falls back to a default when the argument is unbound, and
 * each setter writes through only when it is bound. _KrugScriptLoad stores the module and client,
 * binds every argument, advises this object on those flagged IsStartScript, and then runs
 * _StartUserCode, which calls SetName. SetLimits derives the thresholds HiHi, Hi, Low and LowLow
 * from a nominal value and two percentages through ChangeOnPercent, and writes them back through
 * the property setters. _Stop reverses the advises using the same tests.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.StandardAttributeDefinitions;
using Krug.ObjectModel.Trees;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.Tools;
using Krug.Tools.Scripting.ExpressionEvaluating.ValueProviders;
using Krug.Tools.Random;
using Krug.Tools.Logging;

namespace Peltavex
{
/// <summary>
	/// Менеджер значения (динамический) параметра 
	/// </summary>

	public sealed partial class _KrugScriptLoader:
		MarshalByRefObject,  IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Cast from module.Client in _KrugScriptLoad.
		/// </summary>
		ScriptDescriptor Client;
		/// <summary>
		/// Set by _KrugScriptLoad; every later call that touches Module assumes it has run
		/// first.
		/// </summary>
		ScriptModule Module;

		#region Arguments for script members
		#region Attribute Name
		private BoundValue _Name;
		public string Name
		{
			// An unbound argument reads as the string form of a fresh String-typed AttributeValue;
			// MeasureUnit and Description follow the same pattern.
			get	{return _Name == null? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Name.GetValue().AsString; }
			// A write to an unbound argument is ignored, and callers get no signal that nothing
			// was stored.
			set { if (_Name != null) _Name.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute MeasureUnit
		private BoundValue _MeasureUnit;
		public string MeasureUnit
		{
			get	{return _MeasureUnit == null? new AttributeValue(AttributeValue.TypeCode.String).AsString: _MeasureUnit.GetValue().AsString; }
			set { if (_MeasureUnit != null) _MeasureUnit.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute Description
		private BoundValue _Description;
		public string Description
		{
			get	{return _Description == null? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Description.GetValue().AsString; }
			set { if (_Description != null) _Description.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute HiHi
		private BoundValue _HiHi;
		public float HiHi
		{
			// The float arguments are read through AsSingle, and when unbound through a fresh
			// Double-typed AttributeValue.
			get	{return _HiHi == null? new AttributeValue(AttributeValue.TypeCode.Double).AsSingle: _HiHi.GetValue().AsSingle; }
			// The float goes into new AttributeValue(value); the setters of Hi, Low, LowLow, kI
			// and kU likewise skip the write when unbound.
			set { if (_HiHi != null) _HiHi.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute Hi
		private BoundValue _Hi;
		public float Hi
		{
			get	{return _Hi == null? new AttributeValue(AttributeValue.TypeCode.Double).AsSingle: _Hi.GetValue().AsSingle; }
			set { if (_Hi != null) _Hi.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute Low
		private BoundValue _Low;
		public float Low
		{
			get	{return _Low == null? new AttributeValue(AttributeValue.TypeCode.Double).AsSingle: _Low.GetValue().AsSingle; }
			set { if (_Low != null) _Low.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute LowLow
		private BoundValue _LowLow;
		public float LowLow
		{
			get	{return _LowLow == null? new AttributeValue(AttributeValue.TypeCode.Double).AsSingle: _LowLow.GetValue().AsSingle; }
			set { if (_LowLow != null) _LowLow.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute kI
		/// <summary>
		/// Bound and advised at load like kU; SetLimits reads neither of them and takes its factor
		/// from the coef parameter instead.
		/// </summary>
		private BoundValue _kI;
		public float kI
		{
			get	{return _kI == null? new AttributeValue(AttributeValue.TypeCode.Double).AsSingle: _kI.GetValue().AsSingle; }
			set { if (_kI != null) _kI.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute kU
		private BoundValue _kU;
		public float kU
		{
			get	{return _kU == null? new AttributeValue(AttributeValue.TypeCode.Double).AsSingle: _kU.GetValue().AsSingle; }
			set { if (_kU != null) _kU.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#endregion

		#region Methods
		/// <summary>
		/// Изменить значение, кроме процентов на процент, substract задает уменьшение
		/// </summary>
		/// <param name="value"></param>
		/// <param name="percent"></param>
		/// <param name="substract"></param>
		public float ChangeOnPercent(float value, float percent, Boolean substract)
		{
          
            // Scales the value by (100 ± percent)/100. Value 200 with percent 10 gives 180 when
            // substract is true and 220 otherwise, and a value of zero stays zero whatever the
            // percent.
            if(substract)
				return value-percent*value/100; //изменение в меньшую сторону на процент
			else
                return value+percent*value/100; //в большую сторону на процент
		}

		/// <summary>
		/// Each threshold is coef times the nominal value shifted by a percentage: nominal 100,
		/// warning 5, alarm 10 and coef 2 give HiHi 220, Hi 210, Low 190 and LowLow 180. The order
		/// HiHi ≥ Hi ≥ Low ≥ LowLow holds only when coef·nominal ≥ 0 and alarm_percent ≥
		/// warning_percent ≥ 0. For example, nominal −100 with coef 1 and the same percentages
		/// gives HiHi −110 and LowLow −90.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
		   
            // These are four separate setter calls made in this order; any that target an unbound
            // argument are skipped while the others are still written.
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}
		#endregion

		#region IValueProviderCallback
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

			#region Get Script arguments
			bool bFlag;
			// The cast assumes the module's ArgumentEngine is an ArgumentEngineWithBoundValues; a
			// null result leaves the matching property on its default.
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

			// Each argument is advised only when its definition is flagged IsStartScript and it
			// was bound above.
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript;
			if (bFlag && _Name != null) _Name.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript;
			if (bFlag && _MeasureUnit != null) _MeasureUnit.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript;
			if (bFlag && _Description != null) _Description.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript;
			if (bFlag && _HiHi != null) _HiHi.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript;
			if (bFlag && _Hi != null) _Hi.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript;
			if (bFlag && _Low != null) _Low.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript;
			if (bFlag && _LowLow != null) _LowLow.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript;
			if (bFlag && _kI != null) _kI.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript;
			if (bFlag && _kU != null) _kU.Advise(this);
			#endregion Get Script arguments

			// Runs last, after all arguments are bound and advised.
			_StartUserCode();
		}
		public void _Stop()
		{
			// User stop code runs before the unadvise block, the reverse of load, where user start
			// code runs after advising.
			_StopUserCode();

			#region Unadvise
			bool bFlag;
			// Uses the same GUIDs and tests as the advise block, so the pairs match.
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript;
			if (bFlag && _Name != null) _Name.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript;
			if (bFlag && _MeasureUnit != null) _MeasureUnit.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript;
			if (bFlag && _Description != null) _Description.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript;
			if (bFlag && _HiHi != null) _HiHi.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript;
			if (bFlag && _Hi != null) _Hi.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript;
			if (bFlag && _Low != null) _Low.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript;
			if (bFlag && _LowLow != null) _LowLow.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript;
			if (bFlag && _kI != null) _kI.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript;
			if (bFlag && _kU != null) _kU.Unadvise(this);
			#endregion Unadvise
		}

		private void _StartUserCode()
		{
			try
			{
				// An exception from SetName is caught and logged as a warning, so _KrugScriptLoad
				// still returns normally.
				SetName();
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
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion IValueProviderCallback
	}
}

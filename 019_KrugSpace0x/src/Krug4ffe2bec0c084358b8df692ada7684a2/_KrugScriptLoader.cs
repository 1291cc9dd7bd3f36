/*
 * Holds eight bound script arguments, three strings and five floats, as typed properties, and
 * computes four alarm limits from a nominal value. _KrugScriptLoad resolves the bound values by
 * Guid and subscribes to those whose argument has IsStartScript set. It then runs _StartUserCode,
 * which calls SetName. _Stop runs the stop hook and unsubscribes under the same tests. SetLimits
 * uses ChangeOnPercent for each limit and writes the results through the HiHi, Hi, Low and LowLow
 * setters into the bindings. Change notifications reach OnAttributeChanged, whose try block is
 * empty.
 */
using System;
using Krug.ObjectModel.BaseTypes;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel;
using Krug.Tools.Binding;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.DataAcquisition;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Logging;
using System.Diagnostics;
using System.Reflection;

namespace Krug4ffe2bec0c084358b8df692ada7684a2
{
	// Полное имя класса: Krug.ObjectModel.ScriptManaging.ScriptDescriptor

	public sealed partial class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		/// <summary>
		/// Set in _KrugScriptLoad from the module's client; the cast throws if the client is not a
		/// ScriptDescriptor.
		/// </summary>
		Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		Krug.Tools.Scripting.ScriptModule Module;

		/// <summary>
		/// Each binding may be null; getters then fall back to a fresh AttributeValue of the
		/// property's type, setters drop the write through ?., and subscription skips that binding.
		/// </summary>
		Krug.Tools.Binding.BoundValue _Name;
		Krug.Tools.Binding.BoundValue _MeasureUnit;
		Krug.Tools.Binding.BoundValue _Description;
		Krug.Tools.Binding.BoundValue _HiHi;
		Krug.Tools.Binding.BoundValue _Hi;
		Krug.Tools.Binding.BoundValue _Low;
		Krug.Tools.Binding.BoundValue _LowLow;
		Krug.Tools.Binding.BoundValue _kU;

		public string Name { get { return ((AttributeValue)_Name?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.String)).AsString; } set { _Name?.SetValue(new AttributeValue(value)); } }
		public string MeasureUnit { get { return ((AttributeValue)_MeasureUnit?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.String)).AsString; } set { _MeasureUnit?.SetValue(new AttributeValue(value)); } }
		public string Description { get { return ((AttributeValue)_Description?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.String)).AsString; } set { _Description?.SetValue(new AttributeValue(value)); } }
		/// <summary>
		/// Writing one of these sends the value to its binding at once; an unbound limit loses the
		/// write while the others still go through.
		/// </summary>
		public float HiHi { get { return ((AttributeValue)_HiHi?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle; } set { _HiHi?.SetValue(new AttributeValue(value)); } }
		public float Hi { get { return ((AttributeValue)_Hi?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle; } set { _Hi?.SetValue(new AttributeValue(value)); } }
		public float Low { get { return ((AttributeValue)_Low?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle; } set { _Low?.SetValue(new AttributeValue(value)); } }
		public float LowLow { get { return ((AttributeValue)_LowLow?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle; } set { _LowLow?.SetValue(new AttributeValue(value)); } }
		public float kU { get { return ((AttributeValue)_kU?.GetValue() ?? new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle; } set { _kU?.SetValue(new AttributeValue(value)); } }

		#region #0 | AI calibration
		
				/// <summary>
				/// Shifts value by percent of itself: (200, 10, false) gives 200 + 10*200/100 = 220
				/// and (200, 10, true) gives 180. The shift follows the sign of value, so (-200,
				/// 10, false) gives -220; a percent of 0 returns value unchanged.
				/// </summary>
				public float ChangeOnPercent(float value, float percent, bool substract)
				{
					if (substract) return value - percent * value / 100f;
					else return value + percent * value / 100f;
				}
				
				/// <summary>
				/// Scales each shifted nominal by coef. Example with nominal 100, warning 5, alarm
				/// 10 and coef 2: HiHi = 2*110 = 220, Hi = 2*105 = 210, Low = 2*95 = 190, LowLow =
				/// 2*90 = 180. HiHi ≥ Hi ≥ Low ≥ LowLow holds when nominal*coef is positive and 0 ≤
				/// warning ≤ alarm; a negative product reverses the order.
				/// </summary>
				public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
				{
					// The four writes happen one after another, not as a unit; an exception in a
					// setter leaves the earlier limits already written.
					HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
					Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
					Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
					LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
				}
        #endregion

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)(module.Client);

			// Each Guid names one argument and is repeated in the IsStartScript test and in _Stop;
			// the three copies must match for a binding to be both subscribed and released.
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x206a3f55, 0xf462, 0x4a67, 0xb9, 0x89, 0x3a, 0xcb, 0xc5, 0x04, 0xb1, 0xd7));
			_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x5067dbd1, 0xe995, 0x4ec8, 0x8f, 0x8e, 0x1c, 0x23, 0x41, 0x7e, 0x9c, 0xc8));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x2a773935, 0xeb9e, 0x46f6, 0x9c, 0x76, 0x9d, 0x71, 0x91, 0xcf, 0x8b, 0x90));
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0xe098f128, 0x1945, 0x4a95, 0x8c, 0xe2, 0xc2, 0x2c, 0xda, 0x52, 0xaf, 0x12));
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x4a4fd019, 0x33bb, 0x4521, 0xa2, 0x2f, 0x2f, 0x80, 0x56, 0x7c, 0x77, 0x37));
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0xb1747d42, 0xc9d4, 0x45f9, 0xb3, 0xd9, 0xd3, 0x9e, 0x7d, 0xd2, 0x43, 0x26));
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0xbcb7a7ce, 0xa999, 0x42c2, 0x82, 0x63, 0x42, 0xd7, 0x4f, 0xe4, 0x1c, 0xf8));
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x99347c52, 0x5e01, 0x48fa, 0x97, 0x1a, 0x82, 0x24, 0x20, 0xee, 0x9c, 0x20));

			// Subscribes only bound arguments flagged IsStartScript.
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x206a3f55, 0xf462, 0x4a67, 0xb9, 0x89, 0x3a, 0xcb, 0xc5, 0x04, 0xb1, 0xd7)).IsStartScript && _Name != null) _Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x5067dbd1, 0xe995, 0x4ec8, 0x8f, 0x8e, 0x1c, 0x23, 0x41, 0x7e, 0x9c, 0xc8)).IsStartScript && _MeasureUnit != null) _MeasureUnit.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x2a773935, 0xeb9e, 0x46f6, 0x9c, 0x76, 0x9d, 0x71, 0x91, 0xcf, 0x8b, 0x90)).IsStartScript && _Description != null) _Description.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xe098f128, 0x1945, 0x4a95, 0x8c, 0xe2, 0xc2, 0x2c, 0xda, 0x52, 0xaf, 0x12)).IsStartScript && _HiHi != null) _HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x4a4fd019, 0x33bb, 0x4521, 0xa2, 0x2f, 0x2f, 0x80, 0x56, 0x7c, 0x77, 0x37)).IsStartScript && _Hi != null) _Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xb1747d42, 0xc9d4, 0x45f9, 0xb3, 0xd9, 0xd3, 0x9e, 0x7d, 0xd2, 0x43, 0x26)).IsStartScript && _Low != null) _Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xbcb7a7ce, 0xa999, 0x42c2, 0x82, 0x63, 0x42, 0xd7, 0x4f, 0xe4, 0x1c, 0xf8)).IsStartScript && _LowLow != null) _LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x99347c52, 0x5e01, 0x48fa, 0x97, 0x1a, 0x82, 0x24, 0x20, 0xee, 0x9c, 0x20)).IsStartScript && _kU != null) _kU.Advise(this);

			// The start hook runs after subscription, so SetName sees every binding already
			// resolved.
			_StartUserCode();
		}

		/// <summary>
		/// Runs the stop hook first, then the same tests as at load, pairing each Unadvise with its
		/// Advise.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x206a3f55, 0xf462, 0x4a67, 0xb9, 0x89, 0x3a, 0xcb, 0xc5, 0x04, 0xb1, 0xd7)).IsStartScript && _Name != null) _Name.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x5067dbd1, 0xe995, 0x4ec8, 0x8f, 0x8e, 0x1c, 0x23, 0x41, 0x7e, 0x9c, 0xc8)).IsStartScript && _MeasureUnit != null) _MeasureUnit.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x2a773935, 0xeb9e, 0x46f6, 0x9c, 0x76, 0x9d, 0x71, 0x91, 0xcf, 0x8b, 0x90)).IsStartScript && _Description != null) _Description.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xe098f128, 0x1945, 0x4a95, 0x8c, 0xe2, 0xc2, 0x2c, 0xda, 0x52, 0xaf, 0x12)).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x4a4fd019, 0x33bb, 0x4521, 0xa2, 0x2f, 0x2f, 0x80, 0x56, 0x7c, 0x77, 0x37)).IsStartScript && _Hi != null) _Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xb1747d42, 0xc9d4, 0x45f9, 0xb3, 0xd9, 0xd3, 0x9e, 0x7d, 0xd2, 0x43, 0x26)).IsStartScript && _Low != null) _Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0xbcb7a7ce, 0xa999, 0x42c2, 0x82, 0x63, 0x42, 0xd7, 0x4f, 0xe4, 0x1c, 0xf8)).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid(0x99347c52, 0x5e01, 0x48fa, 0x97, 0x1a, 0x82, 0x24, 0x20, 0xee, 0x9c, 0x20)).IsStartScript && _kU != null) _kU.Unadvise(this);
		}

		#region User
		void _StartUserCode()
		{
			try
			{
				// A SetName failure is caught and traced as a warning, so loading still completes.
				SetName(); 
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// The try block is empty; nothing runs at stop beyond the unsubscription in _Stop.
		/// </summary>
		void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Subscribed changes arrive here, but the try block holds no statements, so they trigger
		/// nothing.
		/// </summary>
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
		#endregion
	}
}

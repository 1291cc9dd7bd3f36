/*
 * Binds nine script arguments by GUID to typed properties and computes four percent-based limits
 * from a nominal value. _KrugScriptLoad resolves each BoundValue and subscribes this object to
 * those flagged IsStartScript; _Stop unsubscribes under the same conditions. After binding,
 * _StartUserCode calls SetName inside a try that logs any failure as a warning. SetLimits derives
 * HiHi, Hi, Low and LowLow with ChangeOnPercent and writes them through the property setters, so
 * limits whose arguments are unbound are silently skipped. Change notifications arrive at
 * OnAttributeChanged, whose try block holds no statements.
 */
#pragma warning disable 1634, 1691
#pragma warning disable 105, 162

namespace Kruge74929a018c94810be3808694c331667
{
	using System;
	using System.Diagnostics;
	using System.Linq;
	using System.Xml.Serialization;
	using System.IO.Packaging;

	using System.ServiceModel;
	using System.ServiceModel.Activation;
	using System.Xml.Serialization;

    using Microsoft.Win32;

	using Krug.ObjectModel.Trends.Configuration;

    using Krug.ObjectModel.Lang;
    using Krug.ObjectModel.Reports;
    using Krug.ObjectModel.Conversions;
	using Krug.Tools.Logging;
	using Krug.ObjectModel.ConfigurationTools;
	using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.Tools.Communication;
    using Krug.Tools.Scripting;
	using Krug.Tools.Ximl;
	using Krug.ObjectModel.TypeLibrary;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.ObjectModel.QualityData.TransferObjects;

	using Krug.ObjectModel.Lang;
	using Krug.ObjectModel.Conversions;
	using Krug.Tools.Drawing;
	using Krug.ObjectModel.Trends;
	using Krug.Tools.InformationGathering.Monitoring;
	using Krug.ObjectModel.Reports.DataSources;
	using Krug.ObjectModel.Alarms;
	using Krug.ObjectModel.Lang;
	using Krug.ObjectModel.TagUsages;
	using Krug.ObjectModel.Constraints;
	using Krug.ObjectModel.Constraints.TransferObjects;
	using Krug.ObjectModel.AlarmServiceTypes;
	using Krug.ObjectModel.Plugins.Customization.QualityData;
	using Krug.Tools.InformationGathering;
	using Krug.Tools.Naming;
	using Krug.ObjectModel.Reports;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.X509;
	using Krug.ObjectModel.Lang;
	using Krug.ObjectModel.Projects;
	using Krug.Tools.Time;
	using Krug.ObjectModel.TagUsages;
	using Krug.ObjectModel.QualityData;
	using Krug.ObjectModel.Customization.Subsystems.QualityData;
	using Krug.ObjectModel.TimeBasedRules;
	using Krug.Tools.Connections;
	using Krug.ObjectModel.DataSource;
	using Krug.ObjectModel.Alarms;
	using Krug.ObjectModel.WcfHelpers;
	using Krug.ObjectModel.Security;
	using Krug.ObjectModel.Alarms;
	using Krug.ObjectModel.TimeBasedRules;
	using Krug.Tools.Platforms;
	using Krug.Tools.Versioning;
    


	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
// START USER CODE (Specify your using directives here)
// END USER CODE

		private ScriptDescriptor Client;
		/// <summary>
		/// Assigned in _KrugScriptLoad and read again by _Stop for the argument checks, so _Stop
		/// assumes a prior load.
		/// </summary>
		private ScriptModule Module;


		/// <summary>
		/// Each of these is null when its GUID has no binding; the matching property then reads a
		/// type default and ignores writes.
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

		public string Name
		{
			get 
			{
				if (_Name == null)
				{
					// An unbound Name reads as the AsString of a new String-typed AttributeValue
					// rather than throwing.
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.String)).AsString;
				}
				else
				{
					return _Name.GetValue().AsString;
				}
			}
			set 
			{
				if (_Name != null)
				{
					_Name.SetValue(new AttributeValue(value));
				}
			}
		}
		
		public string MeasureUnit
		{
			get 
			{
				if (_MeasureUnit == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.String)).AsString;
				}
				else
				{
					return _MeasureUnit.GetValue().AsString;
				}
			}
			set 
			{
				if (_MeasureUnit != null)
				{
					_MeasureUnit.SetValue(new AttributeValue(value));
				}
			}
		}
		
		public string Description
		{
			get 
			{
				if (_Description == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.String)).AsString;
				}
				else
				{
					return _Description.GetValue().AsString;
				}
			}
			set 
			{
				if (_Description != null)
				{
					_Description.SetValue(new AttributeValue(value));
				}
			}
		}
		
		/// <summary>
		/// The four limit properties are written by SetLimits; reads go straight to the binding
		/// each time, so no value is cached here.
		/// </summary>
		public float HiHi
		{
			get 
			{
				if (_HiHi == null)
				{
					// When unbound, HiHi reads as the AsSingle of a new Single-typed
					// AttributeValue.
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.Single)).AsSingle;
				}
				else
				{
					return _HiHi.GetValue().AsSingle;
				}
			}
			// A write is dropped without error when HiHi is unbound, which means SetLimits can run
			// even if only some limits are bound.
			set 
			{
				if (_HiHi != null)
				{
					_HiHi.SetValue(new AttributeValue(value));
				}
			}
		}
		
		public float Hi
		{
			get 
			{
				if (_Hi == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.Single)).AsSingle;
				}
				else
				{
					return _Hi.GetValue().AsSingle;
				}
			}
			set 
			{
				if (_Hi != null)
				{
					_Hi.SetValue(new AttributeValue(value));
				}
			}
		}
		
		public float Low
		{
			get 
			{
				if (_Low == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.Single)).AsSingle;
				}
				else
				{
					return _Low.GetValue().AsSingle;
				}
			}
			set 
			{
				if (_Low != null)
				{
					_Low.SetValue(new AttributeValue(value));
				}
			}
		}
		
		public float LowLow
		{
			get 
			{
				if (_LowLow == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.Single)).AsSingle;
				}
				else
				{
					return _LowLow.GetValue().AsSingle;
				}
			}
			set 
			{
				if (_LowLow != null)
				{
					_LowLow.SetValue(new AttributeValue(value));
				}
			}
		}
		
		/// <summary>
		/// Reads and writes a single-precision value through its binding, with the same null guards
		/// as the other float properties.
		/// </summary>
		public float kI
		{
			get 
			{
				if (_kI == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.Single)).AsSingle;
				}
				else
				{
					return _kI.GetValue().AsSingle;
				}
			}
			set 
			{
				if (_kI != null)
				{
					_kI.SetValue(new AttributeValue(value));
				}
			}
		}
		
		/// <summary>
		/// Reads and writes a single-precision value through its binding, with the same null guards
		/// as the other float properties.
		/// </summary>
		public float kU
		{
			get 
			{
				if (_kU == null)
				{
					return (new AttributeValue((AttributeValue.TypeCode)AttributeValue.TypeCode.Single)).AsSingle;
				}
				else
				{
					return _kU.GetValue().AsSingle;
				}
			}
			set 
			{
				if (_kU != null)
				{
					_kU.SetValue(new AttributeValue(value));
				}
			}
		}
  /// <summary>
  /// Shifts value by percent of itself, down when substract is true and up otherwise. For example,
  /// value 100 and percent 10 give 110, or 90 when subtracting. A negative percent reverses the
  /// direction, and a value of 0 always yields 0.
  /// </summary>
  public float ChangeOnPercent(float value, float percent, bool substract)
		{
			if (substract == true)
			{
				// percent * value is computed first and then divided by 100, all in float, so very
				// large inputs can overflow to infinity before the division.
				return value - (percent * value / 100.0f);
			}
			else
			{
				return value + (percent * value / 100.0f);
			}
		}
      /// <summary>
      /// With nominal 220, warning 5, alarm 10 and coef 1 the limits are HiHi 242, Hi 231, Low 209
      /// and LowLow 198; coef 2 doubles each of them. A zero percent puts Hi and Low both at coef
      /// times nominal. A negative nominal or coef reverses the order, making HiHi the smallest
      /// value.
      /// </summary>
      public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// Each assignment goes through the property setter, so it is written to the binding
			// immediately and may fire this object's own OnAttributeChanged if that argument is
			// subscribed.
			HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}
		/// <summary>
		/// All nine bindings are resolved before any subscription is made, and subscriptions
		/// precede _StartUserCode, so SetName runs with every property usable.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_Name = Module.ArgumentEngine.GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit = Module.ArgumentEngine.GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description = Module.ArgumentEngine.GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi = Module.ArgumentEngine.GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi = Module.ArgumentEngine.GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low = Module.ArgumentEngine.GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow = Module.ArgumentEngine.GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI = Module.ArgumentEngine.GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			_kU = Module.ArgumentEngine.GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));

			// Subscribes only when the argument is flagged IsStartScript and bound; each matching
			// check in _Stop must stay identical so every Advise is undone.
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
			{
				_Name.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
			{
				_MeasureUnit.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
			{
				_Description.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
			{
				_HiHi.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
			{
				_Hi.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
			{
				_Low.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
			{
				_LowLow.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
			{
				_kI.Advise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
			{
				_kU.Advise(this);
			}


			_StartUserCode();
		}
		public void _Stop()
		{
			// User stop code runs first, while all subscriptions are still active; the nine
			// Unadvise checks follow in the same order as loading.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)
			{
				_Name.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)
			{
				_MeasureUnit.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)
			{
				_Description.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)
			{
				_HiHi.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)
			{
				_Hi.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)
			{
				_Low.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)
			{
				_LowLow.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)
			{
				_kI.Unadvise(this);
			}
			if (Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)
			{
				_kU.Unadvise(this);
			}
		}
		
		
		
		private void _StartUserCode()
		{
// START USER CODE (Specify your code here.)
				try
		{			
			// An exception from SetName is logged as a warning and not rethrown, so
			// _KrugScriptLoad still returns normally.
			SetName();
		}
		catch(Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	
// END USER CODE
		}
		
		private void _StopUserCode()
		{
// START USER CODE (Specify your code here.)
				try
		{
			  	
		}
		catch(Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	
// END USER CODE
		}
		
		/// <summary>
		/// Receives changes for all subscribed arguments; since its try block holds no statements,
		/// a change of any limit or coefficient starts no recalculation or event here.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
// START USER CODE (Specify your code here.)
			try
		{
		  	
		}
		catch(Exception ex)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	
// END USER CODE
		}
// START USER CODE (Specify your code here.)
// END USER CODE


	}
}

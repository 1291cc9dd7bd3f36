/*
 * Holds nine bound script arguments: a name, a measure unit and a description, four limit values
 * and two coefficients. It computes alarm limits as percentage bands around a nominal value.
 * _KrugScriptLoad binds each argument by GUID, subscribes to those flagged start-script and then
 * runs _StartUserCode, which calls SetName. Change notifications arrive in OnAttributeChanged but
 * trigger nothing. SetLimits writes HiHi, Hi, Low and LowLow through their property setters, so
 * only bound limits receive values. _Stop runs the stop code and then removes the same
 * subscriptions.
 */
using Krug.Tools;
using Krug.Tools.Media;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Tags;
using Krug.ObjectModel.Tags.Sources;
using Krug.ObjectModel.Tags.Attributes;
using Krug.ObjectModel.Tags.Calculation;

namespace Ralrevan
{    
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{			
		private ScriptDescriptor Client;				
		private ScriptModule Module;		
		/// <summary>
		/// Each binding is null when the engine has no bound value for its GUID, and every property
		/// checks for that first.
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
				// An unbound argument reads as a new default string AttributeValue instead of
				// throwing.
				if(_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				else  
					return _Name.GetValue().AsString;
			}
			set 
			{ 
				// Setting an unbound argument is silently ignored.
				if(_Name != null) 
					_Name.SetValue(new AttributeValue(value));
			}
		}		
		public string MeasureUnit
		{
			get 
			{ 
				if(_MeasureUnit == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				else  
					return _MeasureUnit.GetValue().AsString;
			}
			set 
			{ 
				if(_MeasureUnit != null) 
					_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}		
		public string Description
		{
			get 
			{ 
				if(_Description == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				else  
					return _Description.GetValue().AsString;
			}
			set 
			{ 
				if(_Description != null) 
					_Description.SetValue(new AttributeValue(value));
			}
		}		
		public float HiHi
		{
			get 
			{ 
				// Same fallback as the text properties, but with a Single-typed default value.
				if(_HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				else  
					return _HiHi.GetValue().AsSingle;
			}
			set 
			{ 
				// SetLimits writes here. The float is wrapped in a new AttributeValue before it is
				// sent to the binding.
				if(_HiHi != null) 
					_HiHi.SetValue(new AttributeValue(value));
			}
		}		
		public float Hi
		{
			get 
			{ 
				if(_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				else  
					return _Hi.GetValue().AsSingle;
			}
			set 
			{ 
				if(_Hi != null) 
					_Hi.SetValue(new AttributeValue(value));
			}
		}		
		public float Low
		{
			get 
			{ 
				if(_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				else  
					return _Low.GetValue().AsSingle;
			}
			set 
			{ 
				if(_Low != null) 
					_Low.SetValue(new AttributeValue(value));
			}
		}		
		public float LowLow
		{
			get 
			{ 
				if(_LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				else  
					return _LowLow.GetValue().AsSingle;
			}
			set 
			{ 
				if(_LowLow != null) 
					_LowLow.SetValue(new AttributeValue(value));
			}
		}		
		public float kI
		{
			get 
			{ 
				if(_kI == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				else  
					return _kI.GetValue().AsSingle;
			}
			set 
			{ 
				if(_kI != null) 
					_kI.SetValue(new AttributeValue(value));
			}
		}		
		public float kU
		{
			get 
			{ 
				if(_kU == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				else  
					return _kU.GetValue().AsSingle;
			}
			set 
			{ 
				if(_kU != null) 
					_kU.SetValue(new AttributeValue(value));
			}
		}				
		/// <summary>
		/// Moves value by percent of itself: down when substract is true, up otherwise. For value
		/// 200 and percent 10 the offset is 20, giving 180 or 220. Because the offset scales with
		/// value, a negative value moves further below zero on the up branch (-200 with 10 gives
		/// -220), and zero stays zero for any percent.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			if (substract)
				return value - ((percent * value) / 100f);
			else
				return value + ((percent * value) / 100f);
		}
		
		/// <summary>
		/// Builds a band around the nominal: alarm_percent sets the outer pair, warning_percent
		/// sets the inner pair, and coef scales all four after the percent shift. Example with
		/// nominal 220, warning 5, alarm 10 and coef 1: HiHi 242, Hi 231, Low 209, LowLow 198. With
		/// coef 2, each value doubles. HiHi lies above Hi only when alarm_percent exceeds
		/// warning_percent and both nominal and coef are positive.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// Each assignment goes through a property setter, so a limit whose argument is unbound
			// is dropped while the others are still written.
			HiHi =   coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi =     coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low =    coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}										
		public void _KrugScriptLoad(ScriptModule module)
		{					
			this.Module = module;
			this.Client = (ScriptDescriptor)module.Client;						
			// The cast throws if the argument engine lacks bound-value support, which stops
			// loading before any subscription is made.
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));			
			_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));			
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));			
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));			
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));			
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));			
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));			
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));			
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
			
			// Only arguments that are flagged start-script and actually bound get this object as a
			// change listener.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)  _Name.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)  _MeasureUnit.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)  _Description.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)  _HiHi.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)  _Hi.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)  _Low.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)  _LowLow.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)  _kI.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)  _kU.Advise(this);			
			// Runs after all subscriptions exist.
			_StartUserCode();			
		}				
		public void _Stop()
		{			
			// Stop code runs first. Each unadvise then repeats its advise test, so only the
			// subscriptions made at load are removed.
			_StopUserCode();			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null)  _Name.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null)  _MeasureUnit.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null)  _Description.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null)  _HiHi.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null)  _Hi.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null)  _Low.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null)  _LowLow.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null)  _kI.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && _kU != null)  _kU.Unadvise(this);			
		}		
		
		private void _StartUserCode()
		{
			try
			{
				// An exception from SetName is caught and logged as a warning, so loading still
				// completes.
				SetName();
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);	
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);	
			}			
		}		
		/// <summary>
		/// Subscribed arguments still notify here, but the body does nothing, so a changed limit or
		/// coefficient triggers no recalculation.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);	
			}
		}	
	}	
}

/*
 * Exposes nine values bound to script arguments as typed properties and derives four alarm limits
 * from a nominal value. On load it stores the module and its client, fetches each bound value by a
 * fixed GUID, and subscribes this object to change notifications for every argument flagged
 * IsStartScript. It then runs the start user code, which calls SetName. _Stop runs the stop user
 * code first, then removes the same subscriptions under the same tests. Property reads fall back
 * to a freshly made typed AttributeValue when a binding is absent, and writes are dropped in that
 * case.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Executing;
using Krug.Tools.Logging;
using Krug.Tools.Binding;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ParameterTypes;
using Krug.ObjectModel.DataExchange;
using Krug.ObjectModel;

namespace Calmenex
{
	public sealed partial class _KrugScriptLoader:
		MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Client and Module are set once at the top of _KrugScriptLoad; _Stop reads Module again,
		/// so it can only work after a load.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;

		/// <summary>
		/// Each BoundValue below is looked up by its own GUID and may be null. Every accessor and
		/// every Advise or Unadvise call tests for null before touching it.
		/// </summary>
		BoundValue _Name;
		BoundValue _MeasureUnit;
		BoundValue _Description;
		BoundValue _HiHi;
		BoundValue _Hi;
		BoundValue _Low;
		BoundValue _LowLow;
		BoundValue _kI;
		BoundValue _kU;

		 public string Name
		 {
			 get
			 {
				// With no binding the getter returns AsString of a new String-typed
				// AttributeValue, so a read without a binding yields that fresh value instead of
				// throwing.
				if (_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Name.GetValue().AsString;
			 }
			 set
			 {
				// Without a binding the assignment is silently discarded. Nothing is kept locally,
				// so a later read still returns the fallback.
				if (_Name != null)
					_Name.SetValue(new AttributeValue(value));
			 }
		 }
		 public string MeasureUnit
		 {
			 get
			 {
				if (_MeasureUnit == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _MeasureUnit.GetValue().AsString;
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
				if (_Description == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Description.GetValue().AsString;
			 }
			 set
			 {
				if (_Description != null)
					_Description.SetValue(new AttributeValue(value));
			 }
		 }
		 public float HiHi
		 {
			 get
			 {
				// Same fallback as the string properties, using a new Single-typed AttributeValue
				// read through AsSingle.
				if (_HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _HiHi.GetValue().AsSingle;
			 }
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
				if (_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Hi.GetValue().AsSingle;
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
				if (_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Low.GetValue().AsSingle;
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
				if (_LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _LowLow.GetValue().AsSingle;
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
				if (_kI == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _kI.GetValue().AsSingle;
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
				if (_kU == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _kU.GetValue().AsSingle;
			 }
			 set
			 {
				if (_kU != null)
					_kU.SetValue(new AttributeValue(value));
			 }
		 }

        /// <summary>
        /// Shifts value by percent of itself: down when substract is true, up otherwise. The
        /// product comes before the division by 100, all in float. For value 50 and percent 10 the
        /// result is 45 or 55, and percent 0 returns value unchanged. A negative value moves the
        /// other way in sign, so -50 with substract gives -45.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            if (substract)
                return value - percent * value / 100;
            else
                return value + percent * value / 100;
        }

        /// <summary>
        /// Alarm_percent sets the outer pair of limits and warning_percent the inner pair, and coef
        /// scales each result after the percentage shift. Every limit is written through its
        /// property setter, so a limit without a binding is lost. Example: nominal 50, warning 10,
        /// alarm 20 and coef 2 give HiHi 120, Hi 110, Low 90 and LowLow 80.
        /// </summary>
        public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
        {
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
            // The lower pair subtracts. With positive nominal and coef, the order HiHi > Hi > Low
            // > LowLow holds only when alarm_percent exceeds warning_percent, and a negative
            // nominal or coef reverses the whole order.
            Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }

		/// <summary>
		/// Order matters here: bindings are fetched first, then subscribed, and the user start code
		/// runs last, so SetName already sees every fetched binding.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// Both the cast of the client to ScriptDescriptor and the casts of the argument engine
			// to ArgumentEngineWithBoundValues throw InvalidCastException on another runtime type,
			// ending the load before any subscription.
			Client = (ScriptDescriptor)module.Client;
			_Name =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
			_MeasureUnit =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
			_Description =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
			_HiHi =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
			_Hi =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
			_Low =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
			_LowLow =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
			_kI =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
			_kU =((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
			

			// A value is subscribed only when its argument is flagged IsStartScript and its
			// binding exists. Because && evaluates the left side first, GetArgument is called even
			// when the binding is null.
			if(
				Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript
				&& _Name != null)
				_Name.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript
				&& _MeasureUnit != null)
				_MeasureUnit.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript
				&& _Description != null)
				_Description.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript
				&& _HiHi != null)
				_HiHi.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript
				&& _Hi != null)
				_Hi.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript
				&& _Low != null)
				_Low.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript
				&& _LowLow != null)
				_LowLow.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript
				&& _kI != null)
				_kI.Advise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript
				&& _kU != null)
				_kU.Advise(this);

			// Runs after all subscriptions are in place. Its exceptions are caught and logged
			// inside, so they do not make the load fail.
			_StartUserCode();
		}

		public void _Stop()
		{
			// User stop code runs while subscriptions are still active; unsubscribing comes
			// afterwards.
			_StopUserCode();

			// Uses the same IsStartScript and null test as the load, so Unadvise reaches exactly
			// the values that were advised, as long as the flags have not changed in between.
			if(
				Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript
				&& _Name != null)
				_Name.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript
				&& _MeasureUnit != null)
				_MeasureUnit.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript
				&& _Description != null)
				_Description.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript
				&& _HiHi != null)
				_HiHi.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript
				&& _Hi != null)
				_Hi.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript
				&& _Low != null)
				_Low.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript
				&& _LowLow != null)
				_LowLow.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript
				&& _kI != null)
				_kI.Unadvise(this);

			if(
				Module.ArgumentEngine.GetArgument(new Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript
				&& _kU != null)
				_kU.Unadvise(this);

		}

		void _StartUserCode()
		{
			// An exception from SetName is traced as a warning through Log.System and is not
			// rethrown.
			try
			{
				//<UserCode:_StartUserCode guid="0cfa2252-cacd-48df-b9d1-25af553abe40">
				SetName();
				//</UserCode:_StartUserCode guid="0cfa2252-cacd-48df-b9d1-25af553abe40">
			}
			catch(Exception e)
			{
				//<UserCode:_StartError guid="0cfa2252-cacd-48df-b9d1-25af553abe40">
				//</UserCode:_StartError guid="0cfa2252-cacd-48df-b9d1-25af553abe40">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			// The stop region is empty; the try keeps the same warning-logging shape as the start
			// code.
			try
			{
				//<UserCode:_StopUserCode guid="3149f85b-6a98-420f-8280-cfe5367c49c3">
				//</UserCode:_StopUserCode guid="3149f85b-6a98-420f-8280-cfe5367c49c3">
			}
			catch(Exception e)
			{
				//<UserCode:_StopError guid="3149f85b-6a98-420f-8280-cfe5367c49c3">
				//</UserCode:_StopError guid="3149f85b-6a98-420f-8280-cfe5367c49c3">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		//Обработчики событий
		public void OnAttributeChanged(BoundValue sender)
		{
			// Each subscribed value reports here with itself as sender. The user code region is
			// empty, so a change has no further effect.
			try
			{
				
				//Игнорировать обработку события (true - да, false - нет)
				//<EventParam name="ignore_user_code">false</EventParam>
				//<UserCode:OnAttributeChanged guid="76fa12fc-1c6b-4fc9-a75d-89bda94a3fb5">
				//</UserCode:OnAttributeChanged guid="76fa12fc-1c6b-4fc9-a75d-89bda94a3fb5">
				
			}
			catch(Exception e)
			{
				//<UserCode:_Error guid="76fa12fc-1c6b-4fc9-a75d-89bda94a3fb5">
				//</UserCode:_Error guid="76fa12fc-1c6b-4fc9-a75d-89bda94a3fb5">
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

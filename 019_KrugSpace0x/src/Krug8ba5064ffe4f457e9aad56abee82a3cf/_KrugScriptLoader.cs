/*
 * Binds nine host attributes by fixed GUIDs: three strings and six floats. Each one is exposed as
 * a read/write property that goes through its binding. The file also provides percent arithmetic
 * that derives four limits, HiHi, Hi, Low and LowLow, from a nominal value and writes them back
 * through those properties. _KrugScriptLoad resolves every binding and subscribes to those flagged
 * IsStartScript. It then runs the start hook, which calls SetName. _Stop runs the empty stop hook
 * and removes the same subscriptions. Change notifications reach OnAttributeChanged, which takes
 * no action.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;

using Krug.ObjectModel;
using Krug.ObjectModel.Scripts;
using Krug.ObjectModel.Root;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Weather;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Folders;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Enterprise;
using Krug.ObjectModel.Calculations;
using Krug.ObjectModel.Alerts;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.DataLimits;

namespace Krug8ba5064ffe4f457e9aad56abee82a3cf
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Set in _KrugScriptLoad from the module's client. The start hook relies on it being
		/// assigned before it runs.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;
		
		BoundValue _Name;
		/// <summary>
		/// Every property here follows one pattern: an unbound attribute reads as a fresh
		/// AttributeValue of the matching type code, and writes to it are silently ignored.
		/// </summary>
		public string Name
		{
			get
			{
				if (_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _MeasureUnit;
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
		BoundValue _Description;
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
		BoundValue _HiHi;
		/// <summary>
		/// One of the four limits written by SetLimits, each through its own setter.
		/// </summary>
		public float HiHi
		{
			get
			{
				if (_HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else
					return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if (_HiHi != null)
					_HiHi.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _Hi;
		public float Hi
		{
			get
			{
				if (_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else
					return _Hi.GetValue().AsSingle;
			}
			set
			{
				if (_Hi != null)
					_Hi.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _Low;
		public float Low
		{
			get
			{
				if (_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else
					return _Low.GetValue().AsSingle;
			}
			set
			{
				if (_Low != null)
					_Low.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _LowLow;
		public float LowLow
		{
			get
			{
				if (_LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else
					return _LowLow.GetValue().AsSingle;
			}
			set
			{
				if (_LowLow != null)
					_LowLow.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _kI;
		/// <summary>
		/// Same float binding pattern as the limits.
		/// </summary>
		public float kI
		{
			get
			{
				if (_kI == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else
					return _kI.GetValue().AsSingle;
			}
			set
			{
				if (_kI != null)
					_kI.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _kU;
		public float kU
		{
			get
			{
				if (_kU == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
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
		/// Moves value by percent of itself, up or down. For example, value 100 and percent 10 give
		/// 110, or 90 when substract is true.
		/// </summary>
		public float ChangeOnPercent(float value, float percent, bool substract)
		{
			// Percent 0 returns value unchanged. A negative value or percent reverses the
			// direction of the shift.
			if (substract) return value - percent * value / 100f;
			else return value + percent * value / 100f;
		}
		
		/// <summary>
		/// Computes the two alarm limits from alarm_percent and the two warning limits from
		/// warning_percent, then scales all four by coef. For example, nominal 100, warning 5,
		/// alarm 10 and coef 2 give HiHi 220, Hi 210, Low 190 and LowLow 180.
		/// </summary>
		public void SetLimits(float nominal_value, float warning_percent, float alarm_percent, float coef)
		{
			// Each assignment goes through a property setter, so a limit whose binding is missing
			// is skipped without error while the others are still written.
			HiHi =  coef * ChangeOnPercent(nominal_value, alarm_percent, false);
			Hi =    coef * ChangeOnPercent(nominal_value, warning_percent, false);
			Low =   coef * ChangeOnPercent(nominal_value, warning_percent, true);
			LowLow =coef * ChangeOnPercent(nominal_value, alarm_percent, true);
		}
		
		/// <summary>
		/// Stores Module and Client first, because every later lookup and the start hook use them.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// {206A3F55-F462-4A67-B989-3ACBC504B1D7} _Name 
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{206A3F55-F462-4A67-B989-3ACBC504B1D7}"));
			// {5067DBD1-E995-4EC8-8F8E-1C23417E9CC8} _MeasureUnit 
			_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{5067DBD1-E995-4EC8-8F8E-1C23417E9CC8}"));
			// {2A773935-EB9E-46F6-9C76-9D7191CF8B90} _Description  RelatedObjectAttribute
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{2A773935-EB9E-46F6-9C76-9D7191CF8B90}"));
			// {E098F128-1945-4A95-8CE2-C22CDA52AF12} _HiHi 
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{E098F128-1945-4A95-8CE2-C22CDA52AF12}"));
			// {4A4FD019-33BB-4521-A22F-2F80567C7737} _Hi 
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{4A4FD019-33BB-4521-A22F-2F80567C7737}"));
			// {B1747D42-C9D4-45F9-B3D9-D39E7DD24326} _Low 
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{B1747D42-C9D4-45F9-B3D9-D39E7DD24326}"));
			// {BCB7A7CE-A999-42C2-8263-42D74FE41CF8} _LowLow 
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{BCB7A7CE-A999-42C2-8263-42D74FE41CF8}"));
			// {20A11CA3-A769-4EB3-B924-1D2425B586BC} _kI 
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{20A11CA3-A769-4EB3-B924-1D2425B586BC}"));
			// {99347C52-5E01-48FA-971A-822420EE9C20} _kU 
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{99347C52-5E01-48FA-971A-822420EE9C20}"));
			
			// Subscribes only when the argument is flagged IsStartScript and its binding exists.
			// _Stop tests the same pair, so each Advise is paired with an Unadvise.
			if (Module.ArgumentEngine.GetArgument(new Guid("{206A3F55-F462-4A67-B989-3ACBC504B1D7}")).IsStartScript && _Name != null)
				_Name.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{5067DBD1-E995-4EC8-8F8E-1C23417E9CC8}")).IsStartScript && _MeasureUnit != null)
				_MeasureUnit.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{2A773935-EB9E-46F6-9C76-9D7191CF8B90}")).IsStartScript && _Description != null)
				_Description.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{E098F128-1945-4A95-8CE2-C22CDA52AF12}")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{4A4FD019-33BB-4521-A22F-2F80567C7737}")).IsStartScript && _Hi != null)
				_Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{B1747D42-C9D4-45F9-B3D9-D39E7DD24326}")).IsStartScript && _Low != null)
				_Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{BCB7A7CE-A999-42C2-8263-42D74FE41CF8}")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{20A11CA3-A769-4EB3-B924-1D2425B586BC}")).IsStartScript && _kI != null)
				_kI.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{99347C52-5E01-48FA-971A-822420EE9C20}")).IsStartScript && _kU != null)
				_kU.Advise(this);
			
			
			// The start hook runs after all bindings are resolved and subscribed.
			_StartUserCode();
		}
		
		public void _Stop()
		{
			// The stop hook runs before unsubscribing, while the bindings are still live.
			_StopUserCode();
			
			// {206A3F55-F462-4A67-B989-3ACBC504B1D7} _Name 
			if (Module.ArgumentEngine.GetArgument(new Guid("{206A3F55-F462-4A67-B989-3ACBC504B1D7}")).IsStartScript && _Name != null)
				_Name.Unadvise(this);
			// {5067DBD1-E995-4EC8-8F8E-1C23417E9CC8} _MeasureUnit 
			if (Module.ArgumentEngine.GetArgument(new Guid("{5067DBD1-E995-4EC8-8F8E-1C23417E9CC8}")).IsStartScript && _MeasureUnit != null)
				_MeasureUnit.Unadvise(this);
			// {2A773935-EB9E-46F6-9C76-9D7191CF8B90} _Description  RelatedObjectAttribute
			if (Module.ArgumentEngine.GetArgument(new Guid("{2A773935-EB9E-46F6-9C76-9D7191CF8B90}")).IsStartScript && _Description != null)
				_Description.Unadvise(this);
			// {E098F128-1945-4A95-8CE2-C22CDA52AF12} _HiHi 
			if (Module.ArgumentEngine.GetArgument(new Guid("{E098F128-1945-4A95-8CE2-C22CDA52AF12}")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this);
			// {4A4FD019-33BB-4521-A22F-2F80567C7737} _Hi 
			if (Module.ArgumentEngine.GetArgument(new Guid("{4A4FD019-33BB-4521-A22F-2F80567C7737}")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this);
			// {B1747D42-C9D4-45F9-B3D9-D39E7DD24326} _Low 
			if (Module.ArgumentEngine.GetArgument(new Guid("{B1747D42-C9D4-45F9-B3D9-D39E7DD24326}")).IsStartScript && _Low != null)
				_Low.Unadvise(this);
			// {BCB7A7CE-A999-42C2-8263-42D74FE41CF8} _LowLow 
			if (Module.ArgumentEngine.GetArgument(new Guid("{BCB7A7CE-A999-42C2-8263-42D74FE41CF8}")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this);
			// {20A11CA3-A769-4EB3-B924-1D2425B586BC} _kI 
			if (Module.ArgumentEngine.GetArgument(new Guid("{20A11CA3-A769-4EB3-B924-1D2425B586BC}")).IsStartScript && _kI != null)
				_kI.Unadvise(this);
			// {99347C52-5E01-48FA-971A-822420EE9C20} _kU 
			if (Module.ArgumentEngine.GetArgument(new Guid("{99347C52-5E01-48FA-971A-822420EE9C20}")).IsStartScript && _kU != null)
				_kU.Unadvise(this);
		}
		
		/// <summary>Вызывается при старте скрипта</summary>
		private void _StartUserCode()
		{
			try
			{
				// Called once per start. An exception from it is logged as a warning and loading
				// still completes.
				SetName();
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
		/// <summary>Вызывается при остановке скрипта</summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
		/// <summary>Вызывается при изменении любого атрибута</summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			// Notifications from the subscribed bindings arrive here but trigger nothing.
			try
			{
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
	}
}

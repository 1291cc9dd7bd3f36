/*
 * Checks a scaled consumption reading against a limit and sends a simple alarm-service event named
 * after the device when the reading exceeds it. Five bound arguments are resolved by id: three
 * scale or measure the reading, one holds the limit, and one holds the device name. Load
 * subscribes to each bound argument that is flagged IsStartScript. Any one of them changing runs
 * the same comparison in OnAttributeChanged, which reads all five fresh. No browser is used here:
 * the event source is the Device_Name string, and no state is kept between notifications.
 */
namespace Kruga2abf8a68d6b45d1915d824729c6571d
{
	using System.Reflection;
	using Krug.Tools.Collections;
	using Krug.ObjectModel;
	using Krug.ObjectModel.Dom;
	using Krug.ObjectModel.Memory;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.Telemetry;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.PropertyPages;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.ObjectModel.Persistent;
	using System;
	using System.Diagnostics;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.Tools.Serialization;
	using Krug.Tools.Binding;
	using Krug.ObjectModel.Scripting;
	using Krug.ObjectModel.Arm;
	using Krug.Tools.Scripting.VariableSets;
	using Krug.Tools.ComponentModel;
	using Krug.Tools.HmiScripting;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.Services;

	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		private BoundValue _Device_ku;
		private BoundValue _Device_ki;
		private BoundValue _Limit_consuption_Value;
		private BoundValue _Limit_consuption_Limit_value;
		private BoundValue _Device_Name;
		/// <summary>
		/// Float values are read on each access from their bindings; an unbound argument yields the
		/// value of a new Single-typed AttributeValue, which then enters the product or the
		/// comparison in OnAttributeChanged.
		/// </summary>
		public float Device_ku
		{
			get { return _Device_ku != null ? (_Device_ku.GetValue().AsSingle) : ((new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle); }
		}
		public float Device_ki
		{
			get { return _Device_ki != null ? (_Device_ki.GetValue().AsSingle) : ((new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle); }
		}
		public float Limit_consuption_Value
		{
			get { return _Limit_consuption_Value != null ? (_Limit_consuption_Value.GetValue().AsSingle) : ((new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle); }
		}
		public float Limit_consuption_Limit_value
		{
			get { return _Limit_consuption_Limit_value != null ? (_Limit_consuption_Limit_value.GetValue().AsSingle) : ((new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle); }
		}
		/// <summary>
		/// Supplies the source name for the alarm event; its setter writes back to the argument and
		/// does nothing when it is unbound.
		/// </summary>
		public System.String Device_Name
		{
			get { return _Device_Name != null ? (_Device_Name.GetValue().AsString) : ((new AttributeValue(AttributeValue.TypeCode.String)).AsString); }
			set { if (_Device_Name != null) { _Device_Name.SetValue(new AttributeValue(value)); } }
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// Each field is looked up by its argument id; a field stays null when no bound value
			// exists for that id.
			_Device_ku = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("57dfab1f01ac4dff8e59776a0eb17370"));
			_Device_ki = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("494aee37583c43e286c7b9e8b9052b44"));
			_Limit_consuption_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c9440b1365c541a3bbe814de8ac807fa"));
			_Limit_consuption_Limit_value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("32d841d34050404587665f721d08671b"));
			_Device_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d82ebad7b0074f419b16a965d08e7863"));
			// Subscriptions are made one by one, and only for arguments flagged IsStartScript and
			// bound, so the set of values that trigger the check depends on that flag.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("57dfab1f01ac4dff8e59776a0eb17370")).IsStartScript && _Device_ku != null) _Device_ku.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("494aee37583c43e286c7b9e8b9052b44")).IsStartScript && _Device_ki != null) _Device_ki.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c9440b1365c541a3bbe814de8ac807fa")).IsStartScript && _Limit_consuption_Value != null) _Limit_consuption_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("32d841d34050404587665f721d08671b")).IsStartScript && _Limit_consuption_Limit_value != null) _Limit_consuption_Limit_value.Advise(this);
			// Device_Name is also subscribed when flagged, so renaming the device reruns the check
			// and can send another event while the reading is still over the limit.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("d82ebad7b0074f419b16a965d08e7863")).IsStartScript && _Device_Name != null) _Device_Name.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Each Unadvise repeats the matching load-time test, so unsubscribing covers the same
			// set of values.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("57dfab1f01ac4dff8e59776a0eb17370")).IsStartScript && _Device_ku != null) _Device_ku.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("494aee37583c43e286c7b9e8b9052b44")).IsStartScript && _Device_ki != null) _Device_ki.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c9440b1365c541a3bbe814de8ac807fa")).IsStartScript && _Limit_consuption_Value != null) _Limit_consuption_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("32d841d34050404587665f721d08671b")).IsStartScript && _Limit_consuption_Limit_value != null) _Limit_consuption_Limit_value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("d82ebad7b0074f419b16a965d08e7863")).IsStartScript && _Device_Name != null) _Device_Name.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// The comparison is strict: with Value 100, ki 2 and ku 3 the product 600 is sent
				// against a limit of 500, but not against a limit of 600. An event is sent on each
				// notification while over the limit, not only on the crossing.
				if ((Limit_consuption_Value * Device_ki * Device_ku) > Limit_consuption_Limit_value)
					AlarmServiceHelper.SendSimpleEvent(Client, Device_Name, 6, 750, String.Format("Превышен лимит потребления {0} Вт", Limit_consuption_Limit_value));

			}
			catch (Exception ex)
			{
				// Failures while reading any binding or sending the event end up here as warnings.
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
	}
}

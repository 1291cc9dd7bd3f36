/*
 * Checks consumption against a limit whenever any of five bound arguments changes. Loading binds
 * three numeric factors, the limit and a device name, subscribes to each one marked IsStartScript,
 * and runs an empty user start hook. No object-model browser is created, so events use the
 * Device_Name argument as their source. OnAttributeChanged multiplies Limit_consuption_Value,
 * Device_ki and Device_ku and sends an event when the product exceeds
 * Limit_consuption_Limit_value. _Stop unsubscribes with the same per-argument tests.
 */
using System;
using Krug.ObjectModel.Trees;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using System.Runtime.Remoting.Lifetime;
using Krug.ObjectModel.ObjectStateManaging;
using Krug.Tools.Logging;
using System.Diagnostics;
using Krug.Tools.Binding;
using Krug.Tools.Binding.AttributeInfos;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Assembling;
using Krug.ObjectModel.AttributeArchiving;
using Krug.ObjectModel.DevProcessesInterfaces;
using Krug.ObjectModel.EventPublishing;
using Krug.ObjectModel.LiveSettingInterfaces;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Sample;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.State;
using Krug.ObjectModel.Trending;
namespace Kruge580bf76b5fa4df6a1e24de6ca236a37
{	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{	ScriptDescriptor Client;
		ScriptModule  Module;
		private Krug.Tools.Binding.BoundValue _Device_ku;
		/// <summary>
		/// Each float getter falls back to the Single value of a new AttributeValue when its
		/// argument is unbound, so the product below can still be computed.
		/// </summary>
		public float Device_ku {
			get {
				if (_Device_ku == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Device_ku.GetValue().AsSingle;
			}
		}
		private Krug.Tools.Binding.BoundValue _Device_ki;
		public float Device_ki {
			get {
				if (_Device_ki == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Device_ki.GetValue().AsSingle;
			}
		}
		private Krug.Tools.Binding.BoundValue _Limit_consuption_Value;
		public float Limit_consuption_Value {
			get {
				if (_Limit_consuption_Value == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Limit_consuption_Value.GetValue().AsSingle;
			}
		}
		private Krug.Tools.Binding.BoundValue _Limit_consuption_Limit_value;
		public float Limit_consuption_Limit_value {
			get {
				if (_Limit_consuption_Limit_value == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Limit_consuption_Limit_value.GetValue().AsSingle;
			}
		}
		private Krug.Tools.Binding.BoundValue _Device_Name;
		/// <summary>
		/// The name becomes the event source, so an unbound name sends the String value of a fresh
		/// AttributeValue. The setter writes only when the name is bound.
		/// </summary>
		public string Device_Name {
			get {
				if (_Device_Name == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				else
					return _Device_Name.GetValue().AsString;
			}
			set {
				if (_Device_Name != null) _Device_Name.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// Each Guid identifies one argument and is repeated for its IsStartScript check here
			// and again in _Stop. Changing one argument's Guid means changing it in all three
			// places.
			_Device_ku = module.ArgumentEngine.GetBoundValue(new Guid("57dfab1f-01ac-4dff-8e59-776a0eb17370"));
			_Device_ki = module.ArgumentEngine.GetBoundValue(new Guid("494aee37-583c-43e2-86c7-b9e8b9052b44"));
			_Limit_consuption_Value = module.ArgumentEngine.GetBoundValue(new Guid("c9440b13-65c5-41a3-bbe8-14de8ac807fa"));
			_Limit_consuption_Limit_value = module.ArgumentEngine.GetBoundValue(new Guid("32d841d3-4050-4045-8766-5f721d08671b"));
			_Device_Name = module.ArgumentEngine.GetBoundValue(new Guid("d82ebad7-b007-4f41-9b16-a965d08e7863"));
			// Arguments not marked IsStartScript are still read on every check; they just do not
			// trigger one.
			if(Module.ArgumentEngine.GetArgument(new Guid("57dfab1f-01ac-4dff-8e59-776a0eb17370")).IsStartScript)
			if(_Device_ku != null) _Device_ku.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("494aee37-583c-43e2-86c7-b9e8b9052b44")).IsStartScript)
			if(_Device_ki != null) _Device_ki.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("c9440b13-65c5-41a3-bbe8-14de8ac807fa")).IsStartScript)
			if(_Limit_consuption_Value != null) _Limit_consuption_Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("32d841d3-4050-4045-8766-5f721d08671b")).IsStartScript)
			if(_Limit_consuption_Limit_value != null) _Limit_consuption_Limit_value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d82ebad7-b007-4f41-9b16-a965d08e7863")).IsStartScript)
			if(_Device_Name != null) _Device_Name.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("57dfab1f-01ac-4dff-8e59-776a0eb17370")).IsStartScript)
			if(_Device_ku != null) _Device_ku.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("494aee37-583c-43e2-86c7-b9e8b9052b44")).IsStartScript)
			if(_Device_ki != null) _Device_ki.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("c9440b13-65c5-41a3-bbe8-14de8ac807fa")).IsStartScript)
			if(_Limit_consuption_Value != null) _Limit_consuption_Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("32d841d3-4050-4045-8766-5f721d08671b")).IsStartScript)
			if(_Limit_consuption_Limit_value != null) _Limit_consuption_Limit_value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d82ebad7-b007-4f41-9b16-a965d08e7863")).IsStartScript)
			if(_Device_Name != null) _Device_Name.Unadvise(this);
		}
		void _StartUserCode()
		{
			try
			{
				//Здесь можно выполнить инициализацию
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning,0,e);
			}
		}
		void _StopUserCode()
		{
			try
			{
				// Здесь можно выполнить завершающие действия
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning,0,e);
			}
		}
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// The comparison is strict. With Limit_consuption_Value 10, Device_ki 5 and
				// Device_ku 2, the product is 100, which exceeds a limit of 80 and sends an event,
				// while a limit of 100 sends none. Nothing latches, so every notification while
				// the product stays above the limit sends another event.
				if ((Limit_consuption_Value*Device_ki*Device_ku) > Limit_consuption_Limit_value)
					AlarmServiceHelper.SendSimpleEvent(Client, Device_Name, 6, 750, $"Превышен лимит потребления {Limit_consuption_Limit_value} Вт");
			}
			catch (Exception e)
			{
				// Errors are logged as warnings and not rethrown, so a failed check leaves the
				// subscriptions in place.
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

/*
 * Publishes fixed display names and measurement units for three-phase voltage, current, P and Q
 * values by writing them into arguments that the hosting script system binds to this object. When
 * the host calls _KrugScriptLoad, it resolves every argument by its Guid into a BoundValue field.
 * It then subscribes this object to change notifications for those arguments flagged
 * IsStartScript, and runs the start hook. Each notification enters OnAttributeChanged, which
 * overwrites all twenty-four name and unit arguments with constant strings. _Stop runs the stop
 * hook and then drops the same subscriptions.
 */
using System;
using System.Data;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Data;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.Trend;
using Krug.ObjectModel.Alarms;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ReportModel;
using Krug.ObjectModel.Security;
using Core = Krug.ObjectModel;
using Krug.ObjectModel.Alarms.Acknowledgement;
using Krug.ObjectModel.MessageLog;
using Krug.ObjectModel.Display.Native;

namespace Krug758fc25200784affb708cea3311d4f91 {
	/// <summary>
	/// Script object the host drives through _KrugScriptLoad, _Stop and OnAttributeChanged;
	/// deriving from MarshalByRefObject lets the host reach it by reference across an
	/// application-domain boundary instead of receiving a copy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		/// <summary>
		/// Taken from module.Client during load and cast to ScriptDescriptor; nothing else in this
		/// class reads it.
		/// </summary>
		ScriptDescriptor Client;
		/// <summary>
		/// Module set at load and read again by _Stop, so _Stop depends on _KrugScriptLoad having
		/// run first, or Module is still null when it is dereferenced.
		/// </summary>
		ScriptModule Module;

		// Аргументы
		Krug.Tools.Binding.BoundValue _VoltagePhase1_UserName;
		/// <summary>
		/// Fields come in UserName/MeasureUnit pairs per quantity and phase; any of them stays null
		/// if GetBoundValue returned null for its Guid, and every accessor below checks for that.
		/// </summary>
		Krug.Tools.Binding.BoundValue _VoltagePhase1_MeasureUnit;
		Krug.Tools.Binding.BoundValue _VoltagePhase2_UserName;
		Krug.Tools.Binding.BoundValue _VoltagePhase2_MeasureUnit;
		Krug.Tools.Binding.BoundValue _VoltagePhase3_UserName;
		Krug.Tools.Binding.BoundValue _VoltagePhase3_MeasureUnit;
		Krug.Tools.Binding.BoundValue _CurrentPhase1_UserName;
		Krug.Tools.Binding.BoundValue _CurrentPhase1_MeasureUnit;
		Krug.Tools.Binding.BoundValue _CurrentPhase2_UserName;
		Krug.Tools.Binding.BoundValue _CurrentPhase2_MeasureUnit;
		Krug.Tools.Binding.BoundValue _CurrentPhase3_UserName;
		Krug.Tools.Binding.BoundValue _CurrentPhase3_MeasureUnit;
		Krug.Tools.Binding.BoundValue _P_Phase1_UserName;
		Krug.Tools.Binding.BoundValue _P_Phase1_MeasureUnit;
		Krug.Tools.Binding.BoundValue _P_Phase2_UserName;
		Krug.Tools.Binding.BoundValue _P_Phase2_MeasureUnit;
		Krug.Tools.Binding.BoundValue _P_Phase3_UserName;
		Krug.Tools.Binding.BoundValue _P_Phase3_MeasureUnit;
		Krug.Tools.Binding.BoundValue _Q_Phase1_UserName;
		Krug.Tools.Binding.BoundValue _Q_Phase1_MeasureUnit;
		Krug.Tools.Binding.BoundValue _Q_Phase2_UserName;
		Krug.Tools.Binding.BoundValue _Q_Phase2_MeasureUnit;
		Krug.Tools.Binding.BoundValue _Q_Phase3_UserName;
		Krug.Tools.Binding.BoundValue _Q_Phase3_MeasureUnit;
		/// <summary>
		/// The only numeric argument. No property setter exists for it, so this class only reads it
		/// or subscribes to it and never writes it.
		/// </summary>
		Krug.Tools.Binding.BoundValue _Serial_Value;

		/// <summary>
		/// Every string property follows one pattern: read through the bound value when it exists,
		/// otherwise fall back to a default, and silently ignore writes when the binding is
		/// missing.
		/// </summary>
		public String VoltagePhase1_UserName {
			get {
				// With no binding, the result is the AsString of a freshly built String-typed
				// AttributeValue, so an unbound argument reads as that type's default rather than
				// throwing.
				return (_VoltagePhase1_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _VoltagePhase1_UserName.GetValue().AsString);
			}
			set {
				// Wraps the string in a new AttributeValue before SetValue; when the argument is
				// unbound, the assignment is dropped and no error is raised.
				if( _VoltagePhase1_UserName != null ) _VoltagePhase1_UserName.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Same null-guarded read and write as above; only the backing field differs, so adding a
		/// new argument means copying this shape and adding matching lines in load, stop and
		/// OnAttributeChanged.
		/// </summary>
		public String VoltagePhase1_MeasureUnit {
			get {
				return (_VoltagePhase1_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _VoltagePhase1_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _VoltagePhase1_MeasureUnit != null ) _VoltagePhase1_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		public String VoltagePhase2_UserName {
			get {
				return (_VoltagePhase2_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _VoltagePhase2_UserName.GetValue().AsString);
			}
			set {
				if( _VoltagePhase2_UserName != null ) _VoltagePhase2_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String VoltagePhase2_MeasureUnit {
			get {
				return (_VoltagePhase2_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _VoltagePhase2_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _VoltagePhase2_MeasureUnit != null ) _VoltagePhase2_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		public String VoltagePhase3_UserName {
			get {
				return (_VoltagePhase3_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _VoltagePhase3_UserName.GetValue().AsString);
			}
			set {
				if( _VoltagePhase3_UserName != null ) _VoltagePhase3_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String VoltagePhase3_MeasureUnit {
			get {
				return (_VoltagePhase3_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _VoltagePhase3_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _VoltagePhase3_MeasureUnit != null ) _VoltagePhase3_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Current properties mirror the voltage ones; OnAttributeChanged writes labels I1 to I3
		/// through these setters.
		/// </summary>
		public String CurrentPhase1_UserName {
			get {
				return (_CurrentPhase1_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _CurrentPhase1_UserName.GetValue().AsString);
			}
			set {
				if( _CurrentPhase1_UserName != null ) _CurrentPhase1_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String CurrentPhase1_MeasureUnit {
			get {
				return (_CurrentPhase1_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _CurrentPhase1_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _CurrentPhase1_MeasureUnit != null ) _CurrentPhase1_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		public String CurrentPhase2_UserName {
			get {
				return (_CurrentPhase2_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _CurrentPhase2_UserName.GetValue().AsString);
			}
			set {
				if( _CurrentPhase2_UserName != null ) _CurrentPhase2_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String CurrentPhase2_MeasureUnit {
			get {
				return (_CurrentPhase2_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _CurrentPhase2_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _CurrentPhase2_MeasureUnit != null ) _CurrentPhase2_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		public String CurrentPhase3_UserName {
			get {
				return (_CurrentPhase3_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _CurrentPhase3_UserName.GetValue().AsString);
			}
			set {
				if( _CurrentPhase3_UserName != null ) _CurrentPhase3_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String CurrentPhase3_MeasureUnit {
			get {
				return (_CurrentPhase3_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _CurrentPhase3_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _CurrentPhase3_MeasureUnit != null ) _CurrentPhase3_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// P properties; OnAttributeChanged gives them the labels P1 to P3 with a unit string that
		/// differs from the Q group's.
		/// </summary>
		public String P_Phase1_UserName {
			get {
				return (_P_Phase1_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _P_Phase1_UserName.GetValue().AsString);
			}
			set {
				if( _P_Phase1_UserName != null ) _P_Phase1_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String P_Phase1_MeasureUnit {
			get {
				return (_P_Phase1_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _P_Phase1_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _P_Phase1_MeasureUnit != null ) _P_Phase1_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		public String P_Phase2_UserName {
			get {
				return (_P_Phase2_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _P_Phase2_UserName.GetValue().AsString);
			}
			set {
				if( _P_Phase2_UserName != null ) _P_Phase2_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String P_Phase2_MeasureUnit {
			get {
				return (_P_Phase2_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _P_Phase2_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _P_Phase2_MeasureUnit != null ) _P_Phase2_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		public String P_Phase3_UserName {
			get {
				return (_P_Phase3_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _P_Phase3_UserName.GetValue().AsString);
			}
			set {
				if( _P_Phase3_UserName != null ) _P_Phase3_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String P_Phase3_MeasureUnit {
			get {
				return (_P_Phase3_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _P_Phase3_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _P_Phase3_MeasureUnit != null ) _P_Phase3_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Q properties, written as Q1 to Q3 with their own unit string, completing the twelve name
		/// and unit pairs.
		/// </summary>
		public String Q_Phase1_UserName {
			get {
				return (_Q_Phase1_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Q_Phase1_UserName.GetValue().AsString);
			}
			set {
				if( _Q_Phase1_UserName != null ) _Q_Phase1_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String Q_Phase1_MeasureUnit {
			get {
				return (_Q_Phase1_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Q_Phase1_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _Q_Phase1_MeasureUnit != null ) _Q_Phase1_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		public String Q_Phase2_UserName {
			get {
				return (_Q_Phase2_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Q_Phase2_UserName.GetValue().AsString);
			}
			set {
				if( _Q_Phase2_UserName != null ) _Q_Phase2_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String Q_Phase2_MeasureUnit {
			get {
				return (_Q_Phase2_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Q_Phase2_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _Q_Phase2_MeasureUnit != null ) _Q_Phase2_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		public String Q_Phase3_UserName {
			get {
				return (_Q_Phase3_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Q_Phase3_UserName.GetValue().AsString);
			}
			set {
				if( _Q_Phase3_UserName != null ) _Q_Phase3_UserName.SetValue(new AttributeValue(value));
			}
		}
		public String Q_Phase3_MeasureUnit {
			get {
				return (_Q_Phase3_MeasureUnit == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Q_Phase3_MeasureUnit.GetValue().AsString);
			}
			set {
				if( _Q_Phase3_MeasureUnit != null ) _Q_Phase3_MeasureUnit.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Read-only, typed Double rather than String, and never referenced elsewhere in this
		/// class.
		/// </summary>
		public Double Serial_Value {
			get {
				// Unbound fallback is the AsDouble of a new Double-typed AttributeValue, i.e. that
				// type's default value.
				return (_Serial_Value == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _Serial_Value.GetValue().AsDouble);
			}
		}
		/// <summary>
		/// Entry point the host calls once per start: binds all arguments, subscribes to those
		/// marked as start scripts, then runs the start hook. The order matters because advising
		/// needs the bound fields already resolved.
		/// </summary>
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			// Stored before any lookup because every GetBoundValue and GetArgument call below goes
			// through Module.ArgumentEngine.
			Module = module;
			// The direct cast throws InvalidCastException if module.Client is not a
			// ScriptDescriptor, aborting load before any binding is made.
			Client = (ScriptDescriptor)module.Client;
		
			// Получение значений аргументов из системы
       		_VoltagePhase1_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e28a2829-61af-4426-a7c6-598c563b2cf8"));
       		// Each lookup casts ArgumentEngine to ArgumentEngineWithBoundValues; if the engine is
       		// another type the cast throws and later fields stay null. The same Guid is reused
       		// below for the matching GetArgument and Advise call.
       		_VoltagePhase1_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1c09146f-4825-41c9-ac00-ba014a695f53"));
       		_VoltagePhase2_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("32f586c1-410e-4632-bcaa-40d9466423f1"));
       		_VoltagePhase2_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1926d5ae-6847-470b-b8dd-cfb51b89c180"));
       		_VoltagePhase3_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fb6d4a23-e3ed-4cc0-a531-fa34f266bdfd"));
       		_VoltagePhase3_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fe213b59-b477-4b1c-885c-1bba8a6a50d2"));
       		_CurrentPhase1_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("be449180-3479-4c87-bd5c-6287f9b3dfac"));
       		_CurrentPhase1_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ad4a7d3e-a09b-44d7-a61c-2657425d99e3"));
       		_CurrentPhase2_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4b192ce4-67da-4a65-b517-0f0550921385"));
       		_CurrentPhase2_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("26ef02f9-ea91-4d93-925d-f32104537109"));
       		_CurrentPhase3_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8be6d40c-1772-4aaf-9a3b-2a8712e8517f"));
       		_CurrentPhase3_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("53d66e15-7afd-4f55-8aac-8402ccdde10c"));
       		_P_Phase1_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ec213715-a21a-444d-9cde-80607f519cb5"));
       		_P_Phase1_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("22b66a44-fdd5-43a3-a42a-b4e435638a96"));
       		_P_Phase2_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e239396a-0b3b-4c41-89a2-15826e249f15"));
       		_P_Phase2_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6bb61668-a427-45c8-8843-248bff6f7cf3"));
       		_P_Phase3_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1fda3207-d99e-41f3-8853-d2a6b0172de3"));
       		_P_Phase3_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("46e79f90-0ddc-40d2-bcda-e7bb7a0d5108"));
       		_Q_Phase1_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("80ddd89c-01e9-409e-a205-c249fb9643cc"));
       		_Q_Phase1_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4bf419cf-2d0d-492a-8cba-5fdf6062926f"));
       		_Q_Phase2_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ea543ca0-60e6-493a-ad39-1c868896ece8"));
       		_Q_Phase2_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ebf1271-939b-48f2-8b67-c9a89c6a17e2"));
       		_Q_Phase3_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("f74ad947-8e7a-4c19-b128-dddd56c54c60"));
       		_Q_Phase3_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6de38182-0ce4-4a50-a2a4-1ce491f56620"));
       		// Resolves the numeric argument last; it is subscribed like the others below if
       		// flagged.
       		_Serial_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a3122e79-5b29-43ab-8b4c-8d14f9325521"));

			// Подписка на изменения аргументов-скриптов (вызвать можно только после запуска модуля). Если проект - стартовый, то еще запустить выполнение
			if( Module.ArgumentEngine.GetArgument(new Guid("e28a2829-61af-4426-a7c6-598c563b2cf8")).IsStartScript && _VoltagePhase1_UserName != null ) _VoltagePhase1_UserName.Advise(this);
			// Subscribes only when the argument's IsStartScript flag is set and the binding
			// exists, so the flag decides which arguments can trigger OnAttributeChanged. Example:
			// a label argument with IsStartScript false is still written by the handler but never
			// calls back into it.
			if( Module.ArgumentEngine.GetArgument(new Guid("1c09146f-4825-41c9-ac00-ba014a695f53")).IsStartScript && _VoltagePhase1_MeasureUnit != null ) _VoltagePhase1_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("32f586c1-410e-4632-bcaa-40d9466423f1")).IsStartScript && _VoltagePhase2_UserName != null ) _VoltagePhase2_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("1926d5ae-6847-470b-b8dd-cfb51b89c180")).IsStartScript && _VoltagePhase2_MeasureUnit != null ) _VoltagePhase2_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("fb6d4a23-e3ed-4cc0-a531-fa34f266bdfd")).IsStartScript && _VoltagePhase3_UserName != null ) _VoltagePhase3_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("fe213b59-b477-4b1c-885c-1bba8a6a50d2")).IsStartScript && _VoltagePhase3_MeasureUnit != null ) _VoltagePhase3_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("be449180-3479-4c87-bd5c-6287f9b3dfac")).IsStartScript && _CurrentPhase1_UserName != null ) _CurrentPhase1_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("ad4a7d3e-a09b-44d7-a61c-2657425d99e3")).IsStartScript && _CurrentPhase1_MeasureUnit != null ) _CurrentPhase1_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("4b192ce4-67da-4a65-b517-0f0550921385")).IsStartScript && _CurrentPhase2_UserName != null ) _CurrentPhase2_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("26ef02f9-ea91-4d93-925d-f32104537109")).IsStartScript && _CurrentPhase2_MeasureUnit != null ) _CurrentPhase2_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("8be6d40c-1772-4aaf-9a3b-2a8712e8517f")).IsStartScript && _CurrentPhase3_UserName != null ) _CurrentPhase3_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("53d66e15-7afd-4f55-8aac-8402ccdde10c")).IsStartScript && _CurrentPhase3_MeasureUnit != null ) _CurrentPhase3_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("ec213715-a21a-444d-9cde-80607f519cb5")).IsStartScript && _P_Phase1_UserName != null ) _P_Phase1_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("22b66a44-fdd5-43a3-a42a-b4e435638a96")).IsStartScript && _P_Phase1_MeasureUnit != null ) _P_Phase1_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("e239396a-0b3b-4c41-89a2-15826e249f15")).IsStartScript && _P_Phase2_UserName != null ) _P_Phase2_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("6bb61668-a427-45c8-8843-248bff6f7cf3")).IsStartScript && _P_Phase2_MeasureUnit != null ) _P_Phase2_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("1fda3207-d99e-41f3-8853-d2a6b0172de3")).IsStartScript && _P_Phase3_UserName != null ) _P_Phase3_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("46e79f90-0ddc-40d2-bcda-e7bb7a0d5108")).IsStartScript && _P_Phase3_MeasureUnit != null ) _P_Phase3_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("80ddd89c-01e9-409e-a205-c249fb9643cc")).IsStartScript && _Q_Phase1_UserName != null ) _Q_Phase1_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("4bf419cf-2d0d-492a-8cba-5fdf6062926f")).IsStartScript && _Q_Phase1_MeasureUnit != null ) _Q_Phase1_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("ea543ca0-60e6-493a-ad39-1c868896ece8")).IsStartScript && _Q_Phase2_UserName != null ) _Q_Phase2_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("1ebf1271-939b-48f2-8b67-c9a89c6a17e2")).IsStartScript && _Q_Phase2_MeasureUnit != null ) _Q_Phase2_MeasureUnit.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("f74ad947-8e7a-4c19-b128-dddd56c54c60")).IsStartScript && _Q_Phase3_UserName != null ) _Q_Phase3_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("6de38182-0ce4-4a50-a2a4-1ce491f56620")).IsStartScript && _Q_Phase3_MeasureUnit != null ) _Q_Phase3_MeasureUnit.Advise(this);
			// If the numeric argument is flagged, any change to it reaches OnAttributeChanged,
			// which rewrites all the labels while its own value is never read there.
			if( Module.ArgumentEngine.GetArgument(new Guid("a3122e79-5b29-43ab-8b4c-8d14f9325521")).IsStartScript && _Serial_Value != null ) _Serial_Value.Advise(this);

			// Runs after every Advise call, so changes raised while the start hook executes can
			// already invoke OnAttributeChanged.
			_StartUserCode();
		}

		/// <summary>
		/// Host-called shutdown; it must pair with a prior load, since it dereferences Module and
		/// reuses the load-time bindings.
		/// </summary>
		public void _Stop() {
			// Stop hook runs first while subscriptions are still active, so a notification can
			// still arrive during it.
			_StopUserCode();

			// Conditions repeat load's exactly, so each Unadvise matches an earlier Advise. This
			// relies on IsStartScript returning the same value now as at load; if it changed in
			// between, a subscription is either left in place or removed without having been made.
			if( Module.ArgumentEngine.GetArgument(new Guid("e28a2829-61af-4426-a7c6-598c563b2cf8")).IsStartScript && _VoltagePhase1_UserName != null ) _VoltagePhase1_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("1c09146f-4825-41c9-ac00-ba014a695f53")).IsStartScript && _VoltagePhase1_MeasureUnit != null ) _VoltagePhase1_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("32f586c1-410e-4632-bcaa-40d9466423f1")).IsStartScript && _VoltagePhase2_UserName != null ) _VoltagePhase2_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("1926d5ae-6847-470b-b8dd-cfb51b89c180")).IsStartScript && _VoltagePhase2_MeasureUnit != null ) _VoltagePhase2_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("fb6d4a23-e3ed-4cc0-a531-fa34f266bdfd")).IsStartScript && _VoltagePhase3_UserName != null ) _VoltagePhase3_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("fe213b59-b477-4b1c-885c-1bba8a6a50d2")).IsStartScript && _VoltagePhase3_MeasureUnit != null ) _VoltagePhase3_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("be449180-3479-4c87-bd5c-6287f9b3dfac")).IsStartScript && _CurrentPhase1_UserName != null ) _CurrentPhase1_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("ad4a7d3e-a09b-44d7-a61c-2657425d99e3")).IsStartScript && _CurrentPhase1_MeasureUnit != null ) _CurrentPhase1_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("4b192ce4-67da-4a65-b517-0f0550921385")).IsStartScript && _CurrentPhase2_UserName != null ) _CurrentPhase2_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("26ef02f9-ea91-4d93-925d-f32104537109")).IsStartScript && _CurrentPhase2_MeasureUnit != null ) _CurrentPhase2_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("8be6d40c-1772-4aaf-9a3b-2a8712e8517f")).IsStartScript && _CurrentPhase3_UserName != null ) _CurrentPhase3_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("53d66e15-7afd-4f55-8aac-8402ccdde10c")).IsStartScript && _CurrentPhase3_MeasureUnit != null ) _CurrentPhase3_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("ec213715-a21a-444d-9cde-80607f519cb5")).IsStartScript && _P_Phase1_UserName != null ) _P_Phase1_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("22b66a44-fdd5-43a3-a42a-b4e435638a96")).IsStartScript && _P_Phase1_MeasureUnit != null ) _P_Phase1_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("e239396a-0b3b-4c41-89a2-15826e249f15")).IsStartScript && _P_Phase2_UserName != null ) _P_Phase2_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("6bb61668-a427-45c8-8843-248bff6f7cf3")).IsStartScript && _P_Phase2_MeasureUnit != null ) _P_Phase2_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("1fda3207-d99e-41f3-8853-d2a6b0172de3")).IsStartScript && _P_Phase3_UserName != null ) _P_Phase3_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("46e79f90-0ddc-40d2-bcda-e7bb7a0d5108")).IsStartScript && _P_Phase3_MeasureUnit != null ) _P_Phase3_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("80ddd89c-01e9-409e-a205-c249fb9643cc")).IsStartScript && _Q_Phase1_UserName != null ) _Q_Phase1_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("4bf419cf-2d0d-492a-8cba-5fdf6062926f")).IsStartScript && _Q_Phase1_MeasureUnit != null ) _Q_Phase1_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("ea543ca0-60e6-493a-ad39-1c868896ece8")).IsStartScript && _Q_Phase2_UserName != null ) _Q_Phase2_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("1ebf1271-939b-48f2-8b67-c9a89c6a17e2")).IsStartScript && _Q_Phase2_MeasureUnit != null ) _Q_Phase2_MeasureUnit.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("f74ad947-8e7a-4c19-b128-dddd56c54c60")).IsStartScript && _Q_Phase3_UserName != null ) _Q_Phase3_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("6de38182-0ce4-4a50-a2a4-1ce491f56620")).IsStartScript && _Q_Phase3_MeasureUnit != null ) _Q_Phase3_MeasureUnit.Unadvise(this);
			// Last unsubscribe; after this no argument listed here calls OnAttributeChanged on
			// this object.
			if( Module.ArgumentEngine.GetArgument(new Guid("a3122e79-5b29-43ab-8b4c-8d14f9325521")).IsStartScript && _Serial_Value != null ) _Serial_Value.Unadvise(this);
		}

		// Здесь необходимо инициализировать данные и вывести отмеченные значения в аргументы
		void _StartUserCode() {
			// The empty try keeps the hook's shape: anything added here that throws is logged
			// instead of breaking load, so subscriptions already made stay in place.
			try {
				// Здесь можно размещать код
			} catch (Exception e) {
				// Logs the exception as a Warning with event id 0 and swallows it; the caller of
				// _KrugScriptLoad never sees the failure.
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		// Здесь необходимо все очистить
		void _StopUserCode() {
			// Same protection for the stop hook: an exception here is logged, and the Unadvise
			// calls in _Stop still run afterward.
			try {
				// Здесь можно размещать код
			} catch (Exception e) {
				// Warning-level trace with id 0, matching the start hook, then execution returns
				// to _Stop normally.
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// Callback from IValueChangedCallback for every advised argument. It ignores sender, so a
		/// change to any one subscribed value rewrites all twenty-four strings with the same
		/// constants every time.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender) {
			// One try covers every assignment: if a setter throws partway, earlier writes stay
			// applied and later ones are skipped until the next notification.
			try {
				// Values are constants, so repeated notifications write identical text; each write
				// goes through the property's null guard, leaving unbound arguments untouched.
				VoltagePhase1_UserName = "U1";
				VoltagePhase1_MeasureUnit = "В";
				VoltagePhase2_UserName = "U2";
				VoltagePhase2_MeasureUnit = "В";
				VoltagePhase3_UserName = "U3";
				VoltagePhase3_MeasureUnit = "В";
				CurrentPhase1_UserName = "I1";
				CurrentPhase1_MeasureUnit = "А";
				CurrentPhase2_UserName = "I2";
				CurrentPhase2_MeasureUnit = "А";
				CurrentPhase3_UserName = "I3";
				CurrentPhase3_MeasureUnit = "А";
				P_Phase1_UserName = "P1";
				P_Phase1_MeasureUnit = "кВт";
				P_Phase2_UserName = "P2";
				P_Phase2_MeasureUnit = "кВт";
				P_Phase3_UserName = "P3";
				P_Phase3_MeasureUnit = "кВт";
				Q_Phase1_UserName = "Q1";
				Q_Phase1_MeasureUnit = "кВАр";
				Q_Phase2_UserName = "Q2";
				Q_Phase2_MeasureUnit = "кВАр";
				Q_Phase3_UserName = "Q3";
				// The last string write; Serial_Value is absent from this list because it has no
				// setter and the handler only sets labels and units.
				Q_Phase3_MeasureUnit = "кВАр";
			} catch (Exception e) {
				// Failures are logged as warnings and suppressed, so the host's notification call
				// returns normally even when a write fails.
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

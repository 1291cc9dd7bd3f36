using System;
using System.Diagnostics;
using Ralvatix.Tools;
using Ralvatix.Tools.Logging;
using Ralvatix.Tools.IO;
using Ralvatix.Tools.Binding;
using Ralvatix.Tools.UnitsConversion;
using Ralvatix.Tools.Drawing;
using Ralvatix.Tools.G2.Frames;
using Ralvatix.Tools.Drivers.Custom.DCL;
using Ralvatix.Tools.Drivers.Custom;
using Ralvatix.Tools.Mimics;
using Ralvatix.Tools.Mimics.UI;
using Ralvatix.Tools.Scripting;
using Ralvatix.ObjectModel;
using Ralvatix.ObjectModel.Host;
using Ralvatix.ObjectModel.Licensing;
using Ralvatix.ObjectModel.CommandParameters;
using Ralvatix.ObjectModel.Options;
using Ralvatix.ObjectModel.ReportGeneration;
using Ralvatix.ObjectModel.Native.Licensing;
using Ralvatix.ObjectModel.ScriptManaging;
using Ralvatix.ObjectModel.Paths;
using Ralvatix.ObjectModel.StandartAttributes;
using Ralvatix.ObjectModel.Shortcuts;
using Ralvatix.ObjectModel.Mimics;
using Ralvatix.ObjectModel.Mimics.Templates;
using Ralvatix.ObjectModel.Licensing.EnergyAnalysis;
using Ralvatix.ObjectModel.Licensing.Redundancy;
using Ralvatix.ObjectModel.Licensing.Statistics;
using Ralvatix.ObjectModel.Licensing.AdministratorsWorkplace;
using Ralvatix.ObjectModel.Trees;
using Ralvatix.ObjectModel.Parameters;
using Ralvatix.ObjectModel.Profiles;
using Ralvatix.ObjectModel.FileSystem;
using Ralvatix.ObjectModel.GroupBase;
using Ralvatix.ObjectModel.Specialized;
using Ralvatix.ObjectModel.Crossings;
using Ralvatix.ObjectModel.Journals;
using Ralvatix.ObjectModel.Trends;
using Ralvatix.ObjectModel.Users;
using Ralvatix.Tools.PerformProxy;
using Ralvatix.Tools.Scripting.Arguments;
using Ralvatix.ObjectModel.Authentication;
using Ralvatix.ObjectModel.Crypto;
using Ralvatix.ObjectModel.Scheduler;
using Ralvatix.ObjectModel.Options.Ini;
using Ralvatix.ObjectModel.AlarmServiceInterfaces;

namespace Evritra {
	/// <summary>
	/// Script that keeps AbsValue equal to kI * kU * Value on each advised change.
	/// </summary>
	public sealed class _RalvatixScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Ralvatix.Tools.Scripting.ScriptModule Module;
		private Ralvatix.Tools.Binding.BoundValue _Value;
		/// <summary>
		/// An unbound argument reads as an empty Single AttributeValue and feeds that into the
		/// product.
		/// </summary>
		public float Value { get { return _Value != null ? _Value.GetValue().AsSingle : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		private Ralvatix.Tools.Binding.BoundValue _AbsValue;
		/// <summary>
		/// Output of the computation, settable only when bound.
		/// </summary>
		public float AbsValue { 
			get { return _AbsValue != null ? _AbsValue.GetValue().AsSingle : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.Single).AsSingle; }
			set { if(_AbsValue != null) _AbsValue.SetValue(new Ralvatix.Tools.AttributeValue(value)); }
		}

		private Ralvatix.Tools.Binding.BoundValue _kI;
		public float kI { get { return _kI != null ? _kI.GetValue().AsSingle : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		private Ralvatix.Tools.Binding.BoundValue _kU;
		public float kU { get { return _kU != null ? _kU.GetValue().AsSingle : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		public void _RalvatixScriptLoad(Ralvatix.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			var invoker = (Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			// All four arguments are resolved before any is advised, so the callback never sees an
			// unset field.
			_Value = invoker.GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue = invoker.GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kI = invoker.GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			_kU = invoker.GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
			if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Advise(this);
			// If AbsValue is itself advised, writing it in the callback raises another change and
			// a further recompute with the same result.
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
				_kI.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
				_kU.Advise(this);
			// No user start code; recomputation happens only on change callbacks, so AbsValue is
			// stale until the first change.
			_StartUserCode();
		}

		/// <summary>
		/// Unadvise uses the same conditions as load so each subscription is released once.
		/// </summary>
		public void _Stop() {
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
				_kI.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
				_kU.Unadvise(this);
		}

		//=== Start User Code
		private void _StartUserCode() {
			try {
			} catch ( Exception e ) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		private void _StopUserCode() {
			try {
			} catch ( Exception e ) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		//=== Attribute value changed
		public void OnAttributeChanged(BoundValue sender) {
			// Single-precision product, e.g. kI 2, kU 0.5, Value 10 gives AbsValue 10; overflow
			// yields infinity rather than an exception.
			try {
				AbsValue=
				kI*kU*Value;

			} catch (Exception e) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

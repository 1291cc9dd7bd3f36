/*
 * Keeps a derived value up to date as the product of three bound inputs. _KrugScriptLoad resolves
 * four bound values by argument GUID and subscribes this object to each one that is flagged
 * start-script and bound. Every notification then lands in OnAttributeChanged, which recomputes
 * AbsValue from the current Value, kI and kU and writes it back. _Stop removes the same
 * subscriptions. The user-code hooks are empty, so no other state is created or released.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.IO;
using Krug.Tools.Binding;
using Krug.Tools.UnitsConversion;
using Krug.Tools.Drawing;
using Krug.Tools.G2.Frames;
using Krug.Tools.Drivers.Custom.DCL;
using Krug.Tools.Drivers.Custom;
using Krug.Tools.Mimics;
using Krug.Tools.Mimics.UI;
using Krug.Tools.Scripting;
using Krug.ObjectModel;
using Krug.ObjectModel.Host;
using Krug.ObjectModel.Licensing;
using Krug.ObjectModel.CommandParameters;
using Krug.ObjectModel.Options;
using Krug.ObjectModel.ReportGeneration;
using Krug.ObjectModel.Native.Licensing;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Paths;
using Krug.ObjectModel.StandartAttributes;
using Krug.ObjectModel.Shortcuts;
using Krug.ObjectModel.Mimics;
using Krug.ObjectModel.Mimics.Templates;
using Krug.ObjectModel.Licensing.EnergyAnalysis;
using Krug.ObjectModel.Licensing.Redundancy;
using Krug.ObjectModel.Licensing.Statistics;
using Krug.ObjectModel.Licensing.AdministratorsWorkplace;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Parameters;
using Krug.ObjectModel.Profiles;
using Krug.ObjectModel.FileSystem;
using Krug.ObjectModel.GroupBase;
using Krug.ObjectModel.Specialized;
using Krug.ObjectModel.Crossings;
using Krug.ObjectModel.Journals;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.Users;
using Krug.Tools.PerformProxy;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Authentication;
using Krug.ObjectModel.Crypto;
using Krug.ObjectModel.Scheduler;
using Krug.ObjectModel.Options.Ini;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Evritra {
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _Value;
		/// <summary>
		/// An unbound argument yields the Single of a new default AttributeValue, so the product
		/// below uses that value instead of failing.
		/// </summary>
		public float Value { get { return _Value != null ? _Value.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		private Krug.Tools.Binding.BoundValue _AbsValue;
		public float AbsValue { 
			get { return _AbsValue != null ? _AbsValue.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; }
			// The setter is the only write path and does nothing if AbsValue is unbound; in that
			// case the result is computed and then discarded.
			set { if(_AbsValue != null) _AbsValue.SetValue(new Krug.Tools.AttributeValue(value)); }
		}

		private Krug.Tools.Binding.BoundValue _kI;
		public float kI { get { return _kI != null ? _kI.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		private Krug.Tools.Binding.BoundValue _kU;
		public float kU { get { return _kU != null ? _kU.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// Throws InvalidCastException if the argument engine is another type, before any bound
			// value is read.
			var invoker = (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			_Value = invoker.GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue = invoker.GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kI = invoker.GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			_kU = invoker.GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
			// Each input subscribes only if its argument is a start-script one and is bound;
			// inputs that fail either test change without triggering a recomputation.
			if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
				_kI.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
				_kU.Advise(this);
			_StartUserCode();
		}

		public void _Stop() {
			_StopUserCode();
			// _StopUserCode has already run; these tests match the load, so only subscriptions
			// made there are undone.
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
			try {
				// The sender is ignored and all three inputs are reread; for example, kI 2, kU 10
				// and Value 1.5 give AbsValue 30. The multiplication is done in float, so very
				// large factors reach infinity rather than throw.
				AbsValue=
				kI*kU*Value;

			} catch (Exception e) {
				// A failure reading or writing any bound value is logged as a warning instead of
				// reaching the caller of the notification.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

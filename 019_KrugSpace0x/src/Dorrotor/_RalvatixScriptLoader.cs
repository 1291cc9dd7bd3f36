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

namespace Dorrotor {
	/// <summary>
	/// Script that logs an operator event each time an advised bound value changes; the event text
	/// names the value read from Value_UserName.
	/// </summary>
	public sealed class _RalvatixScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Ralvatix.Tools.Scripting.ScriptModule Module;
		private Ralvatix.Tools.Binding.BoundValue _LowLow;
		/// <summary>
		/// When the argument is not bound, this returns the value of an empty Single AttributeValue
		/// instead of throwing.
		/// </summary>
		public float LowLow { get { return _LowLow != null ? _LowLow.GetValue().AsSingle : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		private Ralvatix.Tools.Binding.BoundValue _Value_UserName;
		public string Value_UserName { get { return _Value_UserName != null ? _Value_UserName.GetValue().AsString : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.String).AsString; }
			set { if(_Value_UserName != null) _Value_UserName.SetValue(new Ralvatix.Tools.AttributeValue(value)); }
		}

		private Ralvatix.ObjectModel.ObjectModelBrowser browser = null;
		private void MySendEvent() {
			try {
				// If browser creation failed at start, browser is null and this throws; the catch
				// below traces the error and no event is sent.
				var node = browser.Node;
				// An event is sent only when the node's parent is not a folder; under a folder the
				// change is dropped with no log.
				if(!node.Parent.IsFolder) {
					string path = node.FullName;
					// 3 and 500 are passed to SendSimpleEvent unchanged; this text marks a change
					// of the lower pre-alarm limit.
					Ralvatix.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						path,
						3,
						500,
						string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
				}
			} catch(Exception e) {
				// Client.FullName is read here, so a null Client would throw out of this catch
				// block; OnAttributeChanged catches that as well.
				Trace.WriteLine(DateTime.Now+" - "+Client.FullName+"::"+e.Message);
			}
		}

		public void _RalvatixScriptLoad(Ralvatix.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			var invoker = (Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			_LowLow = invoker.GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			_Value_UserName = invoker.GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
			// A value is advised only when its argument is flagged IsStartScript and is bound, so
			// a change to the user name alone can also raise an event.
			if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			// User code runs after advising, so a change raised before the browser exists finds
			// browser null and sends nothing.
			_StartUserCode();
		}

		/// <summary>
		/// User code stops first, then the same IsStartScript and null checks undo exactly the
		/// Advise calls made at load.
		/// </summary>
		public void _Stop() {
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}

		//=== Start User Code
		private void _StartUserCode() {
			try {
				// Failure is only logged; browser stays null and every later event attempt fails
				// inside MySendEvent.
				browser = ObjectModelBrowser.CreateOnClient(Client);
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

		/// <summary>
		/// Called for any advised value; sender is ignored, so every change sends the same event
		/// text.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender) {
			try {
				MySendEvent();
			} catch (Exception e) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

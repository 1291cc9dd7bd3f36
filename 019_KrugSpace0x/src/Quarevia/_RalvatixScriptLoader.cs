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

namespace Quarevia {
	/// <summary>
	/// Script that logs an operator event when the lower warning limit or the user name changes.
	/// </summary>
	public sealed class _RalvatixScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Ralvatix.Tools.Scripting.ScriptModule Module;
		private Ralvatix.Tools.Binding.BoundValue _Low;
		public float Low { 
			// An unbound argument reads as an empty Single AttributeValue; writing to one is
			// silently ignored.
			get { return _Low != null ? _Low.GetValue().AsSingle : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.Single).AsSingle; }
			set { if(_Low != null) _Low.SetValue(new Ralvatix.Tools.AttributeValue(value)); }
		}

		private Ralvatix.Tools.Binding.BoundValue _Value_UserName;
		public string Value_UserName { get { return _Value_UserName != null ? _Value_UserName.GetValue().AsString : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.String).AsString; }}

		private Ralvatix.ObjectModel.ObjectModelBrowser browser = null;
		private void MySendEvent() {
			try {
				// A null browser, left by a failed CreateOnClient, throws here and is caught
				// below.
				var node = browser.Node;
				// Nodes whose parent is a folder get no event.
				if(!node.Parent.IsFolder) {
					string path = node.FullName;
					// Same 3 and 500 arguments as the other limit scripts; only the message
					// differs, naming the lower warning limit.
					Ralvatix.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						path,
						3,
						500,
						string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
				}
			} catch(Exception e) {
				// Exceptions are traced with the time and script name and not rethrown, so the
				// change callback never fails.
				Trace.WriteLine(DateTime.Now+" - "+Client.FullName+"::"+e.Message);
			}
		}

		public void _RalvatixScriptLoad(Ralvatix.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			var invoker = (Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			_Low = invoker.GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			_Value_UserName = invoker.GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
			// Advise only arguments marked IsStartScript; _Stop repeats these exact conditions to
			// unadvise.
			if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			// Subscriptions exist before the browser is created, so an early change may be lost.
			_StartUserCode();
		}

		/// <summary>
		/// Unadvise checks must stay identical to the load checks so each Advise is paired with one
		/// Unadvise.
		/// </summary>
		public void _Stop() {
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}

		//=== Start User Code
		private void _StartUserCode() {
			try {
				// On failure browser stays null and later changes produce only trace output.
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
		/// sender is not inspected; a change to any advised argument sends the event.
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

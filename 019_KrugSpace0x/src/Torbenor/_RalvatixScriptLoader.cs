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

namespace Torbenor {
	/// <summary>
	/// Script that logs an operator event when the upper pre-alarm limit or the user name changes.
	/// </summary>
	public sealed class _RalvatixScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Ralvatix.Tools.Scripting.ScriptModule Module;
		private Ralvatix.Tools.Binding.BoundValue _HiHi;
		public float HiHi { 
			// An unbound argument reads as an empty Single AttributeValue; the setter then does
			// nothing.
			get { return _HiHi != null ? _HiHi.GetValue().AsSingle : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.Single).AsSingle; }
			set { if(_HiHi != null) _HiHi.SetValue(new Ralvatix.Tools.AttributeValue(value)); }
		}

		private Ralvatix.Tools.Binding.BoundValue _Value_UserName;
		/// <summary>
		/// The value read at the moment of the event fills the message, not the value at the time
		/// of change.
		/// </summary>
		public string Value_UserName { get { return _Value_UserName != null ? _Value_UserName.GetValue().AsString : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.String).AsString; }}

		private Ralvatix.ObjectModel.ObjectModelBrowser browser = null;
		private void MySendEvent() {
			try {
				// A null browser throws here; the catch keeps the callback from failing.
				var node = browser.Node;
				// No event is sent when the parent node is a folder.
				if(!node.Parent.IsFolder) {
					string path = node.FullName;
					// Message names the upper pre-alarm limit; other arguments match the sibling
					// scripts.
					Ralvatix.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						path,
						3,
						500,
						string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
				}
			} catch(Exception e) {
				// Failures go to Trace with time and script name, then are dropped.
				Trace.WriteLine(DateTime.Now+" - "+Client.FullName+"::"+e.Message);
			}
		}

		public void _RalvatixScriptLoad(Ralvatix.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			var invoker = (Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			_HiHi = invoker.GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
			_Value_UserName = invoker.GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
			// Only IsStartScript, bound arguments are advised; _Stop must use the same test.
			if(Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			// The browser is created after advising, so changes raised before then send no event.
			_StartUserCode();
		}

		public void _Stop() {
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}

		//=== Start User Code
		private void _StartUserCode() {
			try {
				// If this throws, browser remains null and each later event attempt fails and is
				// traced.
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
		/// Ignores sender; any advised change triggers the same event.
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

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

namespace Drarotra {
	/// <summary>
	/// Script that logs an operator event when the upper warning limit or the user name changes.
	/// </summary>
	public sealed class _RalvatixScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Ralvatix.Tools.Scripting.ScriptModule Module;
		private Ralvatix.Tools.Binding.BoundValue _Hi;
		/// <summary>
		/// Read-only; an unbound argument yields an empty Single AttributeValue.
		/// </summary>
		public float Hi { get { return _Hi != null ? _Hi.GetValue().AsSingle : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		private Ralvatix.Tools.Binding.BoundValue _Value_UserName;
		/// <summary>
		/// Unbound reads give an empty String AttributeValue, and the event text then holds only
		/// the fixed part.
		/// </summary>
		public string Value_UserName { get { return _Value_UserName != null ? _Value_UserName.GetValue().AsString : new Ralvatix.Tools.AttributeValue(Ralvatix.Tools.AttributeValue.TypeCode.String).AsString; }
			set { if(_Value_UserName != null) _Value_UserName.SetValue(new Ralvatix.Tools.AttributeValue(value)); }
		}

		private Ralvatix.ObjectModel.ObjectModelBrowser browser = null;
		private void MySendEvent() {
			try {
				// browser is null when creation failed at start; the exception is caught below.
				var node = browser.Node;
				// Events are sent only for nodes whose parent is not a folder.
				if(!node.Parent.IsFolder) {
					string path = node.FullName;
					// Message names the upper warning limit; 3 and 500 match the other limit
					// scripts.
					Ralvatix.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						path,
						3,
						500,
						string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
				}
			} catch(Exception e) {
				// Logged through Trace rather than Log.System, and swallowed.
				Trace.WriteLine(DateTime.Now+" - "+Client.FullName+"::"+e.Message);
			}
		}

		public void _RalvatixScriptLoad(Ralvatix.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Ralvatix.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			var invoker = (Ralvatix.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			_Hi = invoker.GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
			_Value_UserName = invoker.GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
			// Advise only when flagged IsStartScript and bound; _Stop mirrors this.
			if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			// Runs after advising, so the browser may not yet exist for the first callback.
			_StartUserCode();
		}

		public void _Stop() {
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}

		//=== Start User Code
		private void _StartUserCode() {
			try {
				// A failure here leaves browser null for the script's lifetime.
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
		/// Every advised change, whichever value, sends one event.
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

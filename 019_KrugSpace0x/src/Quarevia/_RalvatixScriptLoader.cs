/*
 * Turns each change notification from its subscribed bound values into a simple alarm-service
 * event that names the operator. Loading stores the module and client, resolves the Low limit and
 * the user name by argument GUID, subscribes this object where the argument is start-script and
 * bound, and creates the ObjectModelBrowser that MySendEvent later reads. Stopping calls the empty
 * user hook first and then unsubscribes under the same conditions.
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

namespace Quarevia {
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _Low;
		public float Low { 
			// Falls back to the Single of a new default AttributeValue when Low is unbound.
			get { return _Low != null ? _Low.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; }
			// Silently ignored if Low is unbound.
			set { if(_Low != null) _Low.SetValue(new Krug.Tools.AttributeValue(value)); }
		}

		private Krug.Tools.Binding.BoundValue _Value_UserName;
		/// <summary>
		/// Read-only here; it is used only to prefix the event text.
		/// </summary>
		public string Value_UserName { get { return _Value_UserName != null ? _Value_UserName.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }}

		private Krug.ObjectModel.ObjectModelBrowser browser = null;
		private void MySendEvent() {
			try {
				// Throws while browser is null, for instance after CreateOnClient failed; the
				// catch writes the message to the trace, and the event is lost.
				var node = browser.Node;
				// Skips sending when the node's parent is a folder.
				if(!node.Parent.IsFolder) {
					string path = node.FullName;
					// The text is the user name and a fixed Russian phrase saying the lower
					// warning limit was changed; 3 and 500 are passed as they stand.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						path,
						3,
						500,
						string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
				}
			} catch(Exception e) {
				Trace.WriteLine(DateTime.Now+" - "+Client.FullName+"::"+e.Message);
			}
		}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// This cast and the one before it throw InvalidCastException for unexpected host
			// types, stopping the load before any subscription.
			var invoker = (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			_Low = invoker.GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			_Value_UserName = invoker.GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
			// Since OnAttributeChanged ignores its sender, a subscribed user-name change also
			// sends the event.
			if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			// Comes after subscribing, so a notification delivered before it finishes meets a null
			// browser.
			_StartUserCode();
		}

		public void _Stop() {
			_StopUserCode();
			// Rechecks the load conditions so that Unadvise pairs with each earlier Advise.
			if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}

		//=== Start User Code
		private void _StartUserCode() {
			try {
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

		public void OnAttributeChanged(BoundValue sender) {
			try {
				MySendEvent();
			} catch (Exception e) {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
}

/*
 * Sends an alarm-service event with the operator's name whenever a subscribed bound value changes.
 * _KrugScriptLoad keeps the module and client, resolves the HiHi limit and the user name by
 * argument GUID, and subscribes this object to each that is bound and marked start-script. It then
 * builds the ObjectModelBrowser that MySendEvent depends on. OnAttributeChanged passes every
 * notification on to MySendEvent. _Stop reverses the subscriptions under the same tests.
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

namespace Torbenor {
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _HiHi;
		public float HiHi { 
			// An unbound HiHi reads as the Single of a new default AttributeValue rather than
			// throwing.
			get { return _HiHi != null ? _HiHi.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; }
			// Does nothing when HiHi is unbound.
			set { if(_HiHi != null) _HiHi.SetValue(new Krug.Tools.AttributeValue(value)); }
		}

		private Krug.Tools.Binding.BoundValue _Value_UserName;
		/// <summary>
		/// Has no setter here; its value only begins the event text.
		/// </summary>
		public string Value_UserName { get { return _Value_UserName != null ? _Value_UserName.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }}

		private Krug.ObjectModel.ObjectModelBrowser browser = null;
		private void MySendEvent() {
			try {
				// With browser null, as after a failed CreateOnClient, this throws; the catch
				// writes the error to the trace, and nothing is sent.
				var node = browser.Node;
				// The event goes out only if the node's parent is not a folder.
				if(!node.Parent.IsFolder) {
					string path = node.FullName;
					// The message is the user name plus a fixed Russian phrase saying the upper
					// pre-alarm limit was changed; 3 and 500 are passed unchanged.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						path,
						3,
						500,
						string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
				}
			} catch(Exception e) {
				Trace.WriteLine(DateTime.Now+" - "+Client.FullName+"::"+e.Message);
			}
		}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// Throws InvalidCastException if the engine has another type, so nothing is resolved
			// or subscribed.
			var invoker = (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			_HiHi = invoker.GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
			_Value_UserName = invoker.GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
			// OnAttributeChanged does not look at its sender, so a subscribed user-name change
			// sends the same event as a HiHi change.
			if(Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			// Runs after the Advise calls, so a notification that comes first sees browser still
			// null.
			_StartUserCode();
		}

		public void _Stop() {
			_StopUserCode();
			// Uses the load-time tests, so only the subscriptions that were actually made get
			// removed.
			if(Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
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

/*
 * Sends a simple alarm-service event naming the operator whenever a subscribed bound value
 * changes. _KrugScriptLoad stores the module and its client, resolves the limit and user-name
 * bound values by argument GUID, subscribes this object to each that is bound and marked
 * start-script, and then builds an ObjectModelBrowser for the client. OnAttributeChanged forwards
 * every notification to MySendEvent, which reads browser. _Stop runs the empty user stop hook and
 * then removes the subscriptions.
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

namespace _KrugSpace0x.Drarotra {
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _Hi;
		/// <summary>
		/// An unbound argument gives the Single of a new default AttributeValue instead of an
		/// exception.
		/// </summary>
		public float Hi { get { return _Hi != null ? _Hi.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		private Krug.Tools.Binding.BoundValue _Value_UserName;
		public string Value_UserName { get { return _Value_UserName != null ? _Value_UserName.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
			// Has no effect when the user-name argument is unbound.
			set { if(_Value_UserName != null) _Value_UserName.SetValue(new Krug.Tools.AttributeValue(value)); }
		}

		private Krug.ObjectModel.ObjectModelBrowser browser = null;
		private void MySendEvent() {
			try {
				// A null browser, left by a failed CreateOnClient, makes this line throw; the
				// catch logs to the trace and no event goes out.
				var node = browser.Node;
				// Nodes whose parent is a folder produce no event.
				if(!node.Parent.IsFolder) {
					string path = node.FullName;
					// The message joins the user name with a fixed Russian phrase saying the upper
					// warning limit was changed; the numbers 3 and 500 are passed unchanged.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						path,
						3,
						500,
						string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
				}
			} catch(Exception e) {
				Trace.WriteLine(DateTime.Now+" - "+Client.FullName+"::"+e.Message);
			}
		}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// Throws InvalidCastException if the engine is another type, so neither value gets
			// resolved or subscribed.
			var invoker = (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			_Hi = invoker.GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
			_Value_UserName = invoker.GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
			// The sender is not checked later, so changes to the user name, when subscribed, send
			// the same event as changes to Hi.
			if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			// Runs after the Advise calls, so an early notification sees browser still null.
			_StartUserCode();
		}

		public void _Stop() {
			_StopUserCode();
			// Mirrors the load conditions so that Unadvise is called only where Advise was.
			if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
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

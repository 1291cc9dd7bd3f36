/*
 * Reports a change of a bound limit as a simple alarm-service event that carries the operator's
 * name. The host calls _KrugScriptLoad, which resolves two bound values by argument GUID,
 * subscribes this object to those flagged start-script, and then creates an ObjectModelBrowser.
 * Each change notification reaches OnAttributeChanged, which calls MySendEvent. _Stop undoes the
 * subscriptions under the same conditions. The browser field is the state shared between start-up
 * and every send.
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

namespace Dorrotor {
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _LowLow;
		/// <summary>
		/// When the argument is unbound, the getter returns the Single of a freshly made
		/// AttributeValue rather than throwing.
		/// </summary>
		public float LowLow { get { return _LowLow != null ? _LowLow.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; }}

		private Krug.Tools.Binding.BoundValue _Value_UserName;
		/// <summary>
		/// Writes are dropped silently when the user-name argument is unbound.
		/// </summary>
		public string Value_UserName { get { return _Value_UserName != null ? _Value_UserName.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
			set { if(_Value_UserName != null) _Value_UserName.SetValue(new Krug.Tools.AttributeValue(value)); }
		}

		private Krug.ObjectModel.ObjectModelBrowser browser = null;
		private void MySendEvent() {
			try {
				// If browser is null because CreateOnClient failed, this throws, and the catch
				// below only writes the message to the trace.
				var node = browser.Node;
				// An event is sent only when the node's parent is not a folder.
				if(!node.Parent.IsFolder) {
					string path = node.FullName;
					// The text is the user name followed by a fixed Russian phrase saying the
					// lower pre-alarm limit was changed; 3 and 500 are passed as they stand.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
						Client,
						path,
						3,
						500,
						string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
				}
			} catch(Exception e) {
				Trace.WriteLine(DateTime.Now+" - "+Client.FullName+"::"+e.Message);
			}
		}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			// This cast and the one above throw InvalidCastException for other host types, which
			// ends the load before any subscription.
			var invoker = (Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine);
			_LowLow = invoker.GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			_Value_UserName = invoker.GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
			// OnAttributeChanged ignores its sender, so with both values subscribed, a change to
			// the user name also sends an event.
			if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			// Called after subscribing, so a notification that arrives first still finds browser
			// null.
			_StartUserCode();
		}

		public void _Stop() {
			_StopUserCode();
			// Uses the same tests as at load, so only subscriptions that were made are removed.
			if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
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

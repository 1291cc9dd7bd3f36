/*
 * Sends an alarm-service event naming the owning device whenever the bound Device_Position
 * argument notifies a change. _KrugScriptLoad binds that one argument by GUID and advises this
 * object if it is flagged IsStartScript. _StartUserCode then creates an ObjectModelBrowser for the
 * client, and _Stop runs the empty stop hook before unadvising.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.DatabaseManaging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.KnowledgeBasing;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Logging;
using System.Timers;

namespace Krugf448de2e95004ef8b612bf491cdc4258
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		/// <summary>
		/// When unbound, the getter returns the AsString of a new String AttributeValue instead of
		/// throwing.
		/// </summary>
		BoundValue _Device_Position; public string Device_Position { get { if (_Device_Position==null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Device_Position.GetValue().AsString; } }
		
		ObjectModelBrowser browser;
		/// <summary>
		/// Reports only when the browser node's parent is not a folder, with the parent's FullName
		/// as the event source. Errors, such as a null browser after a failed start, go to Trace
		/// instead of the system log.
		/// </summary>
		private void MySendEvent()
		{
			try {
				ObjectTreeNode node=browser.Node;
				if(!node.Parent.IsFolder) {
					string device = node.Parent.FullName;
					AlarmServiceHelper.SendSimpleEvent(Client,device,3, 500, "Изменено место установки.");
				}
			}
			catch( Exception e ) {
				Trace.WriteLine(string.Format("{0} - {1}::{2}",DateTime.Now,Client.FullName,e.Message));
			}
		}		
		public void _KrugScriptLoad( ScriptModule module )
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Device_Position=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a9611a97-c4bb-4e89-8af5-14f0b1fc3adb"));
			if(Module.ArgumentEngine.GetArgument(new Guid("a9611a97-c4bb-4e89-8af5-14f0b1fc3adb")).IsStartScript && _Device_Position!=null) _Device_Position.Advise(this);

			// The browser is created after Advise, so a notification arriving in between finds
			// browser null, and MySendEvent writes that error to Trace.
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("a9611a97-c4bb-4e89-8af5-14f0b1fc3adb")).IsStartScript && _Device_Position!=null) _Device_Position.Unadvise(this);
		}
		private void _StartUserCode()
		{
			try {
				browser=ObjectModelBrowser.CreateOnClient(Client);
			}
			catch(Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
			return;
		}

		private void _StopUserCode()
		{
			try {
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
		}
		
		public void OnAttributeChanged(BoundValue sender)
		{
			try {
				MySendEvent();
			}
			catch( Exception ex ) {
				Log.System.TraceData(TraceEventType.Warning,0,ex);
			}
		}

	}

}

/*
 * Sends an alarm-service event naming the owning device whenever OnAttributeChanged runs.
 * _StartUserCode creates an ObjectModelBrowser for the script's client, and MySendEvent reads its
 * node's parent. This class advises no bound value itself.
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

namespace Krug8b52694e45b641caab71f630ad7e10ef
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;
		ObjectModelBrowser browser;
		/// <summary>
		/// Sends an event only when the node's parent is not a folder, using the parent's FullName
		/// as source. Failures, including a browser left null by a failed start, are written to
		/// Trace rather than passed to the caller.
		/// </summary>
		private void MySendEvent()
		{
			try {
				ObjectTreeNode node=browser.Node;
				if(!node.Parent.IsFolder) {
					string device = node.Parent.FullName;
					AlarmServiceHelper.SendSimpleEvent(Client,device,3, 500, "Изменена дата очередной поверки.");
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
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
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

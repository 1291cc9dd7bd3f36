/*
 * Sends an Info-level alarm event about the object above this script's node whenever the host
 * calls OnAttributeChanged. The start hook creates an object model browser on the client.
 * MySendEvent walks from the browser's node to its parent and, if the parent is not a folder,
 * raises the event under the parent's full name. This class advises no bound values itself.
 */
namespace Tellelin
{
	using System;
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region $KrugObjects
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		#endregion // $KrugObjects
		#region $EventCalls
		private Krug.ObjectModel.ObjectModelBrowser browser;
		private void MySendEvent()
		{
			try
			{
				// Any exception in this walk, such as one from a null browser left by a failed
				// start, is traced with the local time and client name and then swallowed.
				Krug.ObjectModel.Trees.ObjectTreeNode myTagNode = browser.Node;
				Krug.ObjectModel.Trees.ObjectTreeNode myParNode = myTagNode.Parent;
				if (myParNode.IsFolder == false)
				{
					string objectname = myParNode.FullName;
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, objectname, (int)Krug.ObjectModel.Alarms.eEventLevel.Info, 500,
						"Изменена дата очередной поверки.");
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, e.Message));
			}
		}
		#endregion	
		#region IScriptLoader Methods
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
		}
		#region $StartUserCode
		private void _StartUserCode()
		{
			try
			{
				// Must run before any change callback, since MySendEvent dereferences browser.
				browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e as object);
			}
		}
		#endregion		
		#region $StopUserCode
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0, e as object);
			}
		}
		#endregion		
		#region IValueChangedCallback Methods
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				// Errors inside MySendEvent are handled there, so this catch sees only what
				// escapes that handler.
				MySendEvent();
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0, e as object);
			}
		}
		#endregion
		#endregion IScriptLoader Members
	}
}

/*
 * Raises an Info-level alarm event whenever the bound Device_Position value changes. Loading
 * resolves that bound value by GUID and advises it when its argument is a start-script argument.
 * The start hook creates an object model browser on the client. Each change callback then uses
 * that browser to find the parent object and sends a fixed message for it.
 */
namespace Lanroza
{
	using System;
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region $Value
		private Krug.Tools.Binding.BoundValue _Device_Position;
		public String Device_Position
		{
			get	{ return _Device_Position != null ? _Device_Position.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
		}
		#endregion
		#region Methods
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		#endregion	
		#region $EventCalls
		private Krug.ObjectModel.ObjectModelBrowser browser;
		/// <summary>
		/// Sends the event for the parent of the browser's node, not for the node itself; a parent
		/// that is a folder gets no event.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				Krug.ObjectModel.Trees.ObjectTreeNode myTagNode = browser.Node;
				Krug.ObjectModel.Trees.ObjectTreeNode myParNode = myTagNode.Parent;
				if (myParNode.IsFolder == false)
				{
					string objectname = myParNode.FullName;
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, objectname, (int)Krug.ObjectModel.Alarms.eEventLevel.Info, 500,
						"Изменено место установки.");
				}
			}
			catch (Exception e)
			{
				// Failures here, including a null browser when CreateOnClient failed at start, are
				// written to the plain trace with the local time and the client's full name and
				// are not rethrown.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, e.Message));
			}
		}
		#endregion	
		#region IScriptLoader Methods
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client);
			_Device_Position = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("a9611a97-c4bb-4e89-8af5-14f0b1fc3adb"));
			if(Module.ArgumentEngine.GetArgument(new Guid("a9611a97-c4bb-4e89-8af5-14f0b1fc3adb")).IsStartScript && _Device_Position != null) _Device_Position.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
						// Unsubscribes under the same conditions used to subscribe at load, after
						// the stop hook has run.
						if(Module.ArgumentEngine.GetArgument(new Guid("a9611a97-c4bb-4e89-8af5-14f0b1fc3adb")).IsStartScript && _Device_Position != null) _Device_Position.Unadvise(this);
		}
		#region $StartUserCode
		private void _StartUserCode()
		{
			try
			{
				// The browser must exist before the first change callback, because MySendEvent
				// reads its node.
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

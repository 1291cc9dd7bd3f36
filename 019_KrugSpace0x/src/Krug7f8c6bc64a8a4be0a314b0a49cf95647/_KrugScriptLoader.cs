/*
 * Sends a ValueChanged event to the alarm service, with the text "<user name>. Lower warning limit
 * changed.", each time an advised bound argument changes. _KrugScriptLoad fetches the bound values
 * by fixed argument ids, advises the start-script ones and creates the browser used to locate this
 * script's node. OnAttributeChanged passes each change to MySendEvent. _Stop runs the empty stop
 * hook and then unadvises with the same checks.
 */
using System;

namespace Krug7f8c6bc64a8a4be0a314b0a49cf95647
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule				 Module;
		private Krug.Tools.Binding.BoundValue	_Low;
		private Krug.Tools.Binding.BoundValue	_Value_UserName;
		/// <summary>
		/// Created in _StartUserCode; it stays null if that creation throws, and each later event
		/// attempt then ends in the trace handler.
		/// </summary>
		private Krug.ObjectModel.ObjectModelBrowser	browser;
						
		public float Low
		{
			get
			{
				if(_Low == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				
				return _Low.GetValue().AsSingle;
			}
			// Low is writable here; the write is skipped when the argument has no bound value.
			set
			{
				if(_Low != null)
					_Low.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public string Value_UserName
		{
			get
			{
				// When unbound, the getter falls back to the String default of a fresh
				// AttributeValue, and that value prefixes the message.
				if(_Value_UserName == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				
				return _Value_UserName.GetValue().AsString;
			}
		}
		
		private void MySendEvent()
		{
			try
			{
				var myNode   = browser.Node;
				
				// Only nodes whose parent is not a folder produce an event.
				if(!myNode.Parent.IsFolder)
				{
					string fullName  = myNode.FullName;
					
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent
					(
						Client,
						fullName,
						Krug.ObjectModel.AlarmServiceInterfaces.Types.HistoryEventType.ValueChanged,
						500,
						string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName)
					);
				}
			}
			catch(Exception ex)
			{
				// Errors are written to System.Diagnostics.Trace with the time and the script's
				// full name, and are not rethrown.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		
		#region IStandartScript members
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			
			_Low	= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			_Value_UserName	= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
			
			
						// Subscribes only to start-script arguments that resolved to a bound
						// value.
						if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			
			// The checks match loading, so Unadvise is called exactly for the values advised
			// there.
			if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}
		#endregion
		
		private void _StartUserCode()
		{
			try
			{
				browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
			}
			catch(Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch(Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		
		/// <summary>
		/// Every notification, whichever value sent it, produces the same event.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
					MySendEvent();

			}
			catch(Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
	}
}

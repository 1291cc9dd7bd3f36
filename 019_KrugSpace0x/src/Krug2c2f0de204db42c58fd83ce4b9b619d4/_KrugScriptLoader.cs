/*
 * Posts an alarm-service event whenever an advised bound argument changes, with the message "<user
 * name>. Upper warning limit changed." The host calls _KrugScriptLoad, which resolves both bound
 * values by fixed argument ids, subscribes this object to the start-script ones and then builds
 * the object model browser. Each notification reaches MySendEvent through OnAttributeChanged, and
 * _Stop undoes the subscriptions under the same checks.
 */
using System;

namespace Krug2c2f0de204db42c58fd83ce4b9b619d4
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule				 Module;
		private Krug.Tools.Binding.BoundValue	_Hi;
		private Krug.Tools.Binding.BoundValue	_Value_UserName;
		/// <summary>
		/// Assigned in _StartUserCode; if creation throws it stays null, and MySendEvent then fails
		/// on browser.Node and only writes a trace line.
		/// </summary>
		private Krug.ObjectModel.ObjectModelBrowser	browser;
						
		public float Hi
		{
			get
			{
				// Without a bound value the getter returns the Single default of a fresh
				// AttributeValue instead of throwing.
				if(_Hi == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				
				return _Hi.GetValue().AsSingle;
			}
		}
		public string Value_UserName
		{
			get
			{
				if(_Value_UserName == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				
				return _Value_UserName.GetValue().AsString;
			}
			set
			{
				// Writes are dropped silently when no bound value exists.
				if(_Value_UserName != null)
					_Value_UserName.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		
		private void MySendEvent()
		{
			try
			{
				var myNode   = browser.Node;
				
				// No event is sent when the node's parent is a folder.
				if(!myNode.Parent.IsFolder)
				{
					string fullName  = myNode.FullName;
					
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent
					(
						Client,
						fullName,
						Krug.ObjectModel.AlarmServiceInterfaces.Types.HistoryEventType.ValueChanged,
						500,
						string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName)
					);
				}
			}
			catch(Exception ex)
			{
				// Failures go to System.Diagnostics.Trace, tagged with the current time and the
				// script's full name.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		
		#region IStandartScript members
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			
			_Hi	= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
			_Value_UserName	= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
			
			
						// Only arguments flagged IsStartScript that have a resolved bound value
						// get this callback.
						if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			
			// Uses the same conditions as loading, so each Advise made there gets its Unadvise.
			if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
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
		/// The sender is not inspected, so a change of either advised value sends the same message.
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

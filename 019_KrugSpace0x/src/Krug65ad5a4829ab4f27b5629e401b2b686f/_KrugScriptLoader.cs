/*
 * Reports changes of advised bound arguments to the alarm service as a ValueChanged event reading
 * "<user name>. Lower pre-alarm limit changed." On load it looks up the two bound values by fixed
 * argument ids and advises this object on each start-script one. It also creates the object model
 * browser that MySendEvent uses to find the node. OnAttributeChanged forwards every notification
 * there, and _Stop removes the subscriptions.
 */
using System;

namespace Krug65ad5a4829ab4f27b5629e401b2b686f
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule				 Module;
		private Krug.Tools.Binding.BoundValue	_LowLow;
		private Krug.Tools.Binding.BoundValue	_Value_UserName;
		/// <summary>
		/// Null if CreateOnClient threw; MySendEvent then fails at browser.Node and the error is
		/// only traced.
		/// </summary>
		private Krug.ObjectModel.ObjectModelBrowser	browser;
						
		public float LowLow
		{
			get
			{
				// With no bound value the getter returns the Single default of a fresh
				// AttributeValue.
				if(_LowLow == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				
				return _LowLow.GetValue().AsSingle;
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
				// Has no effect when the argument is not bound.
				if(_Value_UserName != null)
					_Value_UserName.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		
		private void MySendEvent()
		{
			try
			{
				var myNode   = browser.Node;
				
				// Changes on nodes whose parent is a folder are not reported.
				if(!myNode.Parent.IsFolder)
				{
					string fullName  = myNode.FullName;
					
					// The event carries the node's full name and a message prefixed with the
					// current user name value.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent
					(
						Client,
						fullName,
						Krug.ObjectModel.AlarmServiceInterfaces.Types.HistoryEventType.ValueChanged,
						500,
						string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName)
					);
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		
		#region IStandartScript members
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			
			_LowLow	= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			_Value_UserName	= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
			
			
						// A null bound value, or an argument not flagged IsStartScript, gets no
						// subscription.
						if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			
			// Mirrors the load conditions so only advised values are unadvised; the stop hook runs
			// first.
			if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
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
		/// Ignores which value changed, so every notification sends the same event.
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

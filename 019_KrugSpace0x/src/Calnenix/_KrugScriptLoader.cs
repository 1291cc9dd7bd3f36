/*
 * Posts an alarm-service technical event whenever a bound lower-pre-alarm limit or a bound
 * user-name string changes. Loading resolves both values by argument GUID, subscribes to those
 * whose argument has IsStartScript set, and creates the object-model browser. MySendEvent later
 * uses that browser to find the source node. _Stop first runs the user stop hook and then removes
 * the matching subscriptions.
 */
namespace Calnenix
{
	using System;
	using Krug.ObjectModel;
	using Krug.ObjectModel.Scripting;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.Reports;
	using Krug.ObjectModel.ScriptManaging;
    using System.Linq;
	using Krug.Tools;
	using Krug.Tools.Binding;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.Krug;
	using Krug.Tools.Scripting.Krug.Model;
	using Krug.ObjectModel.AlarmServiceInterfaces;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
        private BoundValue _LowLow;
        /// <summary>
        /// Get-only. When no bound value was resolved, it returns the Single of a new Single-typed
        /// AttributeValue.
        /// </summary>
        public float LowLow
        { 
        	get 
        	{ 
        		if (_LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _LowLow.GetValue().AsSingle;	
        	} 
        }
        private BoundValue _Value_UserName;
        /// <summary>
        /// Both the getter and the setter tolerate a missing binding: reads fall back to a fresh
        /// String-typed AttributeValue, and writes do nothing.
        /// </summary>
        public string Value_UserName
        { 
        	get 
        	{ 
        		if (_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Value_UserName.GetValue().AsString;	
        	} 
        	set 
        	{ 
        		if (_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
        	} 
        }
		
        ObjectModelBrowser browser;
        
		/// <summary>
		/// Skips sending when the node's parent is a folder. Otherwise it reports the node's full
		/// name with a text saying the lower pre-alarm limit changed, headed by Value_UserName. Any
		/// exception, including one from a null browser, is written to the trace with the time and
		/// client name and is not rethrown.
		/// </summary>
		private void MySendEvent()
		{
		    try
		    {
		        ObjectTreeNode node = browser.Node;
		        if(!node.Parent.IsFolder)
		        {
                    string fullName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, fullName , (int)AlarmServiceHelper.KrugEventTypes.TECH, 500, string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));    
		        }
		    }
		    catch (Exception ex)
		    {
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
		    }
		}
		
		/// <summary>
		/// Both fields are assigned before any Advise call, so a notification always finds its
		/// bound values already set. Each argument is subscribed only if its IsStartScript flag is
		/// true and its bound value exists.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
            	_LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
            	_Value_UserName.Advise(this);
            _StartUserCode();
		}

		/// <summary>
		/// Uses the same GUID and null checks as loading, so each Unadvise pairs with an earlier
		/// Advise.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
            	_LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
            	_Value_UserName.Unadvise(this);
		}
		
		private void _StartUserCode()
		{
			try
			{
                // If creation throws, the warning is logged and browser stays null. Later sends
                // then fail inside MySendEvent's own catch.
                browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		
		/// <summary>
		/// Called on a change of either subscribed value, limit or name. The sender is not
		/// inspected.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
                MySendEvent();
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
	}
}

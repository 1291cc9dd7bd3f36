/*
 * Watches a bound single-precision limit and a bound user-name string, and posts a technical event
 * to the alarm service whenever either one changes. _KrugScriptLoad resolves both bound values by
 * argument GUID and subscribes this object to each one whose argument is flagged IsStartScript. It
 * then creates the object-model browser that MySendEvent reads the node from. OnAttributeChanged
 * is the notification entry point, and _Stop releases the subscriptions under the same conditions.
 */
namespace Britelix
{
	using System;
	using Krug.ObjectModel;
	using Krug.ObjectModel.Scripting;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.Reports;
	using Krug.ObjectModel.ScriptManaging;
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
        private BoundValue _Low;
        /// <summary>
        /// Reading with no bound value returns the Single of a fresh Single-typed AttributeValue
        /// instead of throwing. Writing with no bound value is silently dropped.
        /// </summary>
        public float Low
        { 
        	get 
        	{ 
        		if (_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Low.GetValue().AsSingle;	
        	} 
        	set 
        	{ 
        		if (_Low != null)
					_Low.SetValue(new AttributeValue(value));
        	} 
        }
        private BoundValue _Value_UserName;
        /// <summary>
        /// Read-only here. It supplies the prefix of the event text, and an unresolved binding
        /// gives the String of a fresh String-typed AttributeValue.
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
        }
		
        ObjectModelBrowser browser;
        
		/// <summary>
		/// The event is sent only when the browser's node has a parent that is not a folder. The
		/// node's full name identifies the source, and the message (lower warning limit changed) is
		/// prefixed with the current user name. If the browser was never created, the null access
		/// throws and is caught below, so a failed send is only traced and never reaches the
		/// caller.
		/// </summary>
		private void MySendEvent()
		{
		    try
		    {
		        ObjectTreeNode node = browser.Node;
		        if(!node.Parent.IsFolder)
		        {
                    string fullName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, fullName , (int)AlarmServiceHelper.KrugEventTypes.TECH, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));    
		        }
		    }
		    catch (Exception ex)
		    {
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
		    }
		}
		
		/// <summary>
		/// Each GUID is used twice, once to fetch the bound value and once to read the argument's
		/// IsStartScript flag, so both uses must name the same argument.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
            	_Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
            	_Value_UserName.Advise(this);
            _StartUserCode();
		}

		/// <summary>
		/// The conditions mirror _KrugScriptLoad, so only the subscriptions made there are removed.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
            	_Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
            	_Value_UserName.Unadvise(this);
		}
		
		private void _StartUserCode()
		{
			try
			{
                // A failure here only logs a warning and leaves browser null, so loading still
                // completes.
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
		/// Fires for a change of either subscribed value. The sender is ignored, so both kinds of
		/// change produce the same event.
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

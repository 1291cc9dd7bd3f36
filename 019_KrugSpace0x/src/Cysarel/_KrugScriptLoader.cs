/*
 * Reports each change of a bound upper warning limit, or of the accompanying user-name string, as
 * a technical event to the alarm service. _KrugScriptLoad looks up both bound values by argument
 * GUID, advises this object on each one marked IsStartScript, and then builds the object-model
 * browser. MySendEvent depends on that browser for the source node. _Stop removes the same
 * subscriptions after calling the user stop hook.
 */
namespace Cysarel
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
        private BoundValue _Hi;
        /// <summary>
        /// Read-only limit value. Without a binding it yields the Single of a new Single-typed
        /// AttributeValue rather than failing.
        /// </summary>
        public float Hi
        { 
        	get 
        	{ 
        		if (_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Hi.GetValue().AsSingle;	
        	} 
        }
        private BoundValue _Value_UserName;
        /// <summary>
        /// Supplies the leading part of the event text. Writes through an unresolved binding are
        /// ignored.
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
		/// An event goes out only for a node whose parent is not a folder. It carries the node's
		/// full name and a text saying the upper warning limit changed, preceded by the user name.
		/// Failures, such as browser still being null, are caught and traced with the time and
		/// client full name.
		/// </summary>
		private void MySendEvent()
		{
		    try
		    {
		        ObjectTreeNode node = browser.Node;
		        if(!node.Parent.IsFolder)
		        {
                    string fullName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, fullName , (int)AlarmServiceHelper.KrugEventTypes.TECH, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));    
		        }
		    }
		    catch (Exception ex)
		    {
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
		    }
		}
		
		/// <summary>
		/// The GUID passed to GetBoundValue and to GetArgument must be identical for each argument,
		/// or the subscription check reads a different argument's flag.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
            	_Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
            	_Value_UserName.Advise(this);
            _StartUserCode();
		}

		/// <summary>
		/// Mirrors the load conditions, so no Unadvise is issued for a value that was never
		/// advised.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
            	_Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
            	_Value_UserName.Unadvise(this);
		}
		
		private void _StartUserCode()
		{
			try
			{
                // A failure is logged as a warning and leaves browser unset, without stopping the
                // load.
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
		/// Any change of a subscribed value, limit or user name, sends the same event. The sender
		/// argument is ignored.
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

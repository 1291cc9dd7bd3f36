/*
Назначение:
    Этот сценарий используется для посылки события в ленту событий, о том что описание параметра было изменено.
*/
namespace Dalnorel
{
	using System;
	using System.Diagnostics;

    // KrugTypes
    using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.Tools.Scripting;
        
	// Tools
	using Krug.Tools.TreeStuff;
	using Krug.Tools.Logging;
    
    // Object model types
    using Krug.ObjectModel;
    using Krug.ObjectModel.ScriptManaging;
    using Krug.ObjectModel.Attributes;
    using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.BaseConfigurationObjects;
	using Krug.ObjectModel.Libraries;
	using Krug.ObjectModel.AlarmServiceInterfaces;

    
/// <summary>
/// Этот модуль обеспечивает посылку события об изменении описания параметра.
/// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Owner descriptor cast from module.Client. The event sender and the browser both receive
        /// it, and its FullName appears in trace lines.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Looked up at load by a fixed argument GUID. It can remain null, which the property
        /// guards against.
        /// </summary>
        private BoundValue _Value_UserName;
        
        /// <summary>
        /// Bound description text. When its argument is flagged to start the script, every change
        /// to it leads to an event.
        /// </summary>
        private BoundValue _Description;
		
        /// <summary>
        /// Set by _StartUserCode and read by MySendEvent to find the tree node behind this script.
        /// </summary>
        ObjectModelBrowser browser;

        public string Value_UserName
        {
            get
            {
                // An unbound value yields the text of a new String AttributeValue rather than an
                // exception.
                return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;
            }
            set
            {
                // Assignment has no effect until the value is bound.
                if(_Value_UserName != null)
                    _Value_UserName.SetValue(new AttributeValue(value));
            }
        }

		public string Description
		{
			get
			{
				// Uses the same fallback as the user name, reading a fresh String AttributeValue.
				return (_Description == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Description.GetValue().AsString;
			}
		}
        
		private void MySendEvent()
        {
            try
            {
            	ObjectTreeNode node = browser.Node;
            	// Nodes whose parent is a folder send nothing; only other nodes report the change.
            	if(node.Parent.IsFolder == false)
            	{
            		string eventSource = node.FullName;
            			
            		// The node's full name becomes the event source. The message is the user name
            		// plus a fixed phrase, and the numeric arguments go through as written.
            		AlarmServiceHelper.SendSimpleEvent(Client, eventSource, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));					
            	}
            }
            catch(Exception exp)
            {
                // A failure is written to the trace with a timestamp and the client name, and is
                // not rethrown.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exp.Message));
            }
		}

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;			
			Client = (ScriptDescriptor)module.Client;
            
            _Value_UserName = Module.ArgumentEngine.GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
            _Description = Module.ArgumentEngine.GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

            // Advise happens only for arguments marked IsStartScript whose bound value exists.
            // _Stop applies the same two checks, which keeps subscriptions balanced.
            if(Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
                if(_Value_UserName != null) _Value_UserName.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
                if(_Description != null) _Description.Advise(this);

			// Runs last, so the browser exists only after subscriptions are active. Any change
			// reported before then fails inside MySendEvent and is traced.
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
            if(Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
                if(_Value_UserName != null) _Value_UserName.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
                if(_Description != null) _Description.Unadvise(this);

		}

		private void _StartUserCode()
		{
			try
			{
		////////////////////////Пользовательский код  /////
		browser = ObjectModelBrowser.CreateOnClient(Client);
		
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
		////////////////////////Пользовательский код  /////
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

        /// <summary>
        /// Событие изменения значения атрибута
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
				// The sender is ignored, so changing either the name or the description produces
				// the same event text.
				MySendEvent();
            }
            catch(Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);                
            }
        }
    }
}

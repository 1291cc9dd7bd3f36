/*
Назначение:
    Этот сценарий используется для посылки события в ленту событий, о том что нижняя предаварийная граница была изменена.
*/
namespace Selletro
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
/// Этот модуль обеспечивает посылку события об изменении нижней предаварийной границы.
/// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Script owner, cast from module.Client. It is given to the browser and to the event call,
        /// and names the source in trace output.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Fetched by argument GUID at load. Null is possible and is checked on every use.
        /// </summary>
        private BoundValue _Value_UserName;
        
        /// <summary>
        /// Bound lower alarm limit. If its argument is flagged to start the script, each change
        /// raises the event.
        /// </summary>
        private BoundValue _LowLow;
		
        /// <summary>
        /// Built in _StartUserCode; its Node is the source reported by MySendEvent.
        /// </summary>
        ObjectModelBrowser browser;

        public string Value_UserName
        {
            get
            {
                // Without a binding, the text of a freshly created String AttributeValue is
                // returned, so formatting never meets an exception from here.
                return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString;
            }
            set
            {
                // Silently ignored if the value was not bound.
                if(_Value_UserName != null)
                    _Value_UserName.SetValue(new AttributeValue(value));
            }
        }
        
		public float LowLow
		{
			get
			{
				// Unbound, it reads a new Real AttributeValue as Single instead of failing.
				return (_LowLow == null) ? new AttributeValue(AttributeValue.TypeCode.Real).AsSingle : _LowLow.GetValue().AsSingle;
			}
		}

		private void MySendEvent()
        {
            try
            {
            	ObjectTreeNode node = browser.Node;
            	// An event goes out only when the parent node is not a folder.
            	if(node.Parent.IsFolder == false)
            	{
            		string eventSource = node.FullName;
            			
            		// The source is the node's full name, and the text is the user name with a
            		// fixed suffix. The numbers are passed on as they stand.
            		AlarmServiceHelper.SendSimpleEvent(Client, eventSource, 3, 500, string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));					
            	}
            }
            catch(Exception exp)
            {
                // Errors stop here: they are traced with the time and the client's full name.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exp.Message));
            }
		}

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;			
			Client = (ScriptDescriptor)module.Client;
            
            _Value_UserName = Module.ArgumentEngine.GetBoundValue(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
            _LowLow = Module.ArgumentEngine.GetBoundValue(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));

            // Subscription needs both the IsStartScript flag and a bound value. _Stop checks the
            // identical pair, so nothing is unadvised that was not advised.
            if(Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript)
                if(_Value_UserName != null) _Value_UserName.Advise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
                if(_LowLow != null) _LowLow.Advise(this);

			// The browser is created after subscribing, so an early change notification reaches
			// MySendEvent without it and lands in that catch.
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
            if(Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript)
                if(_Value_UserName != null) _Value_UserName.Unadvise(this);            
            if(Module.ArgumentEngine.GetArgument(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript)
                if(_LowLow != null) _LowLow.Unadvise(this);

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
				// Because the sender is not examined, a change to the name and a change to the
				// limit give the same message.
				MySendEvent();
            }
            catch(Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);                
            }
        }
    }
}

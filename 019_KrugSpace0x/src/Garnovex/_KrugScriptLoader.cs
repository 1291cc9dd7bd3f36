/*
 * Sends a technical alarm-service event when a bound upper pre-alarm limit or a bound user-name
 * string changes. _KrugScriptLoad fetches both bound values by argument GUID and subscribes to the
 * ones whose argument has IsStartScript set. It then creates the object-model browser that
 * MySendEvent uses to locate the source node. _Stop undoes the subscriptions under identical
 * conditions, after the user stop hook.
 */
namespace Garnovex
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
        private BoundValue _HiHi;
        /// <summary>
        /// Readable and writable. With no bound value, reads return the Single of a fresh
        /// Single-typed AttributeValue and writes are discarded.
        /// </summary>
        public float HiHi
        { 
        	get 
        	{ 
        		if (_HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _HiHi.GetValue().AsSingle;	
        	} 
        	set 
        	{ 
        		if (_HiHi != null)
					_HiHi.SetValue(new AttributeValue(value));
        	} 
        }
        private BoundValue _Value_UserName;
        /// <summary>
        /// Read-only. It heads the event message and falls back to a fresh String-typed
        /// AttributeValue when unresolved.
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
		/// Sends only when the node's parent is not a folder, using the node's full name as the
		/// source and a text saying the upper pre-alarm limit changed, prefixed by the user name.
		/// An exception, including one from a browser that was never created, is only traced and
		/// not propagated.
		/// </summary>
		private void MySendEvent()
		{
		    try
		    {
		        ObjectTreeNode node = browser.Node;
		        if(!node.Parent.IsFolder)
		        {
                    string fullName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, fullName , (int)AlarmServiceHelper.KrugEventTypes.TECH, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));    
		        }
		    }
		    catch (Exception ex)
		    {
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
		    }
		}
		
		/// <summary>
		/// Both bound values are resolved before either subscription. Each one is advised only when
		/// its argument is flagged IsStartScript and the lookup returned a value.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
            	_HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
            	_Value_UserName.Advise(this);
            _StartUserCode();
		}

		/// <summary>
		/// The same GUID and null checks as loading keep Advise and Unadvise paired.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
            	_HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
            	_Value_UserName.Unadvise(this);
		}
		
		private void _StartUserCode()
		{
			try
			{
                // If this throws, a warning is logged and browser remains null for later sends.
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
		/// Runs for changes of either advised value. Both paths send the same event, and sender
		/// plays no part.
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

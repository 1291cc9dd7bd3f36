/*
 * Sends an alarm-service event when a subscribed script argument changes. _KrugScriptLoad resolves
 * the bound values for 'HiHi' and 'Value_UserName' by GUID, subscribes this object to those whose
 * argument is flagged IsStartScript, and afterwards creates an object-model browser for the
 * script's client. A change reaches OnAttributeChanged, which calls MySendEvent to report on the
 * browser's node using the current Value_UserName. _Stop drops subscriptions under the same tests
 * that added them, so the GUIDs in both methods must agree.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;

using Krug.Tools.Logging;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;

/// <summary>
/// Factory for user's scripts
/// </summary>
namespace Oblenia
{
    /// <summary>
    /// Loader of user's script
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Looked up by GUID at load; null if no binding exists, and both accessors test for that.
        /// </summary>
        private BoundValue _HiHi;
        /// <summary>
        /// Attribute 'HiHi'.
        /// </summary>
        public System.Single HiHi
        {
            get
            {
                 // When unbound, reading returns whatever a newly built Single AttributeValue
                 // holds, not an exception.
                 if (_HiHi == null)
                      return new AttributeValue( AttributeValue.TypeCode.Single).AsSingle;
                 else return _HiHi.GetValue().AsSingle;
            }
            set
            { 
                 // A value set while unbound is discarded.
                 if (_HiHi != null)
                      _HiHi.SetValue(new AttributeValue(value));
            }
        }
        
        private BoundValue _Value_UserName;
        /// <summary>
        /// Attribute 'Value_UserName'.
        /// </summary>
        public System.String Value_UserName
        {
            get { 
                 if (_Value_UserName == null)
                      return new AttributeValue( AttributeValue.TypeCode.String).AsString;
                 else return _Value_UserName.GetValue().AsString;
            }
        }
        

        /// <summary>
        /// Created in _StartUserCode; stays null on failure, making MySendEvent's access to Node
        /// throw into its own catch.
        /// </summary>
        private Krug.ObjectModel.ObjectModelBrowser browser;

private void MySendEvent()
{
	try 
	{             
	    Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
            // Only nodes whose parent is not a folder produce an event.
            if (!node.Parent.IsFolder)
            {
                string id = node.FullName;
                // The node's full name identifies the event, and the message begins with the
                // current Value_UserName before a fixed text.
                Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, id, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.",Value_UserName));
            }
	}
	catch(Exception ex) 
	{ 
	    // Trace receives the time, client name and error message, so failures stop here and never
	    // reach OnAttributeChanged's catch.
	    Trace.WriteLine(string.Format("{0} - {1}::{2}",DateTime.Now, Client.FullName, ex.Message));
	}
}
        

        /// <summary>
        /// Load and initialize script
        /// </summary>
        /// <param name="module">Module</param>
        public void _KrugScriptLoad(ScriptModule  module)
        {
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
            
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
            
            // Only bound arguments flagged IsStartScript are subscribed; _Stop tests the same pair
            // with the same GUID, keeping Advise and Unadvise balanced.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
                _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Advise(this);

            // Because subscribing happens first, a notification before this call sees browser
            // still null and is swallowed by MySendEvent's catch.
            _StartUserCode();
        }

        /// <summary>
        /// Stop script
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
                _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Unadvise(this);
        }
        
        /// <summary>
        /// Start user defined code
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
                browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
            } 
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }
        
        /// <summary>
        /// Stop user defined code
        /// </summary>
        private void _StopUserCode()
        {
            try{}
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }
        

        /// <summary>
        /// Callback function
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                    // Any subscribed attribute leads to the same event; the sender argument is
                    // ignored.
                    MySendEvent();
            }
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

    }
}

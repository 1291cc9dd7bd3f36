/*
 * Sends an alarm-service event whenever a subscribed script argument changes. _KrugScriptLoad
 * fetches the bound values for 'Low' and 'Value_UserName' by GUID, advises this object on each
 * whose argument has IsStartScript set, and then creates an object-model browser for the script's
 * client. A notification enters OnAttributeChanged and calls MySendEvent, which reports on the
 * browser's node with the current Value_UserName in the text. _Stop unadvises under the same tests
 * as loading, so GUIDs in both places must match.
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
namespace Velvebex
{
    /// <summary>
    /// Loader of user's script
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Resolved by GUID at load; may remain null when unbound, which both accessors handle.
        /// </summary>
        private BoundValue _Low;
        /// <summary>
        /// Attribute 'Low'.
        /// </summary>
        public System.Single Low
        {
            get
            {
                 // Reading an unbound attribute yields the content of a freshly made Single
                 // AttributeValue rather than failing.
                 if (_Low == null)
                      return new AttributeValue( AttributeValue.TypeCode.Single).AsSingle;
                 else return _Low.GetValue().AsSingle;
            }
            set
            { 
                 // Setting an unbound attribute does nothing.
                 if (_Low != null)
                      _Low.SetValue(new AttributeValue(value));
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
        /// Filled by _StartUserCode; if creation fails it stays null and MySendEvent's access to
        /// Node throws into its catch.
        /// </summary>
        private Krug.ObjectModel.ObjectModelBrowser browser;

private void MySendEvent()
{
	try 
	{             
	    Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
            // A node whose parent is a folder produces no event.
            if (!node.Parent.IsFolder)
            {
                string id = node.FullName;
                // The event is identified by the node's full name, with a message of the current
                // Value_UserName followed by fixed text.
                Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, id, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.",Value_UserName));
            }
	}
	catch(Exception ex) 
	{ 
	    // Failures are traced with time and client name, so none propagate to OnAttributeChanged.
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
            
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
            
            // Advise only bound arguments flagged IsStartScript; _Stop checks the identical
            // condition against the same GUID so each subscription is undone once.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
                _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Advise(this);

            // Subscribing comes first, so a notification before this call hits a null browser and
            // is caught inside MySendEvent.
            _StartUserCode();
        }

        /// <summary>
        /// Stop script
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
                _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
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
                    // Each subscribed attribute triggers the same event, whichever one changed.
                    MySendEvent();
            }
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

    }
}

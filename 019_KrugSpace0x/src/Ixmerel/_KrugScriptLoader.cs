/*
 * Sends an alarm-service event whenever a subscribed script argument changes. _KrugScriptLoad
 * resolves the bound values for 'Hi' and 'Value_UserName' by GUID and subscribes this object to
 * each one whose argument is flagged IsStartScript. It then creates an object-model browser for
 * the script's client. Every change notification goes through OnAttributeChanged into MySendEvent,
 * which reports on the browser's node using the current Value_UserName. _Stop removes the
 * subscriptions under the same tests used to add them, so the two methods must stay in step.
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
namespace Ixmerel
{
    /// <summary>
    /// Loader of user's script
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Resolved by GUID at load and may be null when the engine has no binding for it; every
        /// use checks for that.
        /// </summary>
        private BoundValue _Hi;
        /// <summary>
        /// Attribute 'Hi'.
        /// </summary>
        public System.Single Hi
        {
            get
            {
                 // When unbound, the getter returns what a freshly built Single AttributeValue
                 // holds instead of throwing.
                 if (_Hi == null)
                      return new AttributeValue( AttributeValue.TypeCode.Single).AsSingle;
                 else return _Hi.GetValue().AsSingle;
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
            set { 
                 // Writes are dropped without notice when the attribute is unbound.
                 if (_Value_UserName != null)
                      _Value_UserName.SetValue(new AttributeValue(value));
            }
        }
        

        /// <summary>
        /// Set in _StartUserCode and left null if creation fails; MySendEvent's read of Node then
        /// throws and is caught there.
        /// </summary>
        private Krug.ObjectModel.ObjectModelBrowser browser;

private void MySendEvent()
{
	try 
	{             
	    Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
            // Events go out only for nodes whose parent is not a folder; otherwise a change passes
            // silently.
            if (!node.Parent.IsFolder)
            {
                string id = node.FullName;
                // The node's full name is the event id, and the message is the current
                // Value_UserName followed by fixed text.
                Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, id, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.",Value_UserName));
            }
	}
	catch(Exception ex) 
	{ 
	    // Failures go to Trace with the time and the client's name, so they never reach the catch
	    // in OnAttributeChanged.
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
            
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
            
            // Subscribe only when the argument is flagged IsStartScript and is bound; _Stop
            // repeats this test with the same GUID so every Advise has a matching Unadvise.
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
                _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Advise(this);

            // The browser is created after subscribing, so a notification arriving before this
            // call finds browser null and ends in MySendEvent's catch.
            _StartUserCode();
        }

        /// <summary>
        /// Stop script
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
                _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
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
                    // Whichever advised attribute changed, the same event is sent; sender is not
                    // consulted.
                    MySendEvent();
            }
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

    }
}

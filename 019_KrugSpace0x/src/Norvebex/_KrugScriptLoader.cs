/*
 * Sends an alarm-service event whenever a subscribed script argument changes. _KrugScriptLoad
 * looks up the bound values for 'LowLow' and 'Value_UserName' by GUID, advises this object on each
 * whose argument is flagged IsStartScript, and then builds an object-model browser for the
 * script's client. Each notification runs OnAttributeChanged, which calls MySendEvent to report on
 * the browser's node with the current Value_UserName in the message. _Stop unadvises under exactly
 * the tests used when advising, so both methods must list the same GUIDs.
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
namespace Norvebex
{
    /// <summary>
    /// Loader of user's script
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Bound by GUID during load; null when the engine returns no binding, which each access
        /// checks.
        /// </summary>
        private BoundValue _LowLow;
        /// <summary>
        /// Attribute 'LowLow'.
        /// </summary>
        public System.Single LowLow
        {
            get
            {
                 // An unbound attribute reads as the value of a freshly built Single
                 // AttributeValue rather than raising an error.
                 if (_LowLow == null)
                      return new AttributeValue( AttributeValue.TypeCode.Single).AsSingle;
                 else return _LowLow.GetValue().AsSingle;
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
                 // Assigning to an unbound attribute has no effect.
                 if (_Value_UserName != null)
                      _Value_UserName.SetValue(new AttributeValue(value));
            }
        }
        

        /// <summary>
        /// Assigned in _StartUserCode; if that fails it stays null and MySendEvent's access to Node
        /// throws inside its own try.
        /// </summary>
        private Krug.ObjectModel.ObjectModelBrowser browser;

private void MySendEvent()
{
	try 
	{             
	    Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
            // No event is raised when the node's parent is a folder.
            if (!node.Parent.IsFolder)
            {
                string id = node.FullName;
                // The event is keyed by the node's full name; its text is the current
                // Value_UserName followed by a fixed message.
                Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, id, 3, 500, string.Format("{0}. Изменена нижняя предаварийная граница.",Value_UserName));
            }
	}
	catch(Exception ex) 
	{ 
	    // Errors are traced with the time and client name here, so OnAttributeChanged's catch
	    // never sees them.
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
            
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
            
            // Advise only when the argument is flagged IsStartScript and its bound value exists;
            // _Stop checks the identical condition so each subscription is released exactly once.
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
                _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Advise(this);

            // Subscriptions are live before the browser exists, so an early notification meets a
            // null browser and is absorbed by MySendEvent's catch.
            _StartUserCode();
        }

        /// <summary>
        /// Stop script
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
                _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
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
                    // Every subscribed attribute triggers the same event, regardless of which one
                    // sent the change.
                    MySendEvent();
            }
            catch (Exception ex) 
            { 
                Log.System.TraceData(TraceEventType.Warning, 0, ex); 
            }
        }

    }
}

/*
 * Turns changes of two bound script arguments, a user name and a description, into a simple
 * alarm-service event. The host calls _KrugScriptLoad, which fetches both bound values by fixed
 * GUIDs, subscribes this object to those flagged IsStartScript and then creates an object-model
 * browser on the client. Each change notification reaches OnAttributeChanged, which calls
 * MySendEvent. MySendEvent reads the browser's node and, unless that node's parent is a folder,
 * sends an event whose text starts with the current user name. _Stop runs the empty user stop
 * hook, then drops the same subscriptions.
 */
namespace Dalnovo
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Messaging;
    using System.Security.Cryptography.X509Certificates;
    using SystemTrace = System.Diagnostics.Trace;
    using Krug.ObjectModel.AlarmServiceInterfaces;
    using Krug.ObjectModel.NodeTypes;
    using Krug.ObjectModel.Reports;
    using Krug.ObjectModel.Trees;
    using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.Tools.Data;
    using Krug.Tools.Filtering;
    using Krug.Tools.Geometry;
    using Krug.Tools.Logging;
    using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.Tools.Scripting.References;
    using Krug.Tools.Serialization;
    using Krug.Client.Interfaces;
    using Krug.Tools.Drawing;
    using Krug.ObjectModel;
    using Krug.Tools.Scripting.ScriptEventArgs;
    using Krug.ObjectModel.ScriptManaging;
    using Krug.ObjectModel.ProjectManaging;
    
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        
        private BoundValue _Value_UserName;
        /// <summary>
        /// When the argument is unbound, the getter returns the value of a new default String
        /// AttributeValue instead of dereferencing null. Otherwise it reads the bound value on
        /// every access, so MySendEvent sees the current name.
        /// </summary>
        public string Value_UserName
        { 
            get { 
				if(_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			} 
            // Writes to an unbound argument are dropped without any error.
            set { 
				if(_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			} 
		}
        
        private BoundValue _Description;
        public string Description
        { 
            get { 
				if(_Description == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			} 
		}
        
        /// <summary>
        /// Set only by _StartUserCode and null if creation failed; MySendEvent then throws on
        /// browser.Node and ends in its catch.
        /// </summary>
        ObjectModelBrowser browser;
        
        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode bindedObject = browser.Node;
                // Events are sent only when the browsed node's parent is not a folder; otherwise
                // the change is ignored.
                if (!bindedObject.Parent.IsFolder)
                {
                    
                    string ObjectFullName = bindedObject.FullName;
                    // The numbers 3 and 500 are passed as they stand. With a user name of "Pump 1"
                    // the text becomes "Pump 1. Изменено описание параметра."
                    AlarmServiceHelper.SendSimpleEvent(Client, ObjectFullName, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
                }
            }
            catch (Exception ex)
            {
                // Failures here go to System.Diagnostics.Trace as time, client full name and
                // message, not to Log.System like the other handlers.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", (object)DateTime.Now, (object)this.Client.FullName, (object)ex.Message));
            }
        }
        
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
				_Description.Advise(this);
            
            _StartUserCode();
            
        }

        /// <summary>
        /// Uses the same IsStartScript and null tests as the load, so it removes the subscriptions
        /// made there as long as those flags are unchanged.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
				_Description.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);

            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);

            }
        }

        /// <summary>
        /// The sender is not inspected, so a change of either argument sends the same event;
        /// exceptions are logged as warnings and do not escape to the caller.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                MySendEvent();
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);

            }
        }
    }
}

/*
 * Sends a simple alarm-service event when a bound user name or a bound lower float limit changes.
 * _KrugScriptLoad obtains both bound values by fixed GUIDs, subscribes this object to those
 * flagged IsStartScript and then creates an object-model browser on the client. OnAttributeChanged
 * hands every notification to MySendEvent. MySendEvent sends a message prefixed with the user name
 * for the browser's node unless that node's parent is a folder. _Stop runs the empty user stop
 * hook, then unsubscribes the same values.
 */
namespace Zentatro
{
    using System;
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
        /// When unbound, the getter returns the value of a new default String AttributeValue. When
        /// bound, it reads the value anew on each access, so messages use the current name.
        /// </summary>
        public string Value_UserName
        { 
            get { 
				if(_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			} 
            // A write while unbound is discarded without error.
            set { 
				if(_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			} 
		}
        
        private BoundValue _LowLow;
        /// <summary>
        /// Read-only float via AsSingle; since the event text holds only the user name, this
        /// binding works as a change trigger.
        /// </summary>
        public float LowLow
        { 
            get { 
				if(_LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				return _LowLow.GetValue().AsSingle;
			} 
		}
        
        /// <summary>
        /// Created in _StartUserCode. If that fails it remains null, and MySendEvent then throws on
        /// Node into its catch.
        /// </summary>
        ObjectModelBrowser browser;
        
        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode bindedObject = browser.Node;
                // No event when the node's parent is a folder.
                if (!bindedObject.Parent.IsFolder)
                {
                    
                    string ObjectFullName = bindedObject.FullName;
                    // The numbers 3 and 500 are passed unchanged. User name "Pump 1" gives "Pump
                    // 1. Изменена нижняя предаварийная граница."
                    AlarmServiceHelper.SendSimpleEvent(Client, ObjectFullName, 3, 500, string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
                }
            }
            catch (Exception ex)
            {
                // Traces time, client full name and message via System.Diagnostics.Trace rather
                // than Log.System.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", (object)DateTime.Now, (object)this.Client.FullName, (object)ex.Message));
            }
        }
        
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));

            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this);
            
            _StartUserCode();
            
        }

        /// <summary>
        /// Uses the load's IsStartScript and null tests again, so it removes the subscriptions made
        /// there provided the flags are unchanged.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this);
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
        /// The sender is not checked, so either argument yields the same event; exceptions are
        /// logged as warnings and swallowed.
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

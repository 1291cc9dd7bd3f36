/*
 * Watches a lower limit and a user-name string that are bound as script arguments, and sends an
 * alarm-service event when a subscribed one reports a change. _KrugScriptLoad looks both values up
 * by fixed GUIDs, subscribes this object to those flagged as start-script arguments, and then
 * creates the object-model browser that MySendEvent reads. OnAttributeChanged sends every change
 * to MySendEvent, and _Stop removes the subscriptions using the same test.
 */
using System;
using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug0d88e48e74544aab88aae676f732ada2
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;
        BoundValue _Low;
        BoundValue _Value_UserName;
        /// <summary>
        /// When the argument is unbound, the getter returns the value of a fresh Float-typed
        /// AttributeValue, and the setter drops the assignment.
        /// </summary>
        public float Low { get { if(_Low == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; else return _Low.GetValue().AsSingle; } set { if(_Low != null) _Low.SetValue(new AttributeValue(value)); } }
        /// <summary>
        /// This property is read-only. When unbound, it yields the value of a fresh String-typed
        /// AttributeValue, which starts the event text.
        /// </summary>
        public string Value_UserName { get { if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Value_UserName.GetValue().AsString; } }
        private void MySendEvent()
        {
            try
            {
                //получаем имя
                ObjectTreeNode node = browser.Node;
                // No event is sent when the node's parent is a folder.
                if (!node.Parent.IsFolder)
                {
                    string fullName = node.FullName;
                    // The node's full name is the event source, and 3 and 500 go to the helper
                    // unchanged. The text is the user name followed by a note that the lower
                    // warning limit was changed.
                    AlarmServiceHelper.SendSimpleEvent(Client,
                        fullName,
                        3,
                        500,
                        String.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
                }
            }
            catch (Exception exc)
            {
                // Failures above go to System.Diagnostics.Trace with the time and the client's
                // full name, not to Log.System. This includes a null browser left after its
                // creation failed.
                System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
            // Both conditions must hold before subscribing. _Stop repeats the same test, so each
            // Advise is matched by one Unadvise.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low!=null) _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName!=null) _Value_UserName.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low!=null) _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName!=null) _Value_UserName.Unadvise(this);
        }
        ObjectModelBrowser browser;
        private void _StartUserCode()
        {
            try
            {
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        
        #region IValueChangedCallback Members

        /// <summary>
        /// The sender is not inspected, so a change to either subscribed value sends the same
        /// event.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                    MySendEvent();
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        #endregion
    }
}

/*
 * Sends an alarm-service event when a subscribed bound argument, an upper pre-emergency limit or a
 * user-name string, reports a change. _KrugScriptLoad finds both bound values by fixed GUIDs and
 * subscribes only to those that are bound and flagged IsStartScript. It then creates the
 * object-model browser whose node MySendEvent uses as the event source. OnAttributeChanged
 * forwards every change to MySendEvent, and _Stop removes the subscriptions under the same
 * conditions.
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

namespace Krugfe9a6cb3d956415d88fe0dd9ae8bca84
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;
        BoundValue _HiHi;
        BoundValue _Value_UserName;
        /// <summary>
        /// When unbound, the getter returns the value of a fresh Float-typed AttributeValue, and
        /// the setter leaves the assignment unapplied.
        /// </summary>
        public float HiHi { get { if(_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; else return _HiHi.GetValue().AsSingle; } set { if(_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); } }
        /// <summary>
        /// This property is read-only. Its fallback, a fresh String-typed AttributeValue, still
        /// becomes the start of the event text.
        /// </summary>
        public string Value_UserName { get { if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Value_UserName.GetValue().AsString; } }
        private void MySendEvent()
        {
            try
            {
                //получаем имя
                ObjectTreeNode node = browser.Node;
                // The event goes out only for a node whose parent is not a folder.
                if (!node.Parent.IsFolder)
                {
                    string fullName = node.FullName;
                    // The node's full name serves as the source, and 3 and 500 are passed through
                    // as they stand. The message is the user name plus a note that the upper
                    // pre-emergency limit was changed.
                    AlarmServiceHelper.SendSimpleEvent(Client,
                        fullName,
                        3,
                        500,
                        String.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
                }
            }
            catch (Exception exc)
            {
                // Errors, including a browser left null by a failed creation, are traced with the
                // current time and the client's full name through System.Diagnostics.Trace.
                System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
            // Subscribing requires both a bound value and the IsStartScript flag. An unflagged
            // argument can change without sending an event.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi!=null) _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName!=null) _Value_UserName.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // After user-code shutdown, the load-time conditions decide each Unadvise, so
            // subscriptions and removals stay paired.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi!=null) _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName!=null) _Value_UserName.Unadvise(this);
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

        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                    // The sender is ignored, so a change to either subscribed value sends the same
                    // event.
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

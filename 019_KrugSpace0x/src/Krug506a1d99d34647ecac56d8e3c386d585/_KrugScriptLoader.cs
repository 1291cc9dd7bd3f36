/*
 * Sends an alarm-service event each time a subscribed bound argument, either a lower pre-emergency
 * limit or a user-name string, reports a change. _KrugScriptLoad finds both bound values by fixed
 * GUIDs and subscribes only to those that are bound and flagged IsStartScript. It then creates the
 * object-model browser whose node MySendEvent uses as the event source. OnAttributeChanged
 * forwards every change to MySendEvent, and _Stop undoes the subscriptions under the same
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

namespace Krug506a1d99d34647ecac56d8e3c386d585
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;
        BoundValue _LowLow;
        BoundValue _Value_UserName;
        /// <summary>
        /// This property is read-only. An unbound argument yields the value of a fresh Float-typed
        /// AttributeValue instead of failing.
        /// </summary>
        public float LowLow { get { if(_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; else return _LowLow.GetValue().AsSingle; } }
        /// <summary>
        /// The getter falls back to a fresh String-typed AttributeValue when unbound. The setter
        /// writes through the bound value and ignores assignments when there is none.
        /// </summary>
        public string Value_UserName { get { if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Value_UserName.GetValue().AsString; } set { if(_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); } }
        private void MySendEvent()
        {
            try
            {
                //получаем имя
                ObjectTreeNode node = browser.Node;
                // The event is raised only for a node whose parent is not a folder. In any other
                // case the method does nothing.
                if (!node.Parent.IsFolder)
                {
                    string fullName = node.FullName;
                    // The source is the node's full name, and 3 and 500 are passed through as they
                    // stand. The message is the user name plus a note that the lower pre-emergency
                    // limit was changed.
                    AlarmServiceHelper.SendSimpleEvent(Client,
                        fullName,
                        3,
                        500,
                        String.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
                }
            }
            catch (Exception exc)
            {
                // Errors, including the case where browser stayed null because its creation
                // failed, are traced with the current time and the client's full name through
                // System.Diagnostics.Trace.
                System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
            // Subscription needs both the IsStartScript flag and a bound value. An argument
            // without the flag can change without producing an event.
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow!=null) _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName!=null) _Value_UserName.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            // User-code shutdown runs first, and then the same conditions as at load decide each
            // Unadvise.
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow!=null) _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName!=null) _Value_UserName.Unadvise(this);
        }
        ObjectModelBrowser browser;
        private void _StartUserCode()
        {
            try
            {
                // If creation throws, the warning is logged and browser stays null.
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
        /// The sender is ignored, so a change to either subscribed value gives the same event.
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

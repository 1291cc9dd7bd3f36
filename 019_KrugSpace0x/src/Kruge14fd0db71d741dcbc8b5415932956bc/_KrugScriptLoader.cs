/*
 * Watches an upper limit and a user-name string that are bound as script arguments, and sends an
 * alarm-service event when a subscribed one changes. _KrugScriptLoad resolves both bound values by
 * fixed GUIDs and advises this object on those that exist and are flagged IsStartScript. It then
 * builds the object-model browser whose node MySendEvent reports as the source. OnAttributeChanged
 * passes every change to MySendEvent, and _Stop unadvises under the same conditions.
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

namespace Kruge14fd0db71d741dcbc8b5415932956bc
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;
        BoundValue _Hi;
        BoundValue _Value_UserName;
        /// <summary>
        /// This property is read-only. An unbound argument gives the value of a fresh Float-typed
        /// AttributeValue.
        /// </summary>
        public float Hi { get { if(_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; else return _Hi.GetValue().AsSingle; } }
        /// <summary>
        /// The setter writes through the bound value and is ignored when unbound. The getter then
        /// falls back to a fresh String-typed AttributeValue.
        /// </summary>
        public string Value_UserName { get { if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Value_UserName.GetValue().AsString; } set { if(_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); } }
        private void MySendEvent()
        {
            try
            {
                //получаем имя
                ObjectTreeNode node = browser.Node;
                // When the node's parent is a folder, no event is sent.
                if (!node.Parent.IsFolder)
                {
                    string fullName = node.FullName;
                    // The source is the node's full name, and 3 and 500 are handed to the helper
                    // unchanged. The text is the user name followed by a note that the upper
                    // warning limit was changed.
                    AlarmServiceHelper.SendSimpleEvent(Client,
                        fullName,
                        3,
                        500,
                        String.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
                }
            }
            catch (Exception exc)
            {
                // Exceptions here, including a null browser after its creation failed, are written
                // to System.Diagnostics.Trace with the time and the client's full name rather than
                // to Log.System.
                System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
            }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
            // Both the IsStartScript flag and a bound value are needed to subscribe. _Stop checks
            // the same pair, so every Advise gets one Unadvise.
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi!=null) _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName!=null) _Value_UserName.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi!=null) _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName!=null) _Value_UserName.Unadvise(this);
        }
        ObjectModelBrowser browser;
        private void _StartUserCode()
        {
            try
            {
                // On failure, the warning is logged and browser remains null.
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
                    // The sender is not checked, so either subscribed value changing produces the
                    // same event.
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

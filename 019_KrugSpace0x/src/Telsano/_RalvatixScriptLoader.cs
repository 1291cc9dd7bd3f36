/*
 * Sends an alarm-service event carrying Value_UserName and a fixed sentence whenever a subscribed
 * argument changes, HiHi included, though the HiHi value itself is never read. _KrugScriptLoad
 * looks up two bindings by GUID and subscribes to those flagged IsStartScript. Then _StartUserCode
 * creates the object-model browser that MySendEvent uses to find the source node. _Stop runs the
 * stop hook and unsubscribes.
 */
using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools;
/*ralvatix_using_section_begin*/
/*ralvatix_using_section_end*/
namespace Telsano
{
    /// <summary>
    /// _KrugScriptLoad must run before any other member.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;

        private BoundValue _Value_UserName;
        public string Value_UserName
        {
            get { return _Value_UserName != null ? _Value_UserName.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
            set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); }
        }

        private BoundValue _HiHi;
        /// <summary>
        /// HiHi is only watched for changes; its value never reaches the event.
        /// </summary>
        public float HiHi
        {
            get { return _HiHi != null ? _HiHi.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
        }

        /// <summary>
        /// This is the object-model browser created for Client; MySendEvent reads its Node for
        /// every event.
        /// </summary>
        private Krug.ObjectModel.ObjectModelBrowser browser;

        /*ralvatix_function_body_begin*/
        void MySendEvent()
        {
            try
            {
                // The source is the browser's node, not the descriptor's owners, and the event is
                // sent only when that node's parent is not a folder.
                var node = browser.Node;
                if (!node.Parent.IsFolder)
                {
                    string item = node.FullName;
                    // The id and priority are fixed. This overload takes a priority and a single
                    // string message instead of an object array.
                    const byte eventid = 3;
                    const ushort priority = 500;
                    // Example: a Value_UserName of "P1" produces "P1." followed by the fixed
                    // sentence.
                    string message = String.Format(
                        "{0}. Изменена верхняя предаварийная граница.",
                        Value_UserName);
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, item, eventid, priority, message);
                }
            }
            catch (Exception ex1)
            {
                // Errors, including a null browser or node, are traced with the time, the
                // descriptor name and the message, and are not rethrown.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex1.Message));
            }
        }
        /*ralvatix_function_body_end*/


        public void _KrugScriptLoad(ScriptModule module)
        {
            // Client is stored here and later passed both to the browser factory and to
            // SendSimpleEvent.
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));

            // Subscriptions are made before _StartUserCode creates the browser, so a change that
            // arrives in between finds browser still null.
            if (Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Advise(this);

            /*ralvatix_on_load_begin*/
            /*ralvatix_on_load_end*/

            _StartUserCode();
        }

        public void _Stop()
        {
            // The stop hook runs first, then Unadvise under the same tests as Advise.
            _StopUserCode();

            /*ralvatix_on_unload_begin*/
            /*ralvatix_on_unload_end*/

            if (Module.ArgumentEngine.GetArgument(new System.Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
        }

        void _StartUserCode()
        {
            // If CreateOnClient throws, the warning is logged and browser stays null, so later
            // events fail inside MySendEvent and are traced there.
            try
            {
                /*ralvatix_on_start_user_code_begin*/
                browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
                /*ralvatix_on_start_user_code_end*/
            }
            catch(Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
                /*ralvatix_on_stop_user_code_begin*/
                /*ralvatix_on_stop_user_code_end*/
            }
            catch(Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        
        }
        #region IValueChangedCallback Members
        /// <summary>
        /// Every notification from either watched argument sends one event; sender is not
        /// inspected.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                /*ralvatix_on_attribute_changed_begin*/
                MySendEvent();
                /*ralvatix_on_attribute_changed_end*/
            }
            catch(Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
        #endregion //IValueChangedCallback Members
    }
}

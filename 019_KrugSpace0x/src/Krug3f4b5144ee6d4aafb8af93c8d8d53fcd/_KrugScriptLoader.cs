/*
 * Watches a bound float limit and a bound user-name string. On any notification, it sends an
 * alarm-service event saying the upper warning limit was changed, naming the user. _KrugScriptLoad
 * stores the module and client, fetches both bound values by fixed argument ids, advises this
 * object on start-script ones, and then creates the ObjectModelBrowser MySendEvent depends on.
 * _Stop calls the user stop hook and then unadvises with the same tests used at load.
 */
namespace Krug3f4b5144ee6d4aafb8af93c8d8d53fcd
{
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;

    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        // Поля

        private ScriptDescriptor Client;
        /// <summary>
        /// Kept from _KrugScriptLoad so that _Stop can look up the same arguments again.
        /// </summary>
        private ScriptModule Module;

        /// <summary>
        /// Backs Hi; stays null if no bound value exists for its id.
        /// </summary>
        private BoundValue _Hi = null;
        private BoundValue _Value_UserName = null; 
        /// <summary>
        /// Filled in _StartUserCode; left null when creation fails.
        /// </summary>
        private ObjectModelBrowser browser = null;

        // Свойства

        public Single Hi
        {
            get
            {
                // With no bound value, the getter yields the value of a new AFloat AttributeValue
                // rather than failing.
                if (_Hi is null) return new AttributeValue(AttributeValue.TypeCode.AFloat).AsSingle;
                else
                    return _Hi.GetValue().AsSingle;
            }
        }

        public String Value_UserName
        {
            get
            {
                if (_Value_UserName is null) return new AttributeValue(AttributeValue.TypeCode.AString).AsString;
                else
                    return _Value_UserName.GetValue().AsString;
            }
            set
            {
                // Has no effect while the user name is unbound.
                if (!(_Value_UserName is null)) _Value_UserName.SetValue(new AttributeValue(value));
            }
        }

//User Code Started
       private void MySendEvent()
       {
          try
          {
             // The node comes from the browser created at start; a null browser makes this throw
             // into the catch below.
             Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;

             // A node whose parent is a folder sends nothing.
             if (!node.Parent.IsFolder)
             {
                string objectName = node.FullName;
                // The message is built at send time from the current user name followed by the
                // fixed text.
                AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, String.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
             }
          }
          catch (Exception Exc)
          {
             // The error is written to Trace with a timestamp, the client name and the message,
             // and is not rethrown.
             System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, Exc.Message));
          }
       } 

//User Code Finished

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor) module.Client;

            _Hi =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));

            _Value_UserName =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));

            // & does not short-circuit, so GetArgument is always called. Advise needs both a
            // start-script argument and a non-null bound value.
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript &
                !(_Hi is null)) _Hi.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript &
                !(_Value_UserName is null)) _Value_UserName.Advise(this);

            // The browser exists only after this call, which follows the subscriptions.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

            // Repeats the load condition so that unadvising pairs with the earlier advising.
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript &
                !(_Hi is null)) _Hi.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript &
                !(_Value_UserName is null)) _Value_UserName.Unadvise(this);
        }


        private void _StartUserCode()
        {
            try
            {
//User Code Started
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception error)
            {
                // A failed start is logged and swallowed, so the script still loads.
                Log.System.TraceData(TraceEventType.Warning, 0, error);
            }
        } // StartUserCode


        private void _StopUserCode()
        {
            try
            {
//User Code Finished

            }
            catch (Exception error)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, error);
            }
        } // StopUserCode

        /// <summary>
        /// Any advised value triggers the same event, because sender is never examined.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
 //User Code Started               
                MySendEvent();
 //User Code Finished
            }
            catch (Exception error)

            {
                Log.System.TraceData(TraceEventType.Warning, 0, error);
            }
        } // OnAttributeChanged
    } // class _KrugScriptLoader
}

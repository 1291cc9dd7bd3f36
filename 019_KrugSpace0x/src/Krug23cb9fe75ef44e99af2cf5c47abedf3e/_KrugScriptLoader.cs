/*
 * Watches a bound float limit and a bound user-name string. On each notification, it sends an
 * alarm-service event saying the upper pre-emergency limit was changed, with the user name in
 * front. _KrugScriptLoad caches the module and client, looks up both bound values by fixed ids,
 * advises this object on start-script ones, then creates the browser used by MySendEvent. _Stop
 * runs the user stop code and then reverses the subscriptions with the same conditions.
 */
namespace Krug23cb9fe75ef44e99af2cf5c47abedf3e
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

    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback,
        IStandartScript
    {
        // Поля
        private ScriptDescriptor Client;
        /// <summary>
        /// Assigned in _KrugScriptLoad and reused by _Stop to re-query the argument engine.
        /// </summary>
        private ScriptModule Module;
        /// <summary>
        /// Backs HiHi; null when the engine returns no bound value for its id.
        /// </summary>
        private BoundValue _HiHi = null;
        private BoundValue _Value_UserName = null; 
        /// <summary>
        /// Stays null if ObjectModelBrowser.CreateOnClient throws during start.
        /// </summary>
        private ObjectModelBrowser browser = null;

        // Свойства

        public Single HiHi
        {
            get
            {
                // Unbound reads fall back to the value of a new AFloat AttributeValue.
                if (_HiHi is null) return new AttributeValue(AttributeValue.TypeCode.AFloat).AsSingle;
                else
                    return _HiHi.GetValue().AsSingle;
            }
            set
            {
                // Writes are ignored while the limit is unbound.
                if (!(_HiHi is null)) _HiHi.SetValue(new AttributeValue(value));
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
        }

//User Code Started
       private void MySendEvent()
       {
          try
          {
             // If the browser was never created, this throws and the catch below traces it.
             Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;

             // Nodes under a folder are skipped; only other nodes raise an event.
             if (!node.Parent.IsFolder)
             {
                string objectName = node.FullName;
                // The current user name fills {0}; when unbound, the default string of a new
                // AString value is used.
                AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, String.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
             }
          }
          catch (Exception Exc)
          {
             // The exception is traced and swallowed here, so it never reaches
             // OnAttributeChanged's handler.
             System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, Exc.Message));
          }
       } 

//User Code Finished

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor) module.Client;

            _HiHi =
                ((ArgumentEngineWithBoundValues)
                    Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));

            _Value_UserName =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));

            // Both operands of & are evaluated, so GetArgument is called even when _HiHi is null.
            // The subscription needs a start-script argument and a bound value.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript &
                !(_HiHi is null)) _HiHi.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript &
                !(_Value_UserName is null)) _Value_UserName.Advise(this);

            // The browser is built only after both subscriptions exist.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

            // This mirrors the load test, so only subscriptions that were made are removed,
            // provided IsStartScript gives the same answer.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript &
                !(_HiHi is null)) _HiHi.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript &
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
                // Start errors are only logged, so the script keeps running without a browser.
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
        /// The sender is ignored, so a change to either advised value sends the same event.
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

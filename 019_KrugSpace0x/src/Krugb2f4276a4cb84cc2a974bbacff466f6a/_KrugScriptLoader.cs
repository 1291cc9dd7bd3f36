/*
 * Watches a bound float limit and a bound user-name string. Whenever an advised one changes, it
 * sends an alarm-service event saying the lower warning limit was changed, prefixed with the user
 * name. _KrugScriptLoad records the module and client, resolves both bound values by fixed ids,
 * advises this object on start-script ones, and finally creates the ObjectModelBrowser that
 * MySendEvent uses. _Stop runs the user stop hook and then unadvises under the same conditions.
 */
namespace Krugb2f4276a4cb84cc2a974bbacff466f6a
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
        /// Kept from load; _Stop looks up the arguments through it again.
        /// </summary>
        private ScriptModule Module;
        /// <summary>
        /// Backs Low; null if the engine returns no bound value for its id.
        /// </summary>
        private BoundValue _Low = null;
        private BoundValue _Value_UserName = null; 
        /// <summary>
        /// Null until _StartUserCode succeeds, and stays null if creation throws.
        /// </summary>
        private ObjectModelBrowser browser = null;

        // Свойства

        public Single Low
        {
            get
            {
                // Unbound reads return the value of a newly made AFloat AttributeValue.
                if (_Low is null) return new AttributeValue(AttributeValue.TypeCode.AFloat).AsSingle;
                else
                    return _Low.GetValue().AsSingle;
            }
            set
            {
                // Writes are ignored while the limit is unbound.
                if (!(_Low is null)) _Low.SetValue(new AttributeValue(value));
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
             // Relies on the browser from start; if it is null, the throw lands in this method's
             // catch.
             Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;

             // Events are sent only for nodes whose parent is not a folder.
             if (!node.Parent.IsFolder)
             {
                string objectName = node.FullName;
                // The user name is read when the event is sent, so the text reflects its current
                // value.
                AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, String.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
             }
          }
          catch (Exception Exc)
          {
             // Errors are traced with time, client name and message, then swallowed, so the
             // caller's catch is not reached.
             System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, Exc.Message));
          }
       } 

//User Code Finished

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor) module.Client;

            _Low =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));

            _Value_UserName =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));

            // Because & evaluates both sides, GetArgument runs even when _Low is null. Advise
            // requires a start-script argument and a bound value.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript &
                !(_Low is null)) _Low.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript &
                !(_Value_UserName is null)) _Value_UserName.Advise(this);

            // The browser is created only after the subscriptions.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

            // Mirrors the load condition so only subscriptions actually made are removed, if
            // IsStartScript has not changed.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript &
                !(_Low is null)) _Low.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript &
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
                // Start failures are logged as warnings, leaving the script loaded without a
                // browser.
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
        /// Any advised value's change sends the same event; sender is not consulted.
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

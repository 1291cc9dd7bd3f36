/*
 * Watches a bound float limit and a bound user-name string. Whenever an advised one changes, it
 * sends an alarm-service event saying the lower pre-emergency limit was changed, prefixed with the
 * user name. _KrugScriptLoad stores the module and client, resolves both bound values by fixed
 * argument ids, advises this object on the start-script ones, and only then creates the
 * ObjectModelBrowser that MySendEvent reads. _Stop removes the subscriptions using the same tests.
 */
namespace Krug0b424f1bb96d44e78bdd47528bceaf95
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
        /// Set once in _KrugScriptLoad; _Stop reads its ArgumentEngine again, so load must run
        /// first.
        /// </summary>
        private ScriptModule Module;

        /// <summary>
        /// Null until load, and stays null if the engine yields no bound value for the id.
        /// </summary>
        private BoundValue _LowLow = null;
        private BoundValue _Value_UserName = null; 
        /// <summary>
        /// If creation in _StartUserCode throws, this stays null, and every later event attempt
        /// ends in MySendEvent's catch.
        /// </summary>
        private ObjectModelBrowser browser = null;

        // Свойства

        public Single LowLow
        {
            get
            {
                // When unbound, the getter returns the value of a freshly built AFloat
                // AttributeValue instead of throwing.
                if (_LowLow is null) return new AttributeValue(AttributeValue.TypeCode.AFloat).AsSingle;
                else return _LowLow.GetValue().AsSingle;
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
                // Writes are dropped silently when the name is unbound.
                if (!(_Value_UserName is null)) _Value_UserName.SetValue(new AttributeValue(value));
            }
        }

//User Code Started
       private void MySendEvent()
       {
          try
          {
             Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;

             // Only a node whose parent is not a folder produces an event.
             if (!node.Parent.IsFolder)
             {
                string objectName = node.FullName;
                // Value_UserName is read at send time, so the text carries the current name.
                AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, String.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
             }
          }
          catch (Exception Exc)
          {
             // Failures are traced with the time, the client's full name and the message, and are
             // not rethrown, so OnAttributeChanged's catch never sees them.
             System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, Exc.Message));
          }
       } 

//User Code Finished

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor) module.Client;

            _LowLow =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));

            _Value_UserName =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));

            // The non-short-circuit & evaluates both sides, so GetArgument runs even when the
            // bound value is null. Advise happens only for a start-script argument with an
            // existing value.
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript &
                !(_LowLow is null)) _LowLow.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript &
                !(_Value_UserName is null)) _Value_UserName.Advise(this);

            _StartUserCode();
        }

        public void _Stop()

        {
            // User stop code runs before the subscriptions are removed.
            _StopUserCode();

            // Same test as in load, so each Unadvise matches an earlier Advise while IsStartScript
            // is unchanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript &
                !(_LowLow is null)) _LowLow.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript &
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
                // Logged as a warning and swallowed, so loading completes even without a browser.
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
        /// The sender is not inspected, so a change of either advised value sends the same event.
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

/*
 * Sends a simple event through AlarmServiceHelper whenever the bound Low value or Value_UserName
 * changes. The event carries a Russian text saying the lower warning limit was changed. The host
 * calls _KrugScriptLoad, which stores the module and client and resolves both bound values by
 * argument GUID. It subscribes this object to the start-script ones and then creates an
 * ObjectModelBrowser on the client. Notifications reach OnAttributeChanged, which calls
 * MySendEvent, and _Stop removes the subscriptions.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Krug.Tools;
using Krug.ObjectModel;
namespace Krug420146e7eabc4b089c2954fbb3bc56dc
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// Set once by _KrugScriptLoad and read by every other member, so nothing else may run
        /// before the load.
        /// </summary>
        Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; Krug.Tools.Scripting.ScriptModule Module;
        Krug.Tools.Binding.BoundValue _Low;
        Krug.Tools.Binding.BoundValue _Value_UserName;
        /// <summary>
        /// Reads 0 while no bound value was resolved; the setter writes through and does nothing
        /// when unbound.
        /// </summary>
        public float Low { get { if (_Low == null) return (0f); else return _Low.GetValue().AsSingle;} set { if (_Low != null) _Low.SetValue(new AttributeValue(value));} }
        /// <summary>
        /// Empty when unbound, in which case the event text begins with ". ".
        /// </summary>
        public string Value_UserName { get { if (_Value_UserName == null) return (""); else return _Value_UserName.GetValue().AsString; } }
        //---------------------------------------------------------------------------
        Krug.ObjectModel.ObjectModelBrowser browser;
        //---------------------------------------------------------------------------
        private void MySendEvent()
        {
          try
          {
            var node = browser.Node;
            // No event goes out when the parent of the browser's node is a folder; the method then
            // just returns.
            if (!node.Parent.IsFolder)
            {
              String key = node.FullName;
              // Example: with Value_UserName "TT-101" the text is "TT-101. " plus the fixed
              // sentence; the node's full name is the key, and 3 and 500 are passed unchanged.
              Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,key,3,500,String.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
            }
          }
          catch (Exception ex)
          {
            // Any failure, such as a browser left null by _StartUserCode, is written to Trace with
            // the time, client name and message and is not rethrown.
            System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
          }
        }
        //---------------------------------------------------------------------------
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module; 
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
            _Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
            _Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
            // Subscribes only values that were resolved and whose argument is marked start-script;
            // _Stop applies the same test to remove exactly these.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            // Runs after the subscriptions, so until it returns browser is null and a notification
            // would end in MySendEvent's catch.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        }
        //---------------------------------------------------------------------------
        private void _StartUserCode()
        {
            try
            {
                // If creation throws, a warning is logged and browser stays null.
                browser = ObjectModelBrowser.CreateOnClient(this.Client);
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
        //---------------------------------------------------------------------------
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// sender is not inspected: a change of either subscribed value sends the same event.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
                MySendEvent();
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}

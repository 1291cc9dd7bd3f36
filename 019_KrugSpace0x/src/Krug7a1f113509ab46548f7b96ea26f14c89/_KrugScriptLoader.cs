/*
 * Sends a simple event when LowLow or Value_UserName changes, with a Russian text saying the lower
 * pre-alarm limit was changed. _KrugScriptLoad keeps the module and client and resolves both bound
 * values by argument GUID. It subscribes to those marked start-script and then builds an
 * ObjectModelBrowser on the client. Every notification goes from OnAttributeChanged to
 * MySendEvent. _Stop withdraws the subscriptions.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Krug.Tools;
using Krug.ObjectModel;
namespace Krug7a1f113509ab46548f7b96ea26f14c89
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// Both are set only by _KrugScriptLoad and must be in place before any other member runs.
        /// </summary>
        Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; Krug.Tools.Scripting.ScriptModule Module;
        Krug.Tools.Binding.BoundValue _LowLow;
        Krug.Tools.Binding.BoundValue _Value_UserName;
        /// <summary>
        /// Returns 0 when no bound value was resolved; LowLow offers no setter.
        /// </summary>
        public float LowLow { get { if (_LowLow == null) return (0f); else return _LowLow.GetValue().AsSingle; } }
        /// <summary>
        /// Empty when unbound; the setter writes through the bound value and does nothing if it is
        /// null.
        /// </summary>
        public string Value_UserName { get { if (_Value_UserName == null) return (""); else return _Value_UserName.GetValue().AsString; } set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); } }
        //---------------------------------------------------------------------------
        Krug.ObjectModel.ObjectModelBrowser browser;
        //---------------------------------------------------------------------------
        private void MySendEvent()
        {
          try
          {
            var node = browser.Node;
            // The event is skipped when the node's parent is a folder.
            if (!node.Parent.IsFolder)
            {
              String key = node.FullName;
              // With Value_UserName "L-3" the message is "L-3. " plus the fixed sentence and the
              // key is the node's full name; 3 and 500 go through unchanged.
              Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,key,3,500,String.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
            }
          }
          catch (Exception ex)
          {
            // A failure such as a null browser or node is traced with time, client name and
            // message and swallowed here.
            System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
          }
        }
        //---------------------------------------------------------------------------
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module; 
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
            _LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
            _Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
            // Only resolved values with a start-script argument are subscribed; _Stop tests the
            // same conditions when unsubscribing.
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            // Called after the Advise calls, so browser is still null until this returns.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        }
        //---------------------------------------------------------------------------
        private void _StartUserCode()
        {
            try
            {
                // On failure a warning is logged and browser remains null, making every later
                // MySendEvent end in its catch.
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
        /// The same event is sent regardless of which subscribed value changed.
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

/*
 * Sends a simple event when HiHi or Value_UserName changes, with a Russian text saying the upper
 * pre-alarm limit was changed. Loading stores the module and client and resolves both bound values
 * from their argument GUIDs. It then subscribes this object to the start-script ones and finally
 * creates an ObjectModelBrowser for the client. OnAttributeChanged forwards each notification to
 * MySendEvent. _Stop ends the subscriptions again.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Krug.Tools;
using Krug.ObjectModel;
namespace Krug7799fc2dee1c410fa4640f5966cc7fd4
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// Assigned only in _KrugScriptLoad; every other member depends on them being set.
        /// </summary>
        Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; Krug.Tools.Scripting.ScriptModule Module;
        Krug.Tools.Binding.BoundValue _HiHi;
        Krug.Tools.Binding.BoundValue _Value_UserName;
        /// <summary>
        /// Gives 0 when unbound; writing goes through the bound value and is skipped when it is
        /// null.
        /// </summary>
        public float HiHi { get { if (_HiHi == null) return (0f); else return _HiHi.GetValue().AsSingle; } set { if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); } }
        /// <summary>
        /// An unbound name yields an empty string, leaving the event text starting with ". ".
        /// </summary>
        public string Value_UserName { get { if (_Value_UserName == null) return (""); else return _Value_UserName.GetValue().AsString; } }
        /// <summary>
        /// Created in _StartUserCode and null if that creation failed.
        /// </summary>
        Krug.ObjectModel.ObjectModelBrowser browser;
        //---------------------------------------------------------------------------
        private void MySendEvent()
        {
          try
          {
            var node = browser.Node;
            // Events are sent only for a node whose parent is not a folder; otherwise nothing
            // happens.
            if (!node.Parent.IsFolder)
            {
              String key = node.FullName;
              // For Value_UserName "P-7" the text reads "P-7. " followed by the fixed sentence,
              // keyed by the node's full name; 3 and 500 are passed as written.
              Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,key,3,500,String.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
            }
          }
          catch (Exception ex)
          {
            // Errors are traced with time, client name and message rather than thrown, so
            // OnAttributeChanged's own catch is not reached by them.
            System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
          }
        }
        //---------------------------------------------------------------------------
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module; 
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
            _HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            _Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
            // Advise only when the argument is start-script and its bound value resolved.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            // The browser is made after subscribing; a change handled before this point finds
            // browser null and is traced by MySendEvent.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Same conditions as at load, so each subscription made there is cancelled.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        }
        //---------------------------------------------------------------------------
        private void _StartUserCode()
        {
            try
            {
                // A failure is logged as a warning and leaves browser null.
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
        /// Does not look at sender, so either value's change produces the same event.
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

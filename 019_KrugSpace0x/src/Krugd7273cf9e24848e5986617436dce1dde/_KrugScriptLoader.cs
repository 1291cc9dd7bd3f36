/*
 * Sends a simple event when Hi or Value_UserName changes, with a Russian text saying the upper
 * warning limit was changed. At load the module and client are stored and both bound values are
 * fetched by argument GUID. This object is then registered for change callbacks on the
 * start-script ones, and an ObjectModelBrowser is created for the client. OnAttributeChanged hands
 * each callback to MySendEvent. _Stop unregisters the callbacks.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Krug.Tools;
using Krug.ObjectModel;
namespace Krugd7273cf9e24848e5986617436dce1dde
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// Set in _KrugScriptLoad and used by all other members, so they must not be called
        /// earlier.
        /// </summary>
        Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client; Krug.Tools.Scripting.ScriptModule Module;
        Krug.Tools.Binding.BoundValue _Hi;
        Krug.Tools.Binding.BoundValue _Value_UserName;
        /// <summary>
        /// 0 when unbound; Hi can only be read here.
        /// </summary>
        public float Hi { get { if (_Hi == null) return (0f); else return _Hi.GetValue().AsSingle; } }
        /// <summary>
        /// An unbound name reads as an empty string, and writes to it are then ignored.
        /// </summary>
        public string Value_UserName { get { if (_Value_UserName == null) return (""); else return _Value_UserName.GetValue().AsString; } set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); } }
        Krug.ObjectModel.ObjectModelBrowser browser;
        //---------------------------------------------------------------------------
        private void MySendEvent()
        {
          try
          {
            var node = browser.Node;
            // A node whose parent is a folder produces no event.
            if (!node.Parent.IsFolder)
            {
              String key = node.FullName;
              // Value_UserName "H-2" gives "H-2. " followed by the fixed sentence, sent with the
              // node's full name as key; 3 and 500 are fixed arguments.
              Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,key,3,500,String.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
            }
          }
          catch (Exception ex)
          {
            // Exceptions, including a null browser, are traced with time, client name and message
            // and not passed on.
            System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
          }
        }
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module; 
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
            _Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
            _Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
            // Requires both a start-script argument and a resolved bound value before subscribing.
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            // browser is created only after subscribing, so it is null until this call finishes.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // The conditions match those at load, so each registration is undone.
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        }
        //---------------------------------------------------------------------------
        private void _StartUserCode()
        {
            try
            {
                // If this throws, a warning is logged and browser stays null.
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
        /// sender is unused; any subscribed change sends the same event.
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

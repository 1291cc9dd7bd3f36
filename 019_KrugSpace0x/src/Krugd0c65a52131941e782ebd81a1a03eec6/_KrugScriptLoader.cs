/*
 * Sends an alarm-service event whenever the bound user-name text or the single-precision Hi value
 * changes. At load, the client descriptor is taken from the module and both bound values are
 * resolved by GUID. This object is attached as the change callback to each value whose argument is
 * IsStartScript, and the object-model browser is created afterwards. MySendEvent, run for every
 * notification, emits an event unless the browsed node's parent is a folder. _Stop invokes the
 * stop hook and then detaches the callbacks with the same tests.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.ObjectModel;
using Krug.ObjectModel.Alarms;
using Krug.ObjectModel.Controls;
using Krug.ObjectModel.ObjectFolders;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Metasystem;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ChangeObjects;
using Krug.ObjectModel.Validation;
using Krug.Tools.Reports;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.ReportManaging;
using Krug.Tools.Imported;
using Krug.Tools.Logging;
using Krug.Tools.TimeScripting;
using Krug.Tools.Formatting;
using Krug.Tools.Calculating;
using Krug.Tools.Scripting.Arguments;
using ScriptType = Krug.ObjectModel.ScriptManaging.ScriptDescriptor;

using Krug.ObjectModel.AlarmServiceInterfaces;
using System.Diagnostics;

namespace Krugd0c65a52131941e782ebd81a1a03eec6
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        public string Value_UserName
        {
            get
            {
                // When nothing is bound, the getter returns the default text of a fresh
                // String-typed AttributeValue, which still yields a message prefix.
                return _Value_UserName == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Value_UserName.GetValue().AsString;
            }
            set
            {
                // An unbound argument ignores the assignment.
                if (_Value_UserName != null)
                    _Value_UserName.SetValue(new AttributeValue(value));
            }
        }

        public float Hi
        {
            get
            {
                // This is read-only and falls back to the Single default. The event text does not
                // include it; its changes only cause a notification.
                return _Hi == null ? (new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _Hi.GetValue().AsSingle;
            }
        }

        private BoundValue _Value_UserName;
        private BoundValue _Hi;
        /// <summary>
        /// The browser is assigned once in _StartUserCode. A failed creation leaves it null, and
        /// MySendEvent then throws on browser.Node and traces the error.
        /// </summary>
        private ObjectModelBrowser browser;

        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // No event is sent for nodes whose parent is a folder.
                if (!node.Parent.IsFolder)
                {
                    string name = node.FullName;
                    // The message is Value_UserName, a period, and fixed text saying the upper
                    // warning limit changed. The 3 and 500 are passed through unchanged.
                    AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, String.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
                }
            }
            catch (Exception ex)
            {
                // The trace line carries the time, the client's full name and the exception
                // message. Nothing is rethrown.
                Trace.WriteLine(String.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
            }
        }

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            // Each GUID must stay identical here, in the IsStartScript test and in _Stop, since it
            // is the only link to its argument.
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));

            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
                _Hi.Advise(this);

            // The callbacks are already attached at this point, so a change before the browser
            // exists produces only a trace entry.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

            // These conditions match load exactly, so every Advise gets its Unadvise.
            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
                _Hi.Unadvise(this);
        }

        void _StartUserCode()
        {
            try
            {
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception ex)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }

        void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }

        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
                MySendEvent();
            }
            catch (Exception ex)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
            }
        }
    }
}

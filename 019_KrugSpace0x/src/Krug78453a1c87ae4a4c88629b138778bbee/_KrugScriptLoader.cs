/*
 * Reports an event to the alarm service whenever the user-name text or the single-precision LowLow
 * value changes. _KrugScriptLoad reads the client descriptor from the module and fetches both
 * bound values by GUID. It subscribes this object to each value whose argument has IsStartScript
 * set and then creates the object-model browser. Each notification calls MySendEvent, which skips
 * nodes that sit directly under a folder. _Stop calls the stop hook first and then unsubscribes
 * under identical conditions.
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

namespace Krug78453a1c87ae4a4c88629b138778bbee
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        public string Value_UserName
        {
            get
            {
                // An unbound argument yields the default string of a new String-typed
                // AttributeValue, so the message prefix is still produced.
                return _Value_UserName == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Value_UserName.GetValue().AsString;
            }
            set
            {
                // When the argument is unbound, the value is discarded.
                if (_Value_UserName != null)
                    _Value_UserName.SetValue(new AttributeValue(value));
            }
        }

        public float LowLow
        {
            get
            {
                // This is read-only, with the Single-typed default when unbound. It is not part of
                // the message; it matters here only as a source of change notifications.
                return _LowLow == null ? (new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle : _LowLow.GetValue().AsSingle;
            }
        }

        private BoundValue _Value_UserName;
        private BoundValue _LowLow;
        /// <summary>
        /// The browser is created in _StartUserCode. If that creation throws, the field stays null
        /// and each later MySendEvent ends in its trace-only catch.
        /// </summary>
        private ObjectModelBrowser browser;

        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // The event is sent only when the node's parent is not a folder.
                if (!node.Parent.IsFolder)
                {
                    string name = node.FullName;
                    // The message combines Value_UserName with fixed text reporting that the lower
                    // pre-alarm limit changed. The arguments 3 and 500 go through as given.
                    AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, String.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
                }
            }
            catch (Exception ex)
            {
                // Exceptions end here, written to the trace with the time and the client's name,
                // and are not rethrown.
                Trace.WriteLine(String.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
            }
        }

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            // The same GUID selects both the bound value and, below, its argument descriptor. Keep
            // the copies in load and _Stop identical.
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));

            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
                _LowLow.Advise(this);

            // Because this follows the Advise calls, a change that arrives before the browser is
            // built is traced rather than sent.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

            // These mirror the load-time checks, so unsubscribing matches subscribing one for one.
            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
                _LowLow.Unadvise(this);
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

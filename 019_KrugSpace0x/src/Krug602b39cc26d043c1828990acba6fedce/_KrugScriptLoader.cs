/*
 * Sends an alarm-service event whenever a watched attribute changes, as long as the browsed
 * object's parent node is not a folder. At load, the script module supplies the client descriptor
 * and two bound values looked up by GUID. Each value whose argument is marked IsStartScript gets
 * this object registered as its change callback, and then the object-model browser is created.
 * Every change notification runs MySendEvent, which reads the browser node and the current
 * Value_UserName text. _Stop removes the registrations under the same checks.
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

namespace Krug602b39cc26d043c1828990acba6fedce
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private Krug.Tools.Scripting.ScriptModule Module;

        public string Value_UserName
        {
            get
            {
                // With no bound value, the getter returns the default of a fresh String-typed
                // AttributeValue instead of throwing, so the event message still gets a prefix.
                return _Value_UserName == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Value_UserName.GetValue().AsString;
            }
            set
            {
                // When the argument was not bound, writes are dropped without any error.
                if (_Value_UserName != null)
                    _Value_UserName.SetValue(new AttributeValue(value));
            }
        }

        public string Description
        {
            get
            {
                return _Description == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Description.GetValue().AsString;
            }
        }

        private BoundValue _Value_UserName;
        private BoundValue _Description;
        /// <summary>
        /// Only _StartUserCode sets this field. If creation threw, it stays null, MySendEvent then
        /// fails on browser.Node, and its own catch traces the error.
        /// </summary>
        private ObjectModelBrowser browser;

        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // An event is sent only when the node's parent is not a folder; in any other case
                // the change passes with no output.
                if (!node.Parent.IsFolder)
                {
                    string name = node.FullName;
                    // The message is the current Value_UserName, a period, and fixed text saying
                    // the parameter description changed. The two numeric arguments are passed as
                    // they stand.
                    AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, String.Format("{0}. Изменено описание параметра.", Value_UserName));
                }
            }
            catch (Exception ex)
            {
                // Failures go to the diagnostics trace with the current time and the client's full
                // name and are not rethrown, so the catch in OnAttributeChanged rarely sees them.
                Trace.WriteLine(String.Format("{0} - {1}::{2}", System.DateTime.Now, Client.FullName, ex.Message));
            }
        }

        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            // Each GUID names one script argument. The same GUID must appear here, in the
            // IsStartScript check below and in _Stop, or the registration and its removal would
            // refer to different arguments.
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
                _Description.Advise(this);

            // This runs after the registrations. A notification that arrives before the browser
            // exists therefore reaches MySendEvent with a null browser and is only traced.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

            // These conditions mirror those in _KrugScriptLoad, so each callback registered at
            // load is removed here. Changing one side alone would leave a registration in place
            // after stop.
            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
                _Description.Unadvise(this);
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

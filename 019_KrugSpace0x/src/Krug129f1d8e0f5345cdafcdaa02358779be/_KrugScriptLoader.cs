/*
 * Watches a bound numeric limit and a bound user-name string. When a watched value changes, it
 * sends a simple alarm-service event whose Russian text says the lower warning limit was changed,
 * prefixed with the current user name. _KrugScriptLoad stores the module and its client and
 * resolves both bound values by argument GUID. It then subscribes this object to those whose
 * arguments are flagged IsStartScript, and last creates the object-model browser used to locate
 * the node. Each notification arrives in OnAttributeChanged and goes on to MySendEvent, and _Stop
 * removes the subscriptions under the same conditions.
 */
namespace Krug129f1d8e0f5345cdafcdaa02358779be
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Drawing.Imaging;
    using Microsoft.CSharp;
    using System.Xml.Serialization;

    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Krug.Tools;
    using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.Tools.Scripting.UserScriptManaging;
    using Krug.Tools.Unit;
    using Krug.Tools.Logging;
    using Krug.Tools.Databases;
    using Krug.Tools.Databases.Filtering;
    using Krug.Tools.Binding;
    using Krug.Tools.Reports;
    using Krug.Tools.Units;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Trees;
    using Krug.ObjectModel.Sources;
    using Krug.ObjectModel.ScriptManaging;
    using Krug.ObjectModel.ComParameterServices;
    using Krug.ObjectModel.HistorianClient;
    using Krug.ObjectModel.ReportServiceInterfaces;
    using Krug.ObjectModel.Reports;
    using Krug.ObjectModel.AlarmServiceInterfaces;
    using Krug.ObjectModel.Storages.ProgramSettingStorage;

    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {

        /// <summary>
        /// Host-supplied descriptor; it is passed as the event source and its FullName appears in
        /// trace output.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Stays null when the argument engine holds no bound value for the GUID, so every member
        /// that uses it checks for null first.
        /// </summary>
        private BoundValue _Low;

        private BoundValue _Value_UserName;


        public float Low
        {
            // With no bound value the getter returns the single-precision reading of a fresh
            // Float32 AttributeValue, giving callers a typed default instead of an exception.
            get {
                  if ((_Low == null))
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                  return _Low.GetValue().AsSingle;
            }
            // Writes are dropped silently when no bound value was resolved.
            set {
                  if ((_Low != null))
                    _Low.SetValue(new AttributeValue(value));
            }
        }

        public string Value_UserName
        {
            get {
                  if ((_Value_UserName == null))
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                  return _Value_UserName.GetValue().AsString;
            }
        }
        /// <summary>
        /// Set in _StartUserCode; its Node supplies the parent check and the FullName used for the
        /// event.
        /// </summary>
        private ObjectModelBrowser browser;

        /// <summary>
        /// The user name fills {0}, so a user name of X gives "X." followed by the message. Any
        /// exception, including the one raised when browser was never created, is caught and
        /// written to Trace as time, client name and message.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // No event is sent when the node's parent is a folder.
                if (! node.Parent.IsFolder)
                {
                    string moduleName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, moduleName, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница."
                                , Value_UserName));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0} - {1}::{2}"
                                , DateTime.Now, Client.FullName, ex.Message));
            }
        }

        /// <summary>
        /// The bound values must be resolved before they can be advised. The cast to
        /// ArgumentEngineWithBoundValues throws InvalidCastException, not caught here, if the
        /// engine is of another kind.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)(module.Client);
            _Low = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")));
            _Value_UserName = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("87625f0f-4653-4e42-a2c3-d64415c83300")));
            // Only arguments flagged IsStartScript subscribe this object, so changes to any other
            // argument never reach OnAttributeChanged.
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript))
                if ((_Low != null))
                    _Low.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript))
                if ((_Value_UserName != null))
                    _Value_UserName.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// Runs the stop hook first, then unsubscribes under the same conditions used at load, so
        /// each Advise gets a matching Unadvise.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript))
                if ((_Low != null))
                    _Low.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript))
                if ((_Value_UserName != null))
                    _Value_UserName.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
                // If creation fails, the warning is logged and browser stays null; loading still
                // completes.
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception E)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }
        /// <summary>
        /// The try block is empty, so this hook currently does nothing.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception E)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }

        /// <summary>
        /// The sender is ignored, so a change to either the limit or the user name sends the same
        /// event.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                MySendEvent();
            }
            catch (Exception E)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }

    }
}

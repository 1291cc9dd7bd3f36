/*
 * Watches a bound numeric limit and a bound user-name string. On any subscribed change, it sends
 * an alarm-service event whose Russian text reports that the lower pre-emergency limit was
 * changed, prefixed with the user name. _KrugScriptLoad keeps the module and client and looks up
 * both bound values by argument GUID. It advises this object only for arguments flagged
 * IsStartScript and then builds the object-model browser. OnAttributeChanged forwards every
 * notification to MySendEvent, and _Stop first runs the empty stop hook and then unadvises under
 * the same conditions.
 */
namespace Krug61e8964e06bb4378b11fce52066f8aba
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
        /// Descriptor taken from the module; used as the event source and named in trace lines.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Null when no bound value exists for the GUID; LowLow then falls back to a default.
        /// </summary>
        private BoundValue _LowLow;

        private BoundValue _Value_UserName;


        public float LowLow
        {
            get {
                  // Without a bound value the getter yields the AsSingle of a new Float32
                  // AttributeValue rather than throwing.
                  if ((_LowLow == null))
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                  return _LowLow.GetValue().AsSingle;
            }
        }

        public string Value_UserName
        {
            get {
                  if ((_Value_UserName == null))
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                  return _Value_UserName.GetValue().AsString;
            }
            // Silently ignores writes when the bound value was not resolved.
            set {
                  if ((_Value_UserName != null))
                    _Value_UserName.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Created in _StartUserCode and read on every event; it stays null if creation failed.
        /// </summary>
        private ObjectModelBrowser browser;

        /// <summary>
        /// Formats the current Value_UserName into {0}, e.g. user name Y produces "Y." and then the
        /// message. Exceptions, including one from a null browser, end in a Trace line of time,
        /// client FullName and message.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // The event goes out only when the node's parent is not a folder; otherwise the
                // change passes without effect.
                if (! node.Parent.IsFolder)
                {
                    string moduleName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, moduleName, 3, 500, string.Format("{0}. Изменена нижняя предаварийная граница."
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
        /// Order matters: bound values are fetched before they are advised, and the browser is
        /// created last. A failed cast of the argument engine is not caught here.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)(module.Client);
            _LowLow = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")));
            _Value_UserName = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("01df5b50-825d-4db8-97a3-610b272d99e2")));
            // Subscription depends on each argument's IsStartScript flag; unflagged arguments
            // never trigger OnAttributeChanged.
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript))
                if ((_LowLow != null))
                    _LowLow.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript))
                if ((_Value_UserName != null))
                    _Value_UserName.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// Mirrors the load conditions exactly, so only the subscriptions that were made are
        /// removed.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript))
                if ((_LowLow != null))
                    _LowLow.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript))
                if ((_Value_UserName != null))
                    _Value_UserName.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
                // A creation failure is logged as a warning and leaves browser null instead of
                // stopping the load.
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception E)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }
        /// <summary>
        /// The try block is empty, so nothing runs here.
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
        /// Callback for every advised bound value; sender is unused, so either argument produces
        /// the identical event.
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

/*
 * Watches a bound numeric limit and a bound user-name string. Whenever a subscribed value changes,
 * it sends an alarm-service event whose Russian text says the upper pre-emergency limit was
 * changed, preceded by the user name. _KrugScriptLoad records the module and client and fetches
 * both bound values by argument GUID. It advises this object only for arguments flagged
 * IsStartScript and creates the object-model browser last. Notifications reach OnAttributeChanged
 * and then MySendEvent, and _Stop reverses the subscriptions under identical conditions.
 */
namespace Krugc67d17948abb4aefa8a09e44079989a8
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
        /// Module client cast to a descriptor; used as the event source and in trace text.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Null if no bound value matches the GUID; both accessors of HiHi check for that.
        /// </summary>
        private BoundValue _HiHi;

        private BoundValue _Value_UserName;


        public float HiHi
        {
            get {
                  // Without a bound value the getter returns the AsSingle of a new Float32
                  // AttributeValue instead of throwing.
                  if ((_HiHi == null))
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                  return _HiHi.GetValue().AsSingle;
            }
            // Writes are discarded when the bound value is missing.
            set {
                  if ((_HiHi != null))
                    _HiHi.SetValue(new AttributeValue(value));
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
        /// Built in _StartUserCode; null when creation failed.
        /// </summary>
        private ObjectModelBrowser browser;

        /// <summary>
        /// Puts Value_UserName at {0}; user name W yields "W." then the text. A null browser or any
        /// other failure is caught and traced as time, client FullName and message.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // Sends nothing when the node's parent is a folder.
                if (! node.Parent.IsFolder)
                {
                    string moduleName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, moduleName, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница."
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
        /// The steps run in order: store the module, resolve the bound values, advise them, then
        /// create the browser. An engine that is not ArgumentEngineWithBoundValues makes the cast
        /// throw here, uncaught.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)(module.Client);
            _HiHi = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")));
            _Value_UserName = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")));
            // Advise happens only for IsStartScript arguments; other arguments never reach
            // OnAttributeChanged.
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript))
                if ((_HiHi != null))
                    _HiHi.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript))
                if ((_Value_UserName != null))
                    _Value_UserName.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// Repeats the load-time checks so exactly the subscriptions made at load are removed,
        /// after the stop hook.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript))
                if ((_HiHi != null))
                    _HiHi.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript))
                if ((_Value_UserName != null))
                    _Value_UserName.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
                // If this throws, the warning is logged, browser stays null and loading completes.
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception E)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }
        /// <summary>
        /// The try block is empty; no stop work is done.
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
        /// The sender parameter is unused, so any advised argument triggers the same event.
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

/*
 * Watches a bound numeric limit and a bound user-name string. On each subscribed change, it sends
 * an alarm-service event whose Russian text reports that the upper warning limit was changed, led
 * by the user name. _KrugScriptLoad saves the module and client and resolves both bound values by
 * argument GUID. It advises this object for arguments flagged IsStartScript and finally creates
 * the object-model browser. The host calls OnAttributeChanged, which delegates to MySendEvent;
 * _Stop calls the empty stop hook and then unadvises under the same conditions.
 */
namespace Krug80b0e753e9a341909511fee6c9510afc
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
        /// Client descriptor of the module; serves as the event source and as the name in trace
        /// output.
        /// </summary>
        private ScriptDescriptor Client;
        private ScriptModule Module;

        /// <summary>
        /// Left null when the engine has no bound value for this GUID, which Hi guards against.
        /// </summary>
        private BoundValue _Hi;

        private BoundValue _Value_UserName;


        public float Hi
        {
            get {
                  // Missing bound value gives the AsSingle of a new Float32 AttributeValue, a
                  // typed default instead of an exception.
                  if ((_Hi == null))
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                  return _Hi.GetValue().AsSingle;
            }
        }

        public string Value_UserName
        {
            get {
                  if ((_Value_UserName == null))
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                  return _Value_UserName.GetValue().AsString;
            }
            // No effect when the bound value was not resolved.
            set {
                  if ((_Value_UserName != null))
                    _Value_UserName.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Assigned in _StartUserCode; remains null if CreateOnClient threw.
        /// </summary>
        private ObjectModelBrowser browser;

        /// <summary>
        /// The message gets the user name at {0}; a user name Z gives "Z." before the text. Any
        /// exception here, a null browser included, becomes a Trace line with time, client FullName
        /// and message.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                // Skips sending when the node's parent is a folder.
                if (! node.Parent.IsFolder)
                {
                    string moduleName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, moduleName, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница."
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
        /// Bound values are resolved before advising, then the browser is built. The cast to
        /// ArgumentEngineWithBoundValues can throw InvalidCastException, which this method does not
        /// catch.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)(module.Client);
            _Hi = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")));
            _Value_UserName = (((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("9681034f-4769-41c5-9e68-7ce1083ff179")));
            // Only IsStartScript arguments subscribe; other arguments never call back into this
            // object.
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript))
                if ((_Hi != null))
                    _Hi.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript))
                if ((_Value_UserName != null))
                    _Value_UserName.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// Stops user code before unsubscribing, and uses the same IsStartScript and null checks as
        /// the load so every Advise is paired with an Unadvise.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript))
                if ((_Hi != null))
                    _Hi.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new System.Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript))
                if ((_Value_UserName != null))
                    _Value_UserName.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
                // Failure is logged as a warning and does not abort loading; browser then stays
                // null.
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception E)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, E);
            }
        }
        /// <summary>
        /// The try block is empty, so the hook performs no work.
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
        /// Ignores sender, so a change to the limit and a change to the user name send the same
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

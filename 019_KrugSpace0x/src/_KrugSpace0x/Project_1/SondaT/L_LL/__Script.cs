/*
 * Sends an alarm-service event with a fixed text, prefixed with the user name value, each time an
 * advised argument changes. _KrugScriptLoad keeps the module and descriptor, binds the user name
 * and LowLow values by Guid, and advises those whose argument is flagged IsStartScript. It then
 * creates the ObjectModelBrowser used to locate this item's node. OnAttributeChanged calls
 * MySendEvent for every notification, and MySendEvent sends only when the node's parent is not a
 * folder. _Stop runs the empty user stop hook and then unadvises under the same conditions.
 */
using System;
using System.Security.Cryptography;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Declaration;
using Krug.Tools.Diagnostics;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Events;

using Krug.ObjectModel;
using Krug.ObjectModel.Core;
using Krug.ObjectModel.Declarations;
using Krug.ObjectModel.Documents;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Databases;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Tasks;
using Krug.ObjectModel.Tasks.Declarations;
using Krug.ObjectModel.Tasks.Engine;
using Krug.ObjectModel.Trash;

using System.Security.Principal;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using Krug.ObjectModel.Commands;
using Krug.ObjectModel.Tasks.Health;

namespace _KrugSpace0x.Project_1.SondaT.L_LL
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;

        BoundValue _Value_UserName;
        /// <summary>
        /// If the bound value is missing, this returns null and the setter has no effect.
        /// </summary>
        public String Value_UserName { get { return _Value_UserName == null ? default(String) : _Value_UserName.GetValue().AsString; } set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); } }

        BoundValue _LowLow;
        /// <summary>
        /// LowLow has no setter; it is used here only as a change source, and a missing value reads
        /// as 0.
        /// </summary>
        public Single LowLow { get { return _LowLow == null ? default(Single) : _LowLow.GetValue().AsSingle; } }

        /// <summary>
        /// Stays null until _StartUserCode succeeds; without it, MySendEvent throws on browser.Node
        /// and its catch only traces the message.
        /// </summary>
        ObjectModelBrowser browser;
        
        void MySendEvent()
        {
            try
            {
                ObjectTreeNode thisItem = browser.Node;
                // No event is sent when the parent node is a folder.
                if (!thisItem.Parent.IsFolder)
                {
                    String itemFullName = thisItem.FullName;
                    // Example: a user name "P2" gives the text "P2. Изменена нижняя предаварийная
                    // граница.", and a null name gives text starting with ". ". The numbers 3 and
                    // 500 are passed as given.
                    AlarmServiceHelper.SendSimpleEvent(Client, itemFullName, 3, 500, string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
                }
            }
            catch (Exception _) { Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, _.Message)); }
        }
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;

            // The cast throws if the engine lacks bound-value support; each Guid must also match
            // the GetArgument calls in this method and in _Stop.
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));

            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));

            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
            
            // The browser is created only after both callbacks are registered, so an early
            // notification finds it null and is traced instead of sent.
            _StartUserCode();
        }

        public void _Stop()
        {
            // User stop code runs before unadvising; the load's conditions are evaluated again, so
            // the same callbacks are removed as long as the flags are unchanged.
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
        }

        void _StartUserCode()
        {
            try
            {
                // If this throws, the warning is logged and the browser stays null.
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception _ignored) { Log.System.TraceData(TraceEventType.Warning, 0, _ignored); }
        }

        void _StopUserCode()
        {
            try
            { 
                
            }
            catch (Exception _ignored) { Log.System.TraceData(TraceEventType.Warning, 0, _ignored); }
        }

        /// <summary>
        /// Neither the sender nor the value is examined; each notification from either argument
        /// produces one event, including a change that only touches the user name.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
                MySendEvent();
            }
            catch (Exception _ignored) { Log.System.TraceData(TraceEventType.Warning, 0, _ignored); }
        }
    }
}

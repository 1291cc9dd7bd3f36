/*
 * Posts an alarm-service event with a fixed text, prefixed with the user name value, whenever an
 * advised argument changes. _KrugScriptLoad keeps the module and descriptor, binds the user name
 * and Low values by Guid, and advises each one whose argument has IsStartScript set. It then
 * creates an ObjectModelBrowser. OnAttributeChanged hands every notification to MySendEvent, which
 * looks up the browser's node and sends only if the node's parent is not a folder. _Stop removes
 * the same callbacks after the empty user stop hook.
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

namespace _KrugSpace0x.Project_1.SondaT.Mic_Lo
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;

        BoundValue _Value_UserName;
        /// <summary>
        /// When the bound value is missing, this yields null and the setter is skipped.
        /// </summary>
        public String Value_UserName { get { return _Value_UserName == null ? default(String) : _Value_UserName.GetValue().AsString; } set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); } }

        BoundValue _Low;
        /// <summary>
        /// Low has no setter; when its argument is advised, a change to it triggers an event, and a
        /// missing value reads as 0.
        /// </summary>
        public Single Low { get { return _Low == null ? default(Single) : _Low.GetValue().AsSingle; } }

        /// <summary>
        /// Remains null if CreateOnClient throws, in which case MySendEvent fails on browser.Node
        /// and its catch writes a trace line instead of sending.
        /// </summary>
        ObjectModelBrowser browser;
        
        void MySendEvent()
        {
            try
            {
                ObjectTreeNode thisItem = browser.Node;
                // The event is sent only when the parent is not a folder.
                if (!thisItem.Parent.IsFolder)
                {
                    String itemFullName = thisItem.FullName;
                    // Example: a user name "D3" gives "D3. Изменена нижняя предупредительная
                    // граница.", and a null name gives text beginning with ". ". The numbers 3 and
                    // 500 are fixed arguments.
                    AlarmServiceHelper.SendSimpleEvent(Client, itemFullName, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
                }
            }
            catch (Exception _) { Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, _.Message)); }
        }
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;

            // The direct cast throws if the engine has no bound values; each Guid must match its
            // GetArgument calls in this method and in _Stop.
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));

            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));

            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Advise(this);
            
            // Creating the browser after advising means a notification that arrives first sees a
            // null browser and ends in the trace catch.
            _StartUserCode();
        }

        public void _Stop()
        {
            // The user hook runs first; unadvising then repeats the load's conditions, so the same
            // callbacks are removed as long as the flags have not changed.
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Unadvise(this);
        }

        void _StartUserCode()
        {
            try
            {
                // If creation throws, the warning is logged and the browser stays null.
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
        /// The sender and the previous value are ignored; each notification from either advised
        /// argument sends one event.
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

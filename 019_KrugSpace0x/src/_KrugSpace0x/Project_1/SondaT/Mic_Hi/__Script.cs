/*
 * Posts an alarm-service event carrying a fixed text, prefixed with the user name value, whenever
 * an advised argument changes. _KrugScriptLoad stores the module and descriptor, binds the user
 * name and Hi values by Guid, and advises each one whose argument has IsStartScript set.
 * _StartUserCode then creates an ObjectModelBrowser, which MySendEvent uses to find this item's
 * node. OnAttributeChanged forwards every change to MySendEvent, which sends only if the node's
 * parent is not a folder. _Stop removes the callbacks again.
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

namespace _KrugSpace0x.Project_1.SondaT.Mic_Hi
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;

        BoundValue _Value_UserName;
        /// <summary>
        /// Gives null when the bound value was not found; the setter is then ignored.
        /// </summary>
        public String Value_UserName { get { return _Value_UserName == null ? default(String) : _Value_UserName.GetValue().AsString; } set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); } }

        BoundValue _Hi;
        /// <summary>
        /// Hi has no setter; when its argument is advised, a change to it is what triggers the
        /// event, and a missing value reads as 0.
        /// </summary>
        public Single Hi { get { return _Hi == null ? default(Single) : _Hi.GetValue().AsSingle; } }

        /// <summary>
        /// Created in _StartUserCode; if that call failed, this stays null and MySendEvent ends in
        /// its catch, writing only a trace line.
        /// </summary>
        ObjectModelBrowser browser;
        
        void MySendEvent()
        {
            try
            {
                ObjectTreeNode thisItem = browser.Node;
                // A parent that is a folder suppresses the event.
                if (!thisItem.Parent.IsFolder)
                {
                    String itemFullName = thisItem.FullName;
                    // Example: a user name "F5" produces "F5. Изменена верхняя предупредительная
                    // граница.", and a null name produces text beginning with ". ". The numbers 3
                    // and 500 are fixed.
                    AlarmServiceHelper.SendSimpleEvent(Client, itemFullName, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
                }
            }
            catch (Exception _) { Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, _.Message)); }
        }
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;

            // The direct cast throws if the engine is not an ArgumentEngineWithBoundValues; each
            // Guid must match its GetArgument calls here and in _Stop.
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));

            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));

            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Advise(this);
            
            // Because the browser is built after advising, a change that arrives in between
            // reaches MySendEvent with a null browser and is only traced.
            _StartUserCode();
        }

        public void _Stop()
        {
            // The user hook runs first, then the callbacks are removed using the same conditions
            // as the load.
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
        }

        void _StartUserCode()
        {
            try
            {
                // An exception here is logged as a warning, and the browser remains null.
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
        /// There is no filtering by sender or by previous value; each notification from either
        /// advised argument sends one event.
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

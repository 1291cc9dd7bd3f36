/*
 * Posts an alarm-service event carrying a fixed text, prefixed with the user name value, whenever
 * an advised argument changes. _KrugScriptLoad stores the module and descriptor, binds two values
 * by Guid, and advises those flagged IsStartScript. It then creates an ObjectModelBrowser in
 * _StartUserCode. OnAttributeChanged passes every notification to MySendEvent, which takes the
 * browser's node and sends only when that node's parent is not a folder. _Stop removes the
 * registrations made during the load.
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

namespace _KrugSpace0x.Project_1.SondaT.L
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;

        BoundValue _Value_UserName;
        /// <summary>
        /// If the bound value was not found, this returns null and the setter does nothing.
        /// </summary>
        public String Value_UserName { get { return _Value_UserName == null ? default(String) : _Value_UserName.GetValue().AsString; } set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); } }

        BoundValue _Description;
        /// <summary>
        /// Description has no setter; when its argument is advised, a change to it triggers an
        /// event.
        /// </summary>
        public String Description { get { return _Description == null ? default(String) : _Description.GetValue().AsString; } }

        /// <summary>
        /// Assigned in _StartUserCode; if CreateOnClient throws, it stays null, and MySendEvent
        /// then fails on browser.Node and only writes a trace line.
        /// </summary>
        ObjectModelBrowser browser;
        
        void MySendEvent()
        {
            try
            {
                ObjectTreeNode thisItem = browser.Node;
                // Unlike the AlarmFalse script, this locates the node through the browser and
                // checks its Parent rather than walking Owner links.
                if (!thisItem.Parent.IsFolder)
                {
                    String itemFullName = thisItem.FullName;
                    // Example: a user name "T1" gives the text "T1. Изменено описание параметра.",
                    // and a null name gives text that starts with ". ". The numbers 3 and 500 are
                    // passed unchanged.
                    AlarmServiceHelper.SendSimpleEvent(Client, itemFullName, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
                }
            }
            catch (Exception _) { Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, _.Message)); }
        }
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;

            // The direct cast throws if the engine is not an ArgumentEngineWithBoundValues, which
            // aborts the load. Each Guid must match its GetArgument calls here and in _Stop.
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));

            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Advise(this);
            
            // The browser is created after advising, so a notification that arrives before it
            // exists reaches MySendEvent with a null browser and ends in its trace catch.
            _StartUserCode();
        }

        public void _Stop()
        {
            // User stop code runs before the callbacks are removed, using the same conditions as
            // the load.
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Unadvise(this);
        }

        void _StartUserCode()
        {
            try
            {
                // A failure here is logged as a warning and leaves the browser null.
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
        /// Neither the sender nor the old value is checked: every notification from either advised
        /// value sends one event.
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

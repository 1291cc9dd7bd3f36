/*
 * Reports a change of the bound HiHi argument as a simple alarm-service event whose text is built
 * from Value_UserName. _KrugScriptLoad binds the two arguments, subscribes to those flagged
 * IsStartScript and then runs _StartUserCode. _StartUserCode creates the ObjectModelBrowser that
 * MySendEvent uses to find the tree node. Each notification reaches OnAttributeChanged and calls
 * MySendEvent, which skips nodes whose parent is a folder.
 */
using System;
using System.Reflection;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;


using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Reports;

namespace Krugab9f7259c46d4e6abd15a16b8bee2d1d
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        private BoundValue _Value_UserName;
        private BoundValue _HiHi;
        public String Value_UserName 
        {
            get { return _Value_UserName == null ?  new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString; }
            set { if (_Value_UserName != null)  _Value_UserName.SetValue(new AttributeValue(value)); }
        }
        public Single HiHi 
        {
            get { return _HiHi == null ?  new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _HiHi.GetValue().AsSingle; }
        }
        
     

/// <summary>
/// Set only in _StartUserCode, after the subscriptions. Before that, or if creation failed,
/// MySendEvent fails on the null browser and the error is traced.
/// </summary>
private ObjectModelBrowser browser;

        private void MySendEvent()
        {
        
            try  //      включать как MySendEvent();
            {
                // The node comes from the browser, not from the descriptor's Owner links.
                ObjectTreeNode node = browser.Node;  
                if (!node.Parent.IsFolder)
                {
                    String jjj = node.FullName;  
// Type 3 and priority 500 are the same for every event. This overload takes a text in place of a
// name and value.
int t   = 3;  
int priority  = 500;
// For example, Value_UserName "P1" gives "P1. " followed by the fixed sentence.
String text = string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName  );

AlarmServiceHelper.SendSimpleEvent(Client, jjj,t,priority, text);
                }
             }
                    catch (Exception Ex)
                    {
                        System.Diagnostics.
                        Trace.WriteLine(System.DateTime.Now + " - " + Client.FullName +"::"+ Ex.Message);
                    }
        }


        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            if ((Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null))  _Value_UserName.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null))  _HiHi.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null))  _Value_UserName.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null))  _HiHi.Unadvise(this);
        }

        private void _StartUserCode()
        {
            // If the browser cannot be created, the failure is logged as a warning and browser
            // stays null.
            try { browser = ObjectModelBrowser.CreateOnClient(Client); }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }
        private void _StopUserCode()
        {
            try { }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }
        /// <summary>
        /// Any subscribed change sends a new event, including a change to Value_UserName itself
        /// when that argument is subscribed.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
MySendEvent();
            }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }

    }
}

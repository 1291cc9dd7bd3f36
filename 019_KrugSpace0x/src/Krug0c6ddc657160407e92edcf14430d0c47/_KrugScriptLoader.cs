/*
 * Forwards changes of three bound script arguments to the alarm service as a simple event.
 * _KrugScriptLoad looks up ActiveSubCondition, Value and Name in the module's argument engine by
 * fixed ids. It subscribes this object to each of them that is marked IsStartScript, and every
 * notification then reaches OnAttributeChanged, which calls MySendEvent. MySendEvent climbs two
 * owners up from the script descriptor to a tree node and skips the node when its parent is a
 * folder. Otherwise it maps ActiveSubCondition to a byte code and sends the node's full name with
 * Name and Value. _Stop removes subscriptions under the same conditions, so each Advise has its
 * Unadvise.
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

namespace Krug0c6ddc657160407e92edcf14430d0c47
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        private BoundValue _ActiveSubCondition;
        private BoundValue _Value;
        private BoundValue _Name;
        /// <summary>
        /// Read-only view of the bound argument. When the argument was not found at load, it yields
        /// the default of a String-typed AttributeValue instead of throwing.
        /// </summary>
        public String ActiveSubCondition 
        {
            get { return _ActiveSubCondition == null ?  new AttributeValue(AttributeValue.TypeCode.String).AsString : _ActiveSubCondition.GetValue().AsString; }
        }
        public Single Value 
        {
            get { return _Value == null ?  new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; }
            // Writes are silently dropped when the argument is unbound.
            set { if (_Value != null)  _Value.SetValue(new AttributeValue(value)); }
        }
        public String Name 
        {
            get { return _Name == null ?  new AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString; }
            set { if (_Name != null)  _Name.SetValue(new AttributeValue(value)); }
        }
        
     

        /// <summary>
        /// Any failure here, including a failed cast on the owner chain, is written to Trace with
        /// the time and the script's full name and is not rethrown, so one bad notification does
        /// not stop later ones.
        /// </summary>
        private void MySendEvent()
        {
        
            try  //      включать как MySendEvent();
            {
// Two Owner steps from the script descriptor give the tree node the event is reported for. The
// casts throw if the hierarchy has a different shape.
ObjectTreeNode node = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;

                ObjectTreeNode parent = (ObjectTreeNode)((ProjectItemBoundObject)node).Owner;
// Nodes whose parent is a folder produce no event.
if (!parent.IsFolder)  {
                    String jjj = node.FullName;  

// Starts at 1 and keeps that code when ActiveSubCondition matches no case, for example an empty
// string. Each of the six recognised strings picks its own code; for example "Uncertain" gives 7
// and "Bad" gives 6.
byte options = (byte)0x01; 
if (ActiveSubCondition   !=null) {
    switch (ActiveSubCondition)  {
        case "НАГ":
             options = (byte)5;
             break;
        case "НПГ":
             options = (byte)3;
             break;
        case "ВПГ":
             options = (byte)2;
             break;
        case "ВАГ":
             options = (byte)4;
             break;
        case "Uncertain":
             options = (byte)7;
             break;
        case "Bad":
             options = (byte)6;
             break;  
        default:
             break;
    }
} 

                   
// string.Format with a single placeholder just passes the full name through.
AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}",jjj), options, Name, Value);
                }
             }
                    catch (Exception Ex)
                    {
                        System.Diagnostics.
                        Trace.WriteLine(System.DateTime.Now + " - " + Client.FullName +"::"+ Ex.Message);
                    }
        }


        /// <summary>
        /// The bound values are assigned before any Advise call, so any notification after
        /// subscribing finds all three properties bound.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
            // Only arguments marked IsStartScript trigger the handler. The others are still read
            // when an event is built.
            if ((Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null))  _ActiveSubCondition.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null))  _Value.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null))  _Name.Advise(this);
            _StartUserCode();
        }
        /// <summary>
        /// Unsubscribes by querying each argument's IsStartScript flag again, with the same checks
        /// that were made at load.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null))  _ActiveSubCondition.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null))  _Value.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null))  _Name.Unadvise(this);
        }

        /// <summary>
        /// Empty hook that runs after subscription. Exceptions from code placed here are logged as
        /// warnings.
        /// </summary>
        private void _StartUserCode()
        {
            try { }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }
        private void _StopUserCode()
        {
            try { }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }
        /// <summary>
        /// Every change of a subscribed argument sends one event, whichever argument it was; sender
        /// is not inspected.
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

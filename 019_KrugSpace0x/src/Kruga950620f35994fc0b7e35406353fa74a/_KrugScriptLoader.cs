/*
 * Sends a simple alarm-service event with a fixed option code when a bound point is both Active
 * and Acked. _KrugScriptLoad binds Name, Value, Acked and Active by fixed ids and subscribes to
 * those flagged IsStartScript. Each notification reaches OnAttributeChanged, which checks the two
 * flags and only then calls MySendEvent. MySendEvent climbs from the script descriptor to the
 * owning tree node and needs a parent that is not a folder and can be cast to
 * ITaggedObjectTreeNode. It then reports the node's full name with Name and Value, and _Stop
 * removes the same subscriptions.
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

namespace Kruga950620f35994fc0b7e35406353fa74a
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        private BoundValue _Name;
        private BoundValue _Value;
        private BoundValue _Acked;
        private BoundValue _Active;
        public String Name 
        {
            get { return _Name == null ?  new AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString; }
            set { if (_Name != null)  _Name.SetValue(new AttributeValue(value)); }
        }
        public Single Value 
        {
            get { return _Value == null ?  new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; }
            set { if (_Value != null)  _Value.SetValue(new AttributeValue(value)); }
        }
        /// <summary>
        /// Read-only here. An unbound Acked reads as the default of a Boolean-typed AttributeValue.
        /// </summary>
        public Boolean Acked 
        {
            get { return _Acked == null ?  new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _Acked.GetValue().AsBoolean; }
        }
        public Boolean Active 
        {
            get { return _Active == null ?  new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _Active.GetValue().AsBoolean; }
            set { if (_Active != null)  _Active.SetValue(new AttributeValue(value)); }
        }
        
     

/// <summary>
/// Exceptions, including the failed casts below, end the call without an event and are written to
/// Trace with the time and the script's full name.
/// </summary>
private void MySendEvent()
        {
        
            try  //      включать как MySendEvent();
            {
// Two Owner hops from the descriptor reach the tree node whose full name becomes the event source.
ObjectTreeNode node = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;
                ObjectTreeNode parent = (ObjectTreeNode)((ProjectItemBoundObject)node).Owner;

                if (!parent.IsFolder)
                {
                    // The cast throws when the parent is not an ITaggedObjectTreeNode, so such
                    // parents also produce no event.
                    ITaggedObjectTreeNode t = (ITaggedObjectTreeNode)parent;
                   
                    String jjj = node.FullName;  
// The option code is fixed at 8 for every event sent from this script.
byte options = (byte)8;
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
        /// Bound values are assigned before subscribing, so the handler's reads of Active and Acked
        /// go to bound arguments.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
            // An argument not flagged IsStartScript can still be read, but its changes do not run
            // the handler.
            if ((Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null))  _Name.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null))  _Value.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null))  _Acked.Advise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null))  _Active.Advise(this);
            _StartUserCode();
        }
        /// <summary>
        /// Unadvise uses the same IsStartScript and null checks as load, so each subscription made
        /// there is removed.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if ((Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null))  _Name.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null))  _Value.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null))  _Acked.Unadvise(this);
            if ((Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null))  _Active.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try { }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }
        private void _StopUserCode()
        {
            try { }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }
        /// <summary>
        /// A change of any subscribed argument checks both flags again. For example, Active true
        /// with Acked false sends nothing. With both true, each later change of Value or Name sends
        /// another event.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
if (Active && Acked)  {
    MySendEvent();
}
            }catch (Exception ex) { Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex); }
        }

    }
}

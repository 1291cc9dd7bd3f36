/*
 * Runs as a script bound to four arguments (Name, Value, Acked, Active) and raises an
 * alarm-service event whenever a watched argument changes while both Active and Acked are true.
 * _KrugScriptLoad stores the module and its client, resolves each argument to a BoundValue by
 * GUID, and subscribes this object to those flagged IsStartScript; _Stop later removes the same
 * subscriptions. The platform then calls OnAttributeChanged, which checks the two flags and hands
 * off to MySendEvent. Defining TRACE here keeps the System.Diagnostics.Trace call in MySendEvent
 * compiled in.
 */
#define TRACE

using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Units;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Events;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Resources;
using Krug.ObjectModel.Parameters;
using Krug.ObjectModel.Variables;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Logging;
using Krug.ObjectModel.Persistence;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Pelvetro
{
    public sealed class _KrugScriptLoader : MarshalByRefObject
        , IValueChangedCallback, IStandartScript
    {
    	/// <summary>
    	/// Set only by _KrugScriptLoad; _Stop and MySendEvent dereference these, so neither may run
    	/// before loading.
    	/// </summary>
    	private ScriptDescriptor Client;
        private ScriptModule Module;


            /// <summary>
            /// Resolved by GUID in _KrugScriptLoad and null when the argument engine has no bound
            /// value for that GUID; the properties below treat null as unbound.
            /// </summary>
            private BoundValue _Name;
            private BoundValue _Value;
            private BoundValue _Acked;
            private BoundValue _Active;


        public string Name
        {
            get
            {
                // Each read calls GetValue, so it reflects the current bound value; when unbound
                // it returns whatever a fresh String-typed AttributeValue yields instead of
                // throwing.
                return _Name == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : this._Name.GetValue().AsString;
            }
            
            set
            {
                // Writes to an unbound argument are dropped without error.
                if(_Name != null)
                    this._Name.SetValue(new AttributeValue(value));
            }
        }

        public float Value
        {
            get
            {
                return _Value == null ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : this._Value.GetValue().AsSingle;
            }
            
            set
            {
                if(_Value != null)
                    this._Value.SetValue(new AttributeValue(value));
            }
        }

        /// <summary>
        /// There is no setter, so script code can read Acked but not write it.
        /// </summary>
        public bool Acked
        {
            get
            {
                return _Acked == null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : this._Acked.GetValue().AsBoolean;
            }
            
        }

        public bool Active
        {
            get
            {
                return _Active == null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : this._Active.GetValue().AsBoolean;
            }
            
            set
            {
                if(_Active != null)
                    this._Active.SetValue(new AttributeValue(value));
            }
        }

        private void MySendEvent()
        {
            try
            {
                // Climbs two Owner levels from the client to reach the node used as the event
                // source, then one more level for the node whose IsFolder flag decides whether to
                // send; a type mismatch at any cast throws InvalidCastException, which the catch
                // below handles.
                ObjectTreeNode parametr = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;
                ObjectTreeNode owner = (ObjectTreeNode)((ProjectItemBoundObject)parametr).Owner;
                #pragma warning disable
                if(!owner.IsFolder){
                    ITaggedObjectTreeNode ind = (ITaggedObjectTreeNode)owner;
                    string sourceFullName = parametr.FullName;
                        
                    // Priority is fixed at 8, and Name and Value are read at send time, so the
                    // event carries the current values; the format call turns a null full name
                    // into an empty string.
                    AlarmServiceHelper.SendSimpleEvent(Client, 
                                                               string.Format("{0}", sourceFullName),
                                                                8,
                                                               new object[]{
                                                                    Name,
                                                                   Value
                                                               });

                }
            }
            catch(Exception ex)
            {
                // Failures end here and never reach OnAttributeChanged's handler; the line holds a
                // timestamp, the client's full name and only the exception message.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), Client.FullName, ex.Message));
            }
        }
        
        /// <summary>
        /// The order matters: Module and Client must be set before the lookups, and every field
        /// must be resolved before any Advise, because a callback may read all four properties.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (ScriptDescriptor)module.Client;

                _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
                _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
                _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
                _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
                // Only arguments marked IsStartScript and actually resolved are subscribed, so
                // changes to the others never call OnAttributeChanged.
                if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
                    _Name.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
                    _Value.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
                    _Acked.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
                    _Active.Advise(this);

            _StartUserCode();
        }

        /// <summary>
        /// User stop code runs while the subscriptions are still active; the unsubscribes follow
        /// with the same conditions that were used when subscribing.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

                if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
                    _Name.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
                    _Value.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
                    _Acked.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
                    _Active.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {

            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
        }

        private void _StopUserCode()
        {
        	try
            {
                #pragma warning disable

            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
        }


        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                // Both flags are read fresh on every change; for example, Active true and Acked
                // false sends nothing, and an unbound flag reads as the Boolean default.
                if(Active && Acked)
                {
                     
                    MySendEvent();
                
                }
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
    }
}

/*
 * Forwards every change of its watched arguments to the alarm service as an event. The event
 * priority is chosen from the current ActiveSubCondition text. _KrugScriptLoad stores the module
 * and client, resolves the three arguments by GUID, and subscribes to those flagged IsStartScript.
 * OnAttributeChanged then calls MySendEvent without any condition, and _Stop removes the same
 * subscriptions. Defining TRACE keeps the Trace call in MySendEvent compiled in.
 */
#define TRACE

using System;
using System.Diagnostics;
using Krug.Tools;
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
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Logging;

namespace Velrorix
{
    public sealed class _KrugScriptLoader : MarshalByRefObject
        , IValueChangedCallback, IStandartScript
    {
    	/// <summary>
    	/// Set by _KrugScriptLoad; MySendEvent and _Stop dereference these, so they require a prior
    	/// load.
    	/// </summary>
    	private ScriptDescriptor Client;
        private ScriptModule Module;


            /// <summary>
            /// Null when the argument engine has no bound value for the GUID; the properties fall
            /// back on typed defaults in that case.
            /// </summary>
            private BoundValue _ActiveSubCondition;
            private BoundValue _Value;
            private BoundValue _Name;


        /// <summary>
        /// Read-only here: the script only reads the sub-condition, once per event, to choose its
        /// priority.
        /// </summary>
        public string ActiveSubCondition
        {
            get
            {
                return _ActiveSubCondition == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : this._ActiveSubCondition.GetValue().AsString;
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

        public string Name
        {
            get
            {
                return _Name == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : this._Name.GetValue().AsString;
            }
            
            set
            {
                if(_Name != null)
                    this._Name.SetValue(new AttributeValue(value));
            }
        }
        
        private void MySendEvent()
        {
            try
            {
                // Two Owner levels above the client give the source node and one more gives the
                // node checked for IsFolder; a failing cast throws and is handled by the catch
                // below.
                ObjectTreeNode parametr = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;
                ObjectTreeNode ind = (ObjectTreeNode)((ProjectItemBoundObject)parametr).Owner;
                #pragma warning disable
                if(!ind.IsFolder){
                    string SourceFullName = parametr.FullName;
                    // Stays 1 for any sub-condition text not listed below.
                    byte priority = 1;
                    // Matching is exact and case-sensitive; for example "Bad" gives 6, "Uncertain"
                    // gives 7, and "bad" keeps 1.
                    switch(ActiveSubCondition){
                    case "НАГ":
                        priority = 5;
                        break;
                    case "НПГ":
                        priority = 3;
                        break;
                    case "ВПГ":
                        priority = 2;
                        break;
                    case "ВАГ":
                        priority = 4;
                        break;
                    case "Bad":
                        priority = 6;
                        break;
                    case "Uncertain":
                        priority = 7;
                        break;
                    }
                        
                    // Name and Value are read at send time, so the event carries the values
                    // current when the change is handled.
                    AlarmServiceHelper.SendSimpleEvent(Client, 
                                                               string.Format("{0}", SourceFullName),
                                                                priority,
                                                               new object[]{
                                                                    Name,
                                                                   Value
                                                               });

                }
            }
            catch(Exception ex)
            {
                // Exceptions stop here and never reach OnAttributeChanged; only the message is
                // written, prefixed by a timestamp and the client's full name.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), Client.FullName, ex.Message));
            }
        }
        
        /// <summary>
        /// Fields must be resolved before subscribing, since a callback reads all three properties
        /// through MySendEvent.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (ScriptDescriptor)module.Client;

                _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
                _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
                _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
                // Only arguments flagged IsStartScript and resolved are subscribed.
                if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
                    _ActiveSubCondition.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
                    _Value.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
                    _Name.Advise(this);

            _StartUserCode();
        }

        /// <summary>
        /// Runs the stop hook first, then unsubscribes under the same conditions used when
        /// subscribing.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

                if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
                    _ActiveSubCondition.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
                    _Value.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
                    _Name.Unadvise(this);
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
                   

            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
        }


        /// <summary>
        /// Every change of any subscribed argument sends an event, including changes to Name or
        /// Value, with no state check.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                       MySendEvent();
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
    }
}

/*
 * Raises a simple alarm-service event for the owning parameter on each change to a subscribed
 * argument, turning the current ActiveSubCondition text into a numeric state code. _KrugScriptLoad
 * binds ActiveSubCondition, Value and Name by GUID and subscribes the ones flagged IsStartScript,
 * and _Stop releases the same set. OnAttributeChanged calls MySendEvent, which finds the parameter
 * and object nodes through the descriptor's owner chain and skips folders. It then sends the state
 * together with the current Name and Value. Exceptions are logged and never reach the host.
 */
using System;

using System.Xml.XPath;
using System.Xml.Serialization;

using System.ServiceModel;

using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Exceptions;
using Krug.Tools.Binding;
using Krug.Tools.MTHelper;
using Krug.Tools.Guidance;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using System.ServiceModel.Description;

using Krug.ObjectModel;
using Krug.ObjectModel.License;
using Krug.ObjectModel.Core;
using Krug.ObjectModel.Extension;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Sources;
using Krug.ObjectModel.Versioning;
using Krug.ObjectModel.MessageIface;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.StockManaging;
using Krug.ObjectModel.Alerting;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ControlEngineering;
using Krug.ObjectModel.HiddenCollect;
using Krug.ObjectModel.Caching;
using Krug.ObjectModel.ReportSchedule;
using Krug.ObjectModel.ObjectServices;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug575a5e64e93742d4a046a138aa104a07 {
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        
        private BoundValue _ActiveSubCondition;
        private BoundValue _Value;
        private BoundValue _Name;

        /// <summary>
        /// Read-only: the sub-condition drives the state code in MySendEvent, but the script cannot
        /// write it.
        /// </summary>
        public string ActiveSubCondition {
            get => _ActiveSubCondition == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _ActiveSubCondition.GetValue().AsString;
        }

        /// <summary>
        /// Bound with the Double type code and returned as a float through AsSingle. The setter
        /// does nothing when the binding is absent.
        /// </summary>
        public float Value {
            get => _Value == null ? (new AttributeValue(AttributeValue.TypeCode.Double)).AsSingle : _Value.GetValue().AsSingle;
            set {
                if (_Value != null) _Value.SetValue(new AttributeValue(value));
            }
        }

        public string Name {
            get => _Name == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Name.GetValue().AsString;
            set {
                if (_Name != null) _Name.SetValue(new AttributeValue(value));
            }
        }

        private void MySendEvent() {
            try {
                // The descriptor's owner's owner is taken as the parameter and its owner as the
                // object. A tree of a different shape throws and is caught below.
                ObjectTreeNode param = (ObjectTreeNode)Client.Owner.Owner;
                ObjectTreeNode node = (ObjectTreeNode)param.Owner;
                if (!node.IsFolder) {
                    string objectName = param.FullName;

                    // определяем тип нарушения аварии
                    byte state = 1;
                    // State starts at 1 and keeps that value for a null sub-condition or any text
                    // not listed. The six listed strings map to 2 through 7, matched exactly and
                    // case-sensitively; for example "ВПГ" gives 2 and "Bad" gives 6.
                    if (ActiveSubCondition != null) {
                        switch (ActiveSubCondition) {
                            case "НАГ" : {
                                state = 5;
                                break; 
                            }
                            case "НПГ" : {
                                state = 3;
                                break; 
                            }
                            case "ВПГ" : {
                                state = 2;
                                break; 
                            }
                            case "ВАГ" : {
                                state = 4;
                                break; 
                            }
                            case "Uncertain" : {
                                state = 7;
                                break; 
                            }
                            case "Bad" : {
                                state = 6;
                                break; 
                            }
                        }
                    }

                    // Carries the parameter's full name, the chosen state byte, and Name and Value
                    // read from their bindings at this moment.
                    AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", objectName), state, this.Name, this.Value);
                }
            }
            catch (Exception ex) {
                // Send failures are written to Trace with the time and the script's full name
                // instead of propagating.
                Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
            }
        }


        /// <summary>
        /// Bindings are resolved first. Only IsStartScript arguments with a found binding are then
        /// subscribed, and user start code runs last.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
            
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise(this);
            
            _StartUserCode();
        }


        /// <summary>
        /// User stop code runs before unsubscribing. The tests repeat those of the load, so the
        /// same bindings are released.
        /// </summary>
        public void _Stop() {
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise(this);
            
        }


        private void _StartUserCode() {
            try {
                
			}
			catch (Exception e) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}

        }


        private void _StopUserCode() {
            try {
                
			}
			catch (Exception e) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}


        }

        public void OnAttributeChanged(BoundValue sender) {
            try {
                // Any subscribed change, including one to Name or Value, re-sends the event with
                // the current sub-condition.
                MySendEvent();
            }
            catch (Exception e) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}

        }
    }
}

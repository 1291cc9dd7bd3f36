/*
 * Watches a set of bound script arguments and, whenever a subscribed one changes, raises a simple
 * alarm-service event for the parameter that owns the script, but only while both Active and Acked
 * read true. _KrugScriptLoad resolves the four bindings by argument GUID and subscribes this
 * object to those flagged IsStartScript, and _Stop releases the same set. The bindings call back
 * into OnAttributeChanged, which checks the two flags and hands off to MySendEvent. MySendEvent
 * climbs the owner chain to find the parameter and its object before sending. Failures are caught
 * and logged rather than passed back to the host.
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

namespace Krug2c5adbcb31284acbb55395ebe1bf6f36 {
    /// <summary>
    /// Implements IValueChangedCallback so the bindings can call OnAttributeChanged. Client and
    /// Module are assigned in _KrugScriptLoad and must be set before _Stop or MySendEvent run.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        
        private BoundValue _Name;
        private BoundValue _Value;
        private BoundValue _Acked;
        private BoundValue _Active;

        /// <summary>
        /// Each property reads or writes its binding on every access. If the binding was not found
        /// at load, the getter returns the default of a new AttributeValue of the matching type
        /// code, and the setter discards the value.
        /// </summary>
        public string Name {
            get => _Name == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Name.GetValue().AsString;
            set {
                if (_Name != null) _Name.SetValue(new AttributeValue(value));
            }
        }

        /// <summary>
        /// The binding uses the Double type code, but the value is read back through AsSingle, so
        /// callers see a float.
        /// </summary>
        public float Value {
            get => _Value == null ? (new AttributeValue(AttributeValue.TypeCode.Double)).AsSingle : _Value.GetValue().AsSingle;
            set {
                if (_Value != null) _Value.SetValue(new AttributeValue(value));
            }
        }

        /// <summary>
        /// Exposed read-only: the script can observe this flag but has no setter to change it.
        /// </summary>
        public bool Acked {
            get => _Acked == null ? (new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean : _Acked.GetValue().AsBoolean;
        }

        public bool Active {
            get => _Active == null ? (new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean : _Active.GetValue().AsBoolean;
            set {
                if (_Active != null) _Active.SetValue(new AttributeValue(value));
            }
        }

        private void MySendEvent() {
            try {
                // The descriptor's owner's owner is taken as the parameter node, and that node's
                // owner as the object node. A tree of a different shape throws here and ends in
                // the catch below.
                ObjectTreeNode param = (ObjectTreeNode)Client.Owner.Owner;
                ObjectTreeNode node = (ObjectTreeNode)param.Owner;
                // The event is sent only when the parameter sits under an object node, not
                // directly under a folder.
                if (!node.IsFolder) {
                    ITaggedObjectTreeNode taggedObject = (ITaggedObjectTreeNode) node;
                    string objectName = param.FullName;


                    // Carries the parameter's full name, the fixed code 8, and the current Name
                    // and Value, both read from their bindings at send time.
                    AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", objectName), 8, this.Name, this.Value);

                }
            }
            catch (Exception ex) {
                // Errors here go to Trace with a timestamp and the script's full name, instead of
                // to Log.System like the other handlers.
                Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
            }
        }


        /// <summary>
        /// Bindings are fetched before subscribing so the null checks below see them. User start
        /// code runs only after the subscriptions are in place.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
            
            // Only arguments flagged IsStartScript that also have a binding are subscribed, so
            // only their changes reach OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Advise(this);
            
            _StartUserCode();
        }


        /// <summary>
        /// Runs user stop code first, then unsubscribes using the same IsStartScript and null tests
        /// as the load, so every Advise gets a matching Unadvise.
        /// </summary>
        public void _Stop() {
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Unadvise(this);
            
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
                // Both flags are re-read from their bindings on each notification. If Active or
                // Acked is itself subscribed, the change that makes the second one true sends an
                // event at once.
                if (Active && Acked)
                {
                    MySendEvent();
                }
            }
            catch (Exception e) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}

        }
    }
}

/*
 * Sends a simple alarm-service event with a fixed message whenever one of its subscribed string
 * arguments changes, and includes the user value in the text. _KrugScriptLoad binds Value_UserName
 * and Description by GUID and subscribes those flagged IsStartScript. _StartUserCode then creates
 * the ObjectModelBrowser that MySendEvent uses to locate the node. _Stop releases the same
 * bindings. Every notification leads to a send, and errors are caught and logged.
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

namespace Krug4c98e631cd384affaf6687b20ec51da9 {
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        
        /// <summary>
        /// Created in _StartUserCode. It stays null if creation throws, and MySendEvent then fails
        /// inside its own catch.
        /// </summary>
        private ObjectModelBrowser browser;
        private BoundValue _Value_UserName;
        private BoundValue _Description;

        public string Value_UserName {
            get => _Value_UserName == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Value_UserName.GetValue().AsString;
            set {
                if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));
            }
        }

        public string Description {
            get => _Description == null ? (new AttributeValue(AttributeValue.TypeCode.String)).AsString : _Description.GetValue().AsString;
        }

        private void MySendEvent() {
            try {
                // The browser's node is the event source. The event is skipped when that node's
                // parent is a folder.
                ObjectTreeNode node = browser.Node;
                if (!node.Parent.IsFolder) {
                    string objectName = node.FullName;
                    // Sends with the fixed codes 3 and 500. The message is the user value followed
                    // by a period and a fixed Russian sentence, so a value X gives "X. " plus that
                    // text.
                    AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, String.Format("{0}. Изменено описание параметра.", this.Value_UserName));
                }
            }
            catch (Exception ex) {
                Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
            }
        }


        /// <summary>
        /// Subscriptions are made before the browser exists, so a notification that arrives before
        /// _StartUserCode finishes ends in MySendEvent's catch.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module) {
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
            
            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Advise(this);
            
            _StartUserCode();
        }


        /// <summary>
        /// Mirrors the load with the same IsStartScript and null tests, so each Advise has a
        /// matching Unadvise.
        /// </summary>
        public void _Stop() {
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Unadvise(this);
            
        }


        private void _StartUserCode() {
            try {
                // CreateOnClient ties the browser to this script's descriptor. A failure is logged
                // as a warning and leaves browser null.
                this.browser = ObjectModelBrowser.CreateOnClient(this.Client);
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
                // There is no filtering here: a change to either subscribed argument sends one
                // event.
                MySendEvent();
            }
            catch (Exception e) {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}

        }
    }
}

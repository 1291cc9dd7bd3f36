/*
 * Reports changes to a parameter's description as alarm-service events that carry the user name.
 * _KrugScriptLoad binds the two arguments by GUID, subscribes to those flagged IsStartScript, and
 * then runs the start hook, which creates the object-model browser that MySendEvent needs. Each
 * notification to OnAttributeChanged sends one event through MySendEvent. Defining TRACE keeps the
 * Trace call compiled in.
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

namespace Zenvorix
{
    public sealed class _KrugScriptLoader : MarshalByRefObject
        , IValueChangedCallback, IStandartScript
    {
    	private ScriptDescriptor Client;
        private ScriptModule Module;


            private BoundValue _Value_UserName;
            private BoundValue _Description;

        /// <summary>
        /// Created in _StartUserCode, after the subscriptions are made; it stays null if creation
        /// throws, and MySendEvent then fails and traces the error.
        /// </summary>
        private Krug.ObjectModel.ObjectModelBrowser browser;

        /// <summary>
        /// When unbound, reads return the String-typed AttributeValue default and writes are
        /// ignored.
        /// </summary>
        public string Value_UserName
        {
            get
            {
                return _Value_UserName == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : this._Value_UserName.GetValue().AsString;
            }
            
            set
            {
                if(_Value_UserName != null)
                    this._Value_UserName.SetValue(new AttributeValue(value));
            }
        }

        /// <summary>
        /// There is no setter; a change to this argument, when subscribed, is what triggers an
        /// event.
        /// </summary>
        public string Description
        {
            get
            {
                return _Description == null ? new AttributeValue(AttributeValue.TypeCode.String).AsString : this._Description.GetValue().AsString;
            }
            
        }


        private void MySendEvent()
        {
            try
            {
                // Uses the browser's node as the source rather than walking Owner links; a null
                // browser or a missing Parent throws here and is handled by the catch below.
                ObjectTreeNode parametr = browser.Node;
                if(!parametr.Parent.IsFolder){
                    string SourceFullName = parametr.FullName;
                        
                    // The values 3 and 500 are passed through unchanged, and the message text is
                    // built from the current Value_UserName.
                    AlarmServiceHelper.SendSimpleEvent(Client, 
                        SourceFullName,
                        3,
                        500, 
                        string.Format("{0}. Изменено описание параметра.",Value_UserName));

                }
            }
            catch(Exception ex)
            {
                // Only the exception message is written, with a timestamp and the client's full
                // name, and nothing is rethrown.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), Client.FullName, ex.Message));
            }
        }

        /// <summary>
        /// Module and Client must be set before the lookups, and Client must be set before
        /// _StartUserCode, because it is passed to browser creation.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (ScriptDescriptor)module.Client;

                _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
                _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
                if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
                    _Value_UserName.Advise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
                    _Description.Advise(this);

            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

                if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
                    _Value_UserName.Unadvise(this);
                if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
                    _Description.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {
// Any failure here is logged as a warning, and loading still completes without the browser.
browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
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


        /// <summary>
        /// Each notification from either subscribed argument sends one event, with no filtering by
        /// sender.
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

/*
 * Turns every change of a subscribed argument into an alarm-service event whose id follows the
 * current ActiveSubCondition text, with Name and Value as payload. _KrugScriptLoad looks up three
 * bindings by GUID and subscribes to those flagged IsStartScript. OnAttributeChanged calls
 * MySendEvent with no further condition. _Stop runs the stop hook and then unsubscribes. Unbound
 * arguments read as fresh default AttributeValues, and writes to them are dropped.
 */
using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools;
/*ralvatix_using_section_begin*/
/*ralvatix_using_section_end*/
namespace Cyvobex
{
    /// <summary>
    /// _KrugScriptLoad must run first, since it sets Client, Module and all the bindings used by
    /// the other members.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;

        private BoundValue _ActiveSubCondition;
        public string ActiveSubCondition
        {
            // This property has a getter only; the script reads the sub-condition text to choose
            // the event id.
            get { return _ActiveSubCondition != null ? _ActiveSubCondition.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
        }

        private BoundValue _Value;
        public float Value
        {
            get { return _Value != null ? _Value.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        private BoundValue _Name;
        public string Name
        {
            get { return _Name != null ? _Name.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
            set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }




        /*ralvatix_function_body_begin*/
        void MySendEvent()
        {
            try
            {
                // The node two Owner steps above the descriptor is the event source. A wrong node
                // type or a missing owner throws, and the catch traces it.
                var targetObject = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)Client).Owner.Owner; // это папка - родительский объект параметра
                var folderWithDirectives = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)targetObject).Owner; // папка "Class Instances"
                // No event is sent when the node above the source is a folder.
                if (!folderWithDirectives.IsFolder)
                {
                    string item = targetObject.FullName;
                    // This default id is kept when ActiveSubCondition is null or matches none of
                    // the cases below.
                    byte eventid = 1;
                    // ActiveSubCondition is read from its binding once for this test and again for
                    // the switch.
                    if (ActiveSubCondition!=null)
                        switch(ActiveSubCondition)
                        {
                            // Matching is exact and case-sensitive, so any other spelling, spacing
                            // or casing keeps id 1. Example: "ВПГ" gives 2, "Bad" gives 6, and an
                            // empty string gives 1.
                            case "НАГ":
                                eventid = 5;
                                break;
                            case "НПГ":
                                eventid = 3;
                                break;
                            case "ВПГ":
                                eventid = 2;
                                break;
                            case "ВАГ":
                                eventid = 4;
                                break;
                            case "Uncertain":
                                eventid = 7;
                                break;
                            case "Bad":
                                eventid = 6;
                                break;
                        }
                    // The payload order is Name, then Value, both read at send time.
                    var message = new object[] { Name, Value };
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", item), eventid, message);
                }
            }
            catch (Exception ex1)
            {
                // Errors are traced with the time, the descriptor name and the message, and are
                // not rethrown.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex1.Message));
            }
        }
        /*ralvatix_function_body_end*/


        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            // Bindings are looked up by argument GUID; a missing one stays null, and its property
            // returns the default.
            _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

            // Only IsStartScript arguments are subscribed. With all three flagged, a change in any
            // of them, Name and Value included, sends an event.
            if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise(this);

            /*ralvatix_on_load_begin*/
            /*ralvatix_on_load_end*/

            _StartUserCode();
        }

        public void _Stop()
        {
            // The stop hook runs first, then the Unadvise calls, which repeat the Advise tests.
            _StopUserCode();

            /*ralvatix_on_unload_begin*/
            /*ralvatix_on_unload_end*/

            if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise(this);
        }

        void _StartUserCode()
        {
            // Start-hook exceptions are logged as warnings, and loading continues.
            try
            {
                /*ralvatix_on_start_user_code_begin*/
                /*ralvatix_on_start_user_code_end*/
            }
            catch(Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
                /*ralvatix_on_stop_user_code_begin*/
                /*ralvatix_on_stop_user_code_end*/
            }
            catch(Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        
        }
        #region IValueChangedCallback Members
        /// <summary>
        /// There is no guard here: every notification sends one event, whatever the sender.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                /*ralvatix_on_attribute_changed_begin*/
                MySendEvent();
                /*ralvatix_on_attribute_changed_end*/
            }
            catch(Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
        #endregion //IValueChangedCallback Members
    }
}

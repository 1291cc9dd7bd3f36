/*
 * Raises a simple alarm-service event, with id 8 and Name and Value as payload, whenever a watched
 * argument changes while both Active and Acked read true. _KrugScriptLoad looks up four bound
 * values by GUID and subscribes this object to those whose arguments are flagged IsStartScript.
 * OnAttributeChanged then tests the two flags and calls MySendEvent. _Stop runs the stop hook and
 * drops the same subscriptions. A binding that is not found stays null, so its property reads as a
 * fresh default AttributeValue of its type and ignores writes.
 */
using System;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools;
/*ralvatix_using_section_begin*/
/*ralvatix_using_section_end*/
namespace Belrabex
{
    /// <summary>
    /// As a MarshalByRefObject, an instance is used by reference across application-domain
    /// boundaries rather than copied. _KrugScriptLoad must run before any other member, since it
    /// sets Module, Client and every binding.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// MySendEvent walks up this descriptor's owners to find the event source, and passes the
        /// descriptor as the first argument of SendSimpleEvent.
        /// </summary>
        private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
        private ScriptModule Module;

        private BoundValue _Name;
        public string Name
        {
            // With no binding, this returns whatever an empty String AttributeValue converts to.
            get { return _Name != null ? _Name.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
            // A write is dropped when the argument is not bound.
            set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }

        private BoundValue _Value;
        public float Value
        {
            get { return _Value != null ? _Value.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        private BoundValue _Acked;
        public bool Acked
        {
            // This property has a getter only: the script tests Acked and never writes it.
            get { return _Acked != null ? _Acked.GetValue().AsBoolean : new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; }
        }

        private BoundValue _Active;
        public bool Active
        {
            get { return _Active != null ? _Active.GetValue().AsBoolean : new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; }
            set { if (_Active != null) _Active.SetValue(new AttributeValue(value)); }
        }




        /*ralvatix_function_body_begin*/
        void MySendEvent()
        {
            try
            {
                // Two Owner steps up from the descriptor give the node whose FullName names the
                // event source. A wrong node type or a missing owner throws, and the catch below
                // traces it.
                var targetObject = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)Client).Owner.Owner; // это папка - родительский объект параметра
                var folderWithDirectives = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)targetObject).Owner; // папка "Class Instances"
                // The event is sent only when the node above the source is not a folder; otherwise
                // the method returns without effect.
                if (!folderWithDirectives.IsFolder)
                {
                    var parameterCreationData = (Krug.ObjectModel.Trees.ITaggedObjectTreeNode)folderWithDirectives; //свойства папки с директивами также определяют директиву тревоги для родительского объекта
                                    
                    string item = targetObject.FullName;
                    // This is a fixed event id; this script sends no other.
                    const byte eventid = 8;
                    // The payload order is Name, then Value, both read from their bindings at send
                    // time.
                    var message = new object[] { Name, Value };
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", item), eventid, message);
                }
            }
            catch (Exception ex1)
            {
                // Failures go to the trace listeners with a time stamp, the descriptor name and
                // the message. They are not rethrown, so the catch in OnAttributeChanged never
                // sees them.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex1.Message));
            }
        }
        /*ralvatix_function_body_end*/


        public void _KrugScriptLoad(ScriptModule module)
        {
            // Module and Client must be set before the bindings are looked up and before any
            // callback can reach MySendEvent.
            Module = module;
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;

            // Each binding is found by its argument GUID; a null result leaves the matching
            // property on its default.
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

            // Only arguments flagged IsStartScript trigger OnAttributeChanged, and the null check
            // keeps an unbound argument from throwing.
            if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Advise(this);

            /*ralvatix_on_load_begin*/
            /*ralvatix_on_load_end*/

            _StartUserCode();
        }

        public void _Stop()
        {
            // The stop hook runs before the subscriptions are removed.
            _StopUserCode();

            /*ralvatix_on_unload_begin*/
            /*ralvatix_on_unload_end*/

            if (Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) _Name.Unadvise(this);
            // These Unadvise calls repeat the tests used for Advise in _KrugScriptLoad.
            if (Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) _Acked.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) _Active.Unadvise(this);
        }

        void _StartUserCode()
        {
            // An exception from the start hook is logged as a warning and does not stop loading.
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
        /// This runs for a change of any subscribed argument; sender is not inspected.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                /*ralvatix_on_attribute_changed_begin*/
                if (Active && Acked) 
                { 
                    // Example: with Active true and Acked false, nothing is sent. Once both are
                    // true, each further change of a subscribed argument sends another event.
                    MySendEvent(); 
                }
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

/*
 * Sends a simple alarm-service event for the tree node above this script on every change of a
 * watched argument. The event's byte code is chosen from the current ActiveSubCondition text.
 * _KrugScriptLoad fetches the bound values for ActiveSubCondition, Value and Name by Guid,
 * subscribes to those flagged IsStartScript and runs the start hook. _Stop runs the stop hook and
 * then unsubscribes the same set. OnAttributeChanged calls MySendEvent without any condition, so
 * the only filter is the folder test on the tree.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;

using Krug.ObjectModel;
using Krug.ObjectModel.Base;
using Krug.ObjectModel.Classes;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Links;
using Krug.ObjectModel.Factory;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;

using Krug.ObjectModel.Display;
using Krug.ObjectModel.Main;
using Krug.ObjectModel.Script;
using Krug.ObjectModel.Schedule;

using Krug.ObjectModel.Trends.Graph;
using Krug.ObjectModel.Trends.Table;

using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Commands;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krugc59e97e9d5ad48c98ba5ac1f101ed238
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
    {
        #region Attributes

        ScriptDescriptor Client;
        ScriptModule Module;




        /// <summary>
        /// A read-only input that selects the byte code in MySendEvent. With no binding, it yields
        /// the string of an unset AttributeValue.
        /// </summary>
        private BoundValue _ActiveSubCondition;
        public String ActiveSubCondition
        {
            get
            {
                return (_ActiveSubCondition == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : (String)_ActiveSubCondition.GetValue().AsString;
            }
        }
        private BoundValue _Value;
        public Single Value
        {
            get
            {
                return (_Value == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : (Single)_Value.GetValue().AsSingle;
            }
            set
            {
                if (_Value != null) _Value.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Name;
        public String Name
        {
            get
            {
                return (_Name == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : (String)_Name.GetValue().AsString;
            }
            set
            {
                if (_Name != null) _Name.SetValue(new AttributeValue(value));
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Any exception in the tree walk or the send is caught and written to Trace with the time,
        /// the Client's full name and the message. No event goes out in that case, and the callback
        /// carries on normally.
        /// </summary>
        private void MySendEvent()
        {
            try
            {
                // The node named in the event sits two Owner steps above Client. That node's own
                // Owner, cast the same way, decides whether an event is sent at all, and a folder
                // there suppresses it.
                ObjectTreeNode node = (ObjectTreeNode)((ProjectItemBoundObject)(Client)).Owner.Owner;
                ObjectTreeNode as_folder = (ObjectTreeNode)((ProjectItemBoundObject)(node)).Owner;

                if (as_folder.IsFolder == false)
                {
                    string s = node.FullName;
                    // This starting code is kept when ActiveSubCondition is null or matches none
                    // of the cases.
                    byte p = 1;

                    if (ActiveSubCondition != null)
                    {
                        // Maps each known text to its own code: the four Cyrillic labels to 5, 3,
                        // 2 and 4, and Uncertain and Bad to 7 and 6. Matching is exact and
                        // case-sensitive, so, for example, bad in lower case keeps 1.
                        switch (ActiveSubCondition)
                        {
                            case "НАГ": p = 5; break;
                            case "НПГ": p = 3; break;
                            case "ВПГ": p = 2; break;
                            case "ВАГ": p = 4; break;
                            case "Uncertain": p = 7; break;
                            case "Bad": p = 6; break;
                            default: break;

                        }
                    }
                    // The event carries the node's full name, the chosen code, and the current
                    // Name and Value, read through their bindings at send time.
                    AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", s), p, Name, Value);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, exc.Message));
            }
        }

        #endregion

        #region Attributes API
        /// <summary>
        /// The three bindings are filled before any subscription, so a callback never reads an
        /// unset field.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;

            Client = (ScriptDescriptor)module.Client;


            _ActiveSubCondition = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

            // Only arguments flagged IsStartScript are subscribed, and a change on any of them,
            // even Name or Value alone, sends a new event.
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
            {
                if (_ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
            {
                if (_Value != null) _Value.Advise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
            {
                if (_Name != null) _Name.Advise(this);
            }



            _StartUserCode();
        }
        public void _Stop()
        {
            // The stop hook runs before unsubscribing, and the same IsStartScript tests select
            // which bindings to release.
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
            {
                if (_ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
            {
                if (_Value != null) _Value.Unadvise(this);
            }
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
            {
                if (_Name != null) _Name.Unadvise(this);
            }
        }
        #endregion

        #region User code
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {

                // Every callback sends one event, so several argument changes in a row produce
                // several events.
                MySendEvent();

            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
        #endregion
    }
}

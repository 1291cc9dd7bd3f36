/*
 * Turns changes of bound script arguments into simple alarm-service events for the tree node that
 * owns the script. _KrugScriptLoad binds three arguments by GUID, subscribes this object to those
 * flagged IsStartScript, and then runs the start hook. _Stop runs the stop hook and then removes
 * the same subscriptions. Each change notification reaches OnAttributeChanged, which calls
 * MySendEvent. MySendEvent maps the current ActiveSubCondition text to an event number and sends
 * the node's full name with the current Name and Value. Module and Client are set at load, and
 * every other method reads them.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Krug.ObjectModel.ObjectTypes;
using Krug.ObjectModel.Attributes;
using Krug.ObjectModel.Conditions;
using Krug.ObjectModel.ClientObjectLibrary;
using Krug.ObjectModel.Scripts;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;


namespace Krug228d691a85854c83b486b61bcee36657
{
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{

		/// <summary>
		/// Descriptor of this script. Its Owner chain leads to the tree node the events are raised
		/// for, and its FullName tags trace output.
		/// </summary>
		ScriptDescriptor Client;
		Krug.Tools.Scripting.ScriptModule Module;

        /// <summary>
        /// Bindings are fetched once at load and any of them may be null. When a binding is null,
        /// its getter returns a freshly created AttributeValue of the matching type code and its
        /// setter does nothing.
        /// </summary>
        private BoundValue _ActiveSubCondition;
        private BoundValue _Value;
        private BoundValue _Name;


        public string ActiveSubCondition
        {
            // Read-only here. Every read calls GetValue, so callers see the value current at the
            // moment of the read rather than a cached copy.
            get
            { if (_ActiveSubCondition == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _ActiveSubCondition.GetValue().AsString; }
        }

        public float Value
        {
            get
            { if (_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _Value.GetValue().AsSingle; }
            set
            { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        public string Name
        {
            get
            { if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Name.GetValue().AsString; }
            set
            { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }



		/// <summary>
		/// Builds and sends one event. Only nodes whose owner is not a folder raise events, and any
		/// failure along the way is written to Trace instead of propagating to the caller.
		/// </summary>
		private void MySendEvent()
        {
            try
            {
                // Two Owner steps up from the descriptor reach the node. A failed cast or a null
                // owner throws here and lands in the catch below.
                ObjectTreeNode node = (ObjectTreeNode)Client.Owner.Owner;
                ObjectTreeNode parent = (ObjectTreeNode)((ProjectItemBoundObject)node).Owner;
                if (!parent.IsFolder)
                {
                    string front = node.FullName;
                    byte warn_number = 1; // Все остальные события

                    // The switch is an ordinal, case-sensitive comparison. For example, "ВПГ"
                    // selects 2 and "Bad" selects 6, while text matching no case keeps the default
                    // of 1.
                    if (ActiveSubCondition != null)
                    {
                        switch (ActiveSubCondition)
                        {
                            case "НАГ":
                                warn_number = 5;
                                break;
                            case "НПГ":
                                warn_number = 3;
                                break;
                            case "ВПГ":
                                warn_number = 2;
                                break;
                            case "ВАГ":
                                warn_number = 4;
                                break;
                            case "Uncertain":   // Uncertain
                                warn_number = 7;
                                break;
                            case "Bad":         // Bad
                                warn_number = 6;
                                break;
                        }
                    }

                    // Name and Value are read again here, so the payload carries their values at
                    // send time, not at the time of the change. Formatting with "{0}" turns a null
                    // full name into an empty string.
                    AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", front),
                        warn_number, new object[] { Name, Value });
                }
            }
            catch (Exception e)
            {
                // Writes the timestamp, the script's full name and the exception message; the
                // stack trace is not written.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now,
                    Client.FullName, e.Message));
            }
        }


        /// <summary>
        /// Module and Client are set first because the binding lookups and every later method read
        /// them. Subscriptions are made before the start hook runs.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
			Module = module;
			Client = (ScriptDescriptor)module.Client;

            _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

            // Only arguments marked IsStartScript trigger the script. A null binding is skipped
            // rather than subscribed.
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
                _ActiveSubCondition.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
                _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
                _Name.Advise(this);

            _StartUserCode();
        }


        /// <summary>
        /// The stop hook runs while the subscriptions still exist. Each Unadvise then mirrors the
        /// condition Advise used at load.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
                _ActiveSubCondition.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
                _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
                _Name.Unadvise(this);
        }


        /// <summary>
        /// Runs once at the end of load. Any exception is logged as a warning, so loading still
        /// completes.
        /// </summary>
        void _StartUserCode()
        {
            //Эта процедура вызывается при запуске скрипта. Здесь нужно разместить код, 
            //который необходимо выполнить только один раз, при загрузке, 
            //например, установку начальных значений и подобные операции.
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
        }

        void _StopUserCode()
        {
            //Эта процедура вызывается при остановке скрипта. Здесь необходимо 
            // разместить код, который нужно выполнить перед тем, 
            // как скрипт прекратит работу.
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
        }
        


        /// <summary>
        /// Does not look at which binding changed: every notification sends one event built from
        /// the current values.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            //Этот метод вызывается всякий раз при изменении 
            //заданного атрибута. Также необходимо определить 
            //параметр, изменение которого запускает скрипт, 
            //в режиме IsStartScript (смотри Параметры Скрипта).
			try
			{
                MySendEvent();
			}
			catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);;
			}
		}
    }
}

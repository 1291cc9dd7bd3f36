/*
 * Sends a fixed-number alarm-service event for the node that owns the script whenever an advised
 * argument changes while both Active and Acked read true. Loading binds four arguments by GUID and
 * subscribes to those flagged IsStartScript before the start hook runs. Stopping runs the stop
 * hook and then unsubscribes under the same conditions. OnAttributeChanged checks the gate on
 * current values and, when it passes, MySendEvent sends the node's full name with the current Name
 * and Value.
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


namespace Kruge23439e367de4c059e0320f54281afad
{
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{

		/// <summary>
		/// Descriptor of this script. Its Owner chain gives the node the event is raised for, and
		/// its FullName appears in trace output.
		/// </summary>
		ScriptDescriptor Client;
		Krug.Tools.Scripting.ScriptModule Module;

        /// <summary>
        /// Any of these bindings may be null after load. In that case the getter returns a new
        /// typed AttributeValue and the setter ignores the write.
        /// </summary>
        private BoundValue _Name;
        private BoundValue _Value;
        private BoundValue _Acked;
        private BoundValue _Active;


        public string Name
        {
            get
            { if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Name.GetValue().AsString; }
            set
            { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }

        public float Value
        {
            get
            { if (_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; else return _Value.GetValue().AsSingle; }
            set
            { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        /// <summary>
        /// Acked is read-only here while Active also has a setter. Both getters fetch the bound
        /// value afresh on each read.
        /// </summary>
        public bool Acked
        {
            get
            { if (_Acked == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; else return _Acked.GetValue().AsBoolean; }
        }

        public bool Active
        {
            get
            { if (_Active == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; else return _Active.GetValue().AsBoolean; }
            set
            { if (_Active != null) _Active.SetValue(new AttributeValue(value)); }
        }



		/// <summary>
		/// Checks only that the node's owner is not a folder; the Active and Acked gate lives in
		/// OnAttributeChanged. Any failure is traced here rather than thrown.
		/// </summary>
		private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = (ObjectTreeNode)Client.Owner.Owner;// - для вычисления тех. устр
                // The owner is reached through the ProjectItemBoundObject cast. A failed cast
                // throws into the catch below.
                ObjectTreeNode parent = (ObjectTreeNode)((ProjectItemBoundObject)node).Owner;
                if (!parent.IsFolder)
                {
                    ITaggedObjectTreeNode nodeEvent = (ITaggedObjectTreeNode)parent;
                    string front = node.FullName; // - для возможного отбражения сообщения фронта программного блока
                    byte warn_number = 8; // Контроль ТУ - ручной ввод

                    // Every event from this script carries the same number. The payload order is
                    // Name then Value, both read at send time.
                    AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", front),
                        warn_number, new object[] { Name, Value });
                }
            }
            catch (Exception e)
            {
                // Writes the timestamp, the script's full name and the exception message to Trace.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now,
                    Client.FullName, e.Message));
            }
        }


        /// <summary>
        /// Module and Client must be set before the binding lookups below, which go through
        /// Module.ArgumentEngine.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
			Module = module;
			Client = (ScriptDescriptor)module.Client;

            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));

            // Subscribes only to arguments marked IsStartScript whose binding is not null.
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
                _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
                _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
                _Acked.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
                _Active.Advise(this);

            _StartUserCode();
        }


        /// <summary>
        /// Runs the stop hook first, then removes subscriptions using the same condition as load.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
                _Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
                _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
                _Acked.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
                _Active.Unadvise(this);
        }


        /// <summary>
        /// Runs once after all subscriptions are made. Exceptions are logged as warnings so loading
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
        /// Called for each change of an advised argument. The exception handler keeps a failure
        /// from reaching the notifying binding.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            //Этот метод вызывается всякий раз при изменении 
            //заданного атрибута. Также необходимо определить 
            //параметр, изменение которого запускает скрипт, 
            //в режиме IsStartScript (смотри Параметры Скрипта).
			try
			{
                // Both flags are read at notification time, whichever argument changed. For
                // example, a change of Value while Active is true and Acked is false sends
                // nothing. A later change of Acked to true sends one event, if Acked is advised.
                if (Active && Acked)
                {
                    MySendEvent();
                }
			}
			catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);;
			}
		}
    }
}

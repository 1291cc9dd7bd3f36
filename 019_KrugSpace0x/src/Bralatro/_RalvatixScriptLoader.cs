//C# script code

using System;
	
using Krug.Tools;
using Krug.Tools.Logging;
using Krug.ObjectModel.UatLogging;
using Krug.ObjectModel.UatLogging.Reader;
using Krug.ObjectModel.UatLogging.Writer;
using Krug.ObjectModel.Alarm;

using Krug.Tools.Scripting;
using Krug.Tools.Master;
using Krug.Tools.Scripting.Tags;

using Krug.ObjectModel;
using Krug.ObjectModel.Trees;

using Krug.ObjectModel.ScriptManaging;

using Krug.Tools.Entity;

using Krug.Tools.Scripting.Commands;

using Krug.ObjectModel.Reports;


using Krug.ObjectModel.Enterprise.Signals;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Enterprise.Signals.FileInfoRedirection;
using Krug.Tools.Binding;

using Krug.ObjectModel.Enterprise.Signals.SignalPresentation;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Bralatro
{
    /// <summary>
    /// Holds bindings to four script arguments, Name, Value, Acked and Active, and turns their
    /// changes into alarm-service events. _KrugScriptLoad must run first, because it stores Module
    /// and Client, looks up each binding by GUID and subscribes this object to the bindings whose
    /// argument is flagged IsStartScript. After a subscribed binding changes, OnAttributeChanged
    /// calls MySendEvent only while Active and Acked are both true. MySendEvent finds the source
    /// node by climbing Client's owner chain and reads Name and Value at send time. _Stop runs the
    /// stop hook and then releases the subscriptions taken at load.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {      
        /// <summary>
        /// Скрипт
        /// </summary>
        private ScriptDescriptor Client;
        
        /// <summary>
        /// Кэшированый модуль
        /// </summary>
        private ScriptModule Module;
		
        /// <summary>
        /// привязки атрибутов
        /// </summary>

		
        /// <summary>
        /// Привзка для аргумента 'Name'
        /// </summary>
        private BoundValue _Name;
		
        /// <summary>
        /// Привзка для аргумента 'Value'
        /// </summary>
        private BoundValue _Value;
		
        /// <summary>
        /// Привзка для аргумента 'Acked'
        /// </summary>
        private BoundValue _Acked;
		
        /// <summary>
        /// Привзка для аргумента 'Active'
        /// </summary>
        private BoundValue _Active;


 
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get 
			{
				// With no binding, the getter returns the value of a fresh String-typed
				// AttributeValue instead of failing, so reads still work when the argument is
				// unbound.
				if(_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			} 
			set 
			{
				if(_Name != null)
					_Name.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// Value
        /// </summary>
        public float Value { get 
			{
				if(_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			} 
			set 
			{
				if(_Value != null)
					_Value.SetValue(new AttributeValue(value));
			} }
		
        /// <summary>
        /// Acked
        /// </summary>
        public bool Acked { get 
			{
				// Acked has no setter, so this script can only read it; an unbound Acked reads as
				// the Boolean default of a new AttributeValue.
				if(_Acked == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Acked.GetValue().AsBoolean;
			} 

			}
		
        /// <summary>
        /// Active
        /// </summary>
        public bool Active { get 
			{
				if(_Active == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Active.GetValue().AsBoolean;
			} 
			set 
			{
				if(_Active != null)
					_Active.SetValue(new AttributeValue(value));
			} }

        /// <summary>
        /// Функция генерации событий
        /// </summary>
		private void MySendEvent() 
		{ 
			// Every exception from the owner walk or the send is caught here and written to the
			// trace, so the change notification does not fail.
			try
			{
                // Client's owner's owner becomes parent, whose FullName is the event source; the
                // direct casts throw InvalidCastException if that object is not an ObjectTreeNode.
                ObjectTreeNode parent = (ObjectTreeNode)((ScriptDescriptor)Client).Owner.Owner;
				// control sits one level above parent and three above Client; parent is already an
				// ObjectTreeNode, so the as-cast changes nothing.
				ObjectTreeNode control = (ObjectTreeNode)(parent as ObjectTreeNode).Owner;
				if(!control.IsFolder)
				{
					// If control does not implement ITaggedObjectTreeNode, this cast throws, so no
					// event is sent and only a trace line is written.
					ITaggedObjectTreeNode tagobject = (ITaggedObjectTreeNode)control;
					string tmp = parent.FullName;

					// Every event from this script carries the fixed severity 8.
					byte severity = 8;

					// Name and Value are read through their bindings at this moment, not at the
					// time of the change; string.Format with "{0}" gives back tmp itself.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", tmp), severity, Name, Value);
									}
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}",DateTime.Now, Client.FullName, e.Message));
			}

		}
        /// <summary>
        /// Предустановленная функция загрузки скрипта 
        /// </summary>
		/// <param name="module">Модуль скрипта в котором хранятся аргументы скрипта </param>
        public void _KrugScriptLoad(ScriptModule  module)
        {
            //Записали модуль
            Module = module;
            //записали описатель владельца этого кода (Конвертер, Программа и т.д.)
            Client = (ScriptDescriptor)module.Client;
            //записали привязки атрибутов
			
            //получили привязки для аргументов
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			
			// The engine must be an ArgumentEngineWithBoundValues or this cast throws; a null
			// result leaves the property on its default fallback.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));


            //зарегистрировали у привязок нотификацию
			
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if(_Name != null)
					_Name.Advise(this);
			
			// A binding is subscribed only when its argument is flagged IsStartScript and the
			// binding exists; other arguments never trigger OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if(_Value != null)
					_Value.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if(_Acked != null)
					_Acked.Advise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if(_Active != null)
					_Active.Advise(this);



            //запускаем пользовательскую функцию запуска, предназначеную для инициализации аргументов...
            _StartUserCode();
        }

        /// <summary>
        /// Предустановленная функция останова скрипта 
        /// </summary>
        public void _Stop()
        {
            //запускаем пользовательскую функцию окончательного останова...
            _StopUserCode();
            
			
			// Unsubscribing repeats the load-time IsStartScript and null checks, and it runs after
			// the stop hook has run while still subscribed.
			if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript)
				if(_Name != null)
					_Name.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript)
				if(_Value != null)
					_Value.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript)
				if(_Acked != null)
					_Acked.Unadvise(this);
			
			if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript)
				if(_Active != null)
					_Active.Unadvise(this);
        }

        /// <summary>
        /// Пользовательская функция старта
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch(Exception e)
            {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        /// <summary>
        /// Пользовательская функция окончательного останова
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch(Exception e)
            {
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }


        /// <summary>
        /// Уведомление от привязок
        /// </summary>
        /// <param name="sender">Привязка изменившая что-то</param>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
					// sender is ignored, so while both flags hold, any subscribed change sends an
					// event, including a change to Name or Value. For example, with Active true
					// and Acked false nothing is sent; when Acked turns true, that change sends
					// one event.
					if(Active && Acked)
					{
						MySendEvent();
					}
            }
            catch(Exception e)
            {
				// Failures reading Active or Acked are logged here and never reach the binding
				// that raised the notification.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }



    }//class
}//namespace

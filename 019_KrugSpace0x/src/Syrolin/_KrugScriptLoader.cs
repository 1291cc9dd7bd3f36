/*
 * Sends a fixed-importance alarm-service event when an advised attribute changes while both Active
 * and Acked are true. _KrugScriptLoad resolves four bindings by GUID, subscribes the start-script
 * ones and runs empty start code. OnAttributeChanged checks the two flags and calls MySendEvent.
 * That method climbs two owner levels from the client to a node and, unless that node's owner is a
 * folder, sends the node's full name, Name and Value. _Stop removes the same subscriptions.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Diagnostics;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Net.Mail;
using System.Security.Cryptography;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Functions;
using Krug.Tools.Scripting.Metadata;
using Krug.ObjectModel;
using Krug.ObjectModel.Common;
using Krug.ObjectModel.Parameters;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Variables;
using Krug.ObjectModel.Servers;
using Krug.ObjectModel.Comments;
using Krug.ObjectModel.Alarms.Scripts;
using Krug.ObjectModel.Alarms.Scripts.Metadata;
using Krug.ObjectModel.Expressions.Scripts;
using Krug.ObjectModel.Expressions.Scripts.Metadata;
using Krug.ObjectModel.Logging.Scripts;
using Krug.ObjectModel.Logging.Scripts.Metadata;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Reports.Scripts;
using Krug.ObjectModel.Reports.Scripts.Metadata;
using Krug.ObjectModel.SysLog;
using Krug.ObjectModel.User;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Syrolin
{
    // Класс-загрузчик для метода
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        // Ссылка на объект-владельца
        private ScriptDescriptor Client;
        // Ссылка на модуль
        private ScriptModule Module;
        // Аргументы-атрибуты
        private BoundValue _Name;
        private BoundValue _Value;
        private BoundValue _Acked;
        private BoundValue _Active;
        
        // Свойства, предоставляющие данные аргументов-атрибутов
        public string Name
        {
            get
            {
                return (_Name != null) ? _Name.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString;
            }
            set
            {
                if (_Name != null)
                    _Name.SetValue(new AttributeValue(value));
            }
        }
        
        public float Value
        {
            get
            {
                return (_Value != null) ? _Value.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
            set
            {
                if (_Value != null)
                    _Value.SetValue(new AttributeValue(value));
            }
        }
        
        /// <summary>
        /// Read-only here; it gates sending together with Active. Unbound, it reads as the default
        /// of a Boolean-typed AttributeValue.
        /// </summary>
        public bool Acked
        {
            get
            {
                return (_Acked != null) ? _Acked.GetValue().AsBoolean : new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
            }
        }
        
        public bool Active
        {
            get
            {
                return (_Active != null) ? _Active.GetValue().AsBoolean : new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
            }
            set
            {
                if (_Active != null)
                    _Active.SetValue(new AttributeValue(value));
            }
        }
        
        // Пользовательские методы
        private void MySendEvent()
        {
            #region MySendEvent
            // A failed cast or a null owner along this chain throws into the catch below, so no
            // event is sent and only a trace line is written.
            try
			{
				// Преобразование ObjectTreeNode присваиваемого объекта owner объекта client со скриптом
				// (Переменная)
				ObjectTreeNode org = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;
				
				// Преобразование ObjectTreeNode присваиваемого объекта owner объекта org
				// (Измерение)
				ObjectTreeNode dimension =
					(ObjectTreeNode)((ProjectItemBoundObject)org).Owner;
				
				// org is two owner steps above the client and dimension three; nothing is sent
				// when dimension is a folder.
				if( ! dimension.IsFolder )
				{
					// The cast throws InvalidCastException when the dimension node does not
					// implement ITaggedObjectTreeNode, which lands in the catch and skips the
					// event.
					ITaggedObjectTreeNode orgTag = (ITaggedObjectTreeNode)dimension;
					
					string path = org.FullName;
					
					// Importance is the same for every event this script sends, whatever attribute
					// changed.
					byte importance = 8;
					
					// Пример создания элемента системы событий
					// С помощью метода SendSimpleEvent из класса AlarmServiceHelper
					AlarmServiceHelper.SendSimpleEvent(
						this.Client,
						string.Format("{0}", // Адрес измерения
						              path),
						importance,          // Важность
						this.Name,           // Имя измерения
						this.Value           // Текущие значения
						);
				}
			}
			catch(Exception e)
			{
				// Records only the time, client full name and exception message, and does not
				// rethrow.
				System.Diagnostics.Trace.WriteLine(
					string.Format("{0} - {1}::{2}",
					              DateTime.Now, this.Client.FullName, e.Message));
			}
            #endregion
        }
        
        // Служебные методы
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // Client must be set before the subscriptions, since any notification can lead to
            // MySendEvent, which starts from it.
            Client = (ScriptDescriptor)module.Client;
            // Получение значений аргументов-атрибутов
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
            
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
                _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
                _Value.Advise(this);
            // Acked and Active trigger a check on their own changes only if flagged IsStartScript;
            // otherwise they are re-read only when another advised binding changes.
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
                _Acked.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
                _Active.Advise(this);
            
            _StartUserCode();
        }
        
        public void _Stop()
        {
            // Stop code runs before the unsubscribes, reversing the load order.
            _StopUserCode();
            
            // Uses the same tests as loading, so each subscription is undone once, provided
            // IsStartScript and the bindings are unchanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
                _Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
                _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
                _Acked.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
                _Active.Unadvise(this);
        }
        
        private void _StartUserCode()
        {
            #region Start
            try
			{
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
            #endregion
        }
        
        private void _StopUserCode()
        {
            #region Stop
            try
			{
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
            #endregion
        }
        
        public void OnAttributeChanged(BoundValue sender)
        {
            #region AttributeChanged
            try
			{
				// Both flags are re-read on each notification: with Active true and Acked false
				// nothing is sent; once Acked turns true, if it is advised, an event goes out, and
				// so does each later advised change while both stay true.
				if( this.Active && this.Acked )
				{
					MySendEvent();
				}
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
            #endregion
        }
        
    }
}

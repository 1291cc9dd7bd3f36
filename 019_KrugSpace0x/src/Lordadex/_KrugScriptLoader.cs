/*
 * Turns attribute changes into alarm-service events whose importance follows the active
 * sub-condition string. _KrugScriptLoad resolves three bindings by GUID, subscribes those marked
 * start-script and runs empty start code. Every change notification then calls MySendEvent, which
 * climbs two owner levels from the script's client to a node. Unless that node's owner is a
 * folder, it sends an event with the node's full name, an importance, Name and Value. _Stop
 * removes the same subscriptions.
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

namespace Lordadex
{
    // Класс-загрузчик для метода
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        // Ссылка на объект-владельца
        private ScriptDescriptor Client;
        // Ссылка на модуль
        private ScriptModule Module;
        // Аргументы-атрибуты
        private BoundValue _ActiveSubCondition;
        private BoundValue _Value;
        private BoundValue _Name;
        
        // Свойства, предоставляющие данные аргументов-атрибутов
        public string ActiveSubCondition
        {
            // Read-only here: the script reads the condition to choose an importance but never
            // writes it; unbound, it falls back to the default of a String-typed AttributeValue.
            get
            {
                return (_ActiveSubCondition != null) ? _ActiveSubCondition.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString;
            }
        }
        
        public float Value
        {
            // Passed as the event's value; unbound, it reads as the default of a Single-typed
            // AttributeValue.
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
        
        // Пользовательские методы
        private void MySendEvent()
        {
            #region MySendEvent
            // A failed cast or a null owner anywhere in this chain throws into the catch below, so
            // no event is sent and only a trace line is written.
            try
			{
				// Преобразование ObjectTreeNode присваиваемого объекта owner объекта client со скриптом
				// (Переменная)
				ObjectTreeNode org = (ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner;
				
				// Преобразование ObjectTreeNode присваиваемого объекта owner объекта org
				// (Измерение)
				ObjectTreeNode dimension  =
					(ObjectTreeNode)((ProjectItemBoundObject)org).Owner;
				
				// org is two owner steps above the client and dimension three; nothing is sent
				// when dimension is a folder.
				if( ! dimension.IsFolder )
				{
					string path = org.FullName;
					// Importance starts at 1 and stays there for any string not listed, null
					// included, because the switch compares exactly and ordinally: "ВАГ" gives 4,
					// "Uncertain" gives 7, while "bad" or "ВАГ " with a trailing space keeps 1.
					byte importance = 1;
					switch( this.ActiveSubCondition ) // ActiveSubCondition - свойство, предоставляющее значение атрибута объекта
					{                                  // класса BoundValue.
						case "НАГ": // Аварийная нижняя граница
							importance = 5;
							break;
						
						case "НПГ": // Предаварийная нижняя граница
							importance = 3;
							break;
						
						case "ВПГ": // Предаварийная верхняя граница
							importance = 2;
							break;
						
						case "ВАГ": // Аварийная верхняя граница
							importance = 4;
							break;
						
						case "Uncertain": // величина принимает значение не из диапазона физического измерения и не нарушает предельную границу, причина неясна
							importance = 7;
							break;
						
						case "Bad": // величина принимает значение не из диапазона физического измерения и не нарушает предельную границу, причина неясна
							importance = 6;
							break;
					}
					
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
				// rethrow, so OnAttributeChanged's catch sees the failure only if building this
				// trace line itself throws.
				System.Diagnostics.Trace.WriteLine(
					string.Format("{0} - {1}::{2}",
					              DateTime.Now, this.Client.FullName, e.Message));
			}
            #endregion
        }
        
        // Служебные методы
        public void _KrugScriptLoad(ScriptModule module)
        {
            // Client must be set before any subscription, since every notification leads to
            // MySendEvent, which starts from it.
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            // Получение значений аргументов-атрибутов
            _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
            
            // Only start-script arguments are advised; _Stop repeats the same GUID and null tests
            // to unadvise them, so the GUIDs in all three places must match.
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
                _ActiveSubCondition.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
                _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
                _Name.Advise(this);
            
            _StartUserCode();
        }
        
        public void _Stop()
        {
            // Stop code runs before the unsubscribes, reversing the load order.
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
                _ActiveSubCondition.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
                _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
                _Name.Unadvise(this);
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
			    // Every notification sends an event, whichever advised binding changed: a change
			    // to Name alone also emits one carrying the current condition and Value.
			    MySendEvent();
               
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
            #endregion
        }
        
    }
}

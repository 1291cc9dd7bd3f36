/*
 * Sends a fixed-importance alarm-service message naming the user whenever an advised attribute
 * changes. _KrugScriptLoad resolves two bindings by GUID and subscribes the start-script ones. The
 * start code then creates an ObjectModelBrowser for the client and keeps it in a field. Each
 * change notification calls MySendEvent, which reads the browser's node and sends the message with
 * that node's full name unless its parent is a folder. _Stop removes the same subscriptions.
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

namespace Minolia
{
    // Класс-загрузчик для метода
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        // Ссылка на объект-владельца
        private ScriptDescriptor Client;
        // Ссылка на модуль
        private ScriptModule Module;
        // Аргументы-атрибуты
        private BoundValue _Value_UserName;
        private BoundValue _HiHi;
        
        // Свойства, предоставляющие данные аргументов-атрибутов
        public string Value_UserName
        {
            get
            {
                return (_Value_UserName != null) ? _Value_UserName.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString;
            }
            set
            {
                if (_Value_UserName != null)
                    _Value_UserName.SetValue(new AttributeValue(value));
            }
        }
        
        public float HiHi
        {
            get
            {
                return (_HiHi != null) ? _HiHi.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
            }
        }
        
        /// <summary>
        /// Set only in _StartUserCode; if CreateOnClient throws there it stays null, and every
        /// later MySendEvent fails on it inside its own catch and only writes a trace line.
        /// </summary>
        private ObjectModelBrowser browser;
        // Пользовательские переменные
        
        // Пользовательские методы
        private void MySendEvent()
        {
            #region MySendEvent
            try
			{
				// The browser's node must be an ObjectTreeNode with a parent; a failed cast or
				// null parent throws into the catch below and nothing is sent.
				ObjectTreeNode browserNode = (ObjectTreeNode)browser.Node;
				
				if( ! browserNode.Parent.IsFolder )
				{
					// The path is the browser node's own full name; the message text is
					// Value_UserName followed by a fixed sentence, so "op1" yields text starting
					// with "op1. ".
					string path = browserNode.FullName;
					
					// Пример создания элемента системы событий
					// С помощью метода SendSimpleEvent из класса AlarmServiceHelper
					AlarmServiceHelper.SendSimpleEvent(
						this.Client,
						path,                                 // Адрес измерения
						3,                                    // Важность сообщения
						500,                                  // Принадлежность к группе сообщений
						string.Format("{0}. Изменена верхняя предаварийная граница.", this.Value_UserName)); // Текст системного сообщения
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
            // Client must be set before _StartUserCode, which builds the browser from it.
            Client = (ScriptDescriptor)module.Client;
            // Получение значений аргументов-атрибутов
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            
            // Subscriptions are made before the browser exists, so a notification delivered before
            // _StartUserCode finishes reaches MySendEvent with browser null and is only traced.
            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
                _HiHi.Advise(this);
            
            _StartUserCode();
        }
        
        public void _Stop()
        {
            _StopUserCode();
            
            if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
                _HiHi.Unadvise(this);
        }
        
        private void _StartUserCode()
        {
            #region Start
            try
			{
				// A creation failure is logged as a warning and loading still completes, with
				// browser left null.
				browser = ObjectModelBrowser.CreateOnClient(Client);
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
                // Every notification sends the message, whichever advised binding changed.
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

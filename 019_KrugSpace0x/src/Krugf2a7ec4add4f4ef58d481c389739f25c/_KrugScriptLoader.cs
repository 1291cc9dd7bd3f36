/*
 * Sends an alarm-service event reporting that the upper pre-emergency limit was changed each time
 * an advised argument changes. _KrugScriptLoad binds HiHi and Value.UserName by Guid, advises this
 * object on the start arguments, then creates the ObjectModelBrowser in _StartUserCode.
 * Notifications arrive in OnAttributeChanged and are passed to MySendEvent. _Stop reverses the
 * advising.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Configuration;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Designer;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Converters;
using Krug.Tools.Converters.Configuration;
using System.Diagnostics;
using System.Drawing.Design;
using System.Xml.Serialization;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krugf2a7ec4add4f4ef58d481c389739f25c
{
	/// <summary>
	/// Host-called script object; MarshalByRefObject lets the host use it by reference across
	/// application domains.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// Null when the Guid has no binding; the getters then return defaults and the setter
		/// ignores writes.
		/// </summary>
		private BoundValue _HiHi;
		private BoundValue _Value_UserName;
			
		public float HiHi 
		{ 
			get
			{
				// An unbound HiHi reads as the default of a new Single-typed AttributeValue.
				if( _HiHi == null )
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if( _HiHi != null )
					_HiHi.SetValue(new AttributeValue(value));
			}
		}

		public string Value_UserName 
		{ 
			get
			{
				if( _Value_UserName == null )
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
		}

		/// <summary>
		/// Created in _StartUserCode. It remains null if that call threw, in which case MySendEvent
		/// fails inside its try and traces the error.
		/// </summary>
		ObjectModelBrowser browser;		
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode n = browser.Node;
				// No event is raised for a node whose parent is a folder.
				if (!n.Parent.IsFolder)
				{
					string addr = n.FullName;
					// Passes the node's full name, fixed arguments 3 and 0x1F4, and a message
					// embedding the current Value.UserName; HiHi itself is not sent.
					AlarmServiceHelper.SendSimpleEvent(this.Client, addr, 3, 0x1F4, string.Format("{0}. Изменена верхняя предаварийная граница.", (object)this.Value_UserName));
				}
			}
			catch (Exception ex)
			{
				// Exceptions are traced with a timestamp and script name and go no further.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", (object)DateTime.Now, (object)this.Client.FullName, (object)ex.Message));
			}
		}

		#region IStandartScript Members

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			#region Получили BoundValue для обращения к объектам, используемым как аргументы
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")); // HiHi
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")); // Value.UserName
			#endregion			
			
			#region Подключаемся для получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			// Advise is called only on bound arguments marked as start arguments.
			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this); // HiHi
			if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this); // Value.UserName
			#endregion
			
			_StartUserCode();
		}

		public void _Stop()
		{		
			// Stop code runs before unadvising, which re-checks the load-time conditions.
			_StopUserCode();

			#region Отключаемся от получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this); // HiHi
			if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this); // Value.UserName
			#endregion
		}
		
		private void _StartUserCode()
		{
		    try
		    {
				// Uses Client, so it must follow the assignment at the top of _KrugScriptLoad.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch(Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
		    try
		    {
			}
			catch(Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
		    try
		    {
				// Sender is ignored; every advised change sends the same event.
				MySendEvent();
			}
			catch(Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
	};	
};

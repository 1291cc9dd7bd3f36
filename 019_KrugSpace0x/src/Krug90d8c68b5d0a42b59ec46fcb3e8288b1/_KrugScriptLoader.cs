/*
 * Sends an alarm-service event reporting that the lower warning limit was changed whenever an
 * advised argument changes. _KrugScriptLoad binds Low and Value.UserName by Guid, advises this
 * object on the start arguments, then calls _StartUserCode. _StartUserCode creates the
 * ObjectModelBrowser that MySendEvent uses to find the node. OnAttributeChanged forwards every
 * notification to MySendEvent, and _Stop unadvises the same arguments.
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

namespace Krug90d8c68b5d0a42b59ec46fcb3e8288b1
{
	/// <summary>
	/// Callback target for the host. MarshalByRefObject lets the host call it by reference across
	/// application domains.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// Both handles are null when no binding exists for their Guid; the properties then return
		/// defaults.
		/// </summary>
		private BoundValue _Low;
		private BoundValue _Value_UserName;
			
			public float Low 
		{ 
			get
			{
				// An unbound Low reads as the default of a new Single-typed AttributeValue, and
				// the setter below then ignores writes.
				if( _Low == null )
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
	set
			{
				if( _Low != null )
					_Low.SetValue(new AttributeValue(value));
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
		/// Assigned in _StartUserCode. If creation throws there, it stays null, and the access in
		/// MySendEvent throws into that method's catch.
		/// </summary>
		ObjectModelBrowser browser;
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode n = browser.Node;
				// Only nodes whose parent is not a folder produce an event.
				if (!n.Parent.IsFolder)
				{
					string addr = n.FullName;
					// The node's full name is the address, 3 and 0x1F4 are passed as fixed
					// arguments, and the message embeds the current Value.UserName; the Low value
					// itself is not sent.
					AlarmServiceHelper.SendSimpleEvent(Client, addr, 3, 0x1F4, string.Format("{0}. Изменена нижняя предупредительная граница.", (object)this.Value_UserName));
				}
			}
			catch (Exception ex)
			{
				// Errors go to Trace with a timestamp and the script name, so they do not reach
				// OnAttributeChanged's Log.System handler.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", (object)DateTime.Now, (object)this.Client.FullName, (object)ex.Message));
			}
		}

		#region IStandartScript Members

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			#region Получили BoundValue для обращения к объектам, используемым как аргументы
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")); // Low
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")); // Value.UserName
			#endregion			
			
			#region Подключаемся для получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			// Only start arguments that are bound get advised.
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Advise(this); // Low
			if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this); // Value.UserName
			#endregion
			
			_StartUserCode();
		}

		public void _Stop()
		{		
			// Runs user stop code first, then unadvises under the same conditions used at load.
			_StopUserCode();

			#region Отключаемся от получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Unadvise(this); // Low
			if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this); // Value.UserName
			#endregion
		}
		
		private void _StartUserCode()
		{
		    try
		    {
				// Needs Client, which is why _KrugScriptLoad calls this only after assigning it.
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
		    // Sender is ignored; any advised change sends the same message.
		    try
		    {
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

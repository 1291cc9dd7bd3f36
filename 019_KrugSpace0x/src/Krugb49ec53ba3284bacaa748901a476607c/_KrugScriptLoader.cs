/*
 * Reports a change of the lower pre-emergency limit as an alarm-service event each time an advised
 * argument changes. Loading binds LowLow and Value.UserName by Guid, advises this object on the
 * start arguments, and creates an ObjectModelBrowser in _StartUserCode. OnAttributeChanged routes
 * notifications to MySendEvent, which locates the node through that browser and sends the message.
 * _Stop unadvises under the same conditions.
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

namespace Krugb49ec53ba3284bacaa748901a476607c
{
	/// <summary>
	/// Host-invoked script object; MarshalByRefObject allows remote calls by reference.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// Null when the argument engine has no binding for the Guid; the getters then return
		/// defaults.
		/// </summary>
		private BoundValue _LowLow;
		private BoundValue _Value_UserName;
			
		public float LowLow 
		{ 
			get
			{
				// Unbound LowLow reads as the default of a new Single-typed AttributeValue.
				if( _LowLow == null )
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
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
			set
			{
				// Writes are ignored while Value.UserName is unbound.
				if( _Value_UserName != null )
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}
		
		/// <summary>
		/// Set only by _StartUserCode. If that call failed, MySendEvent throws on the null
		/// reference and traces it.
		/// </summary>
		ObjectModelBrowser browser;		
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode n = browser.Node;
				// The event is skipped when the node's parent is a folder.
				if (!n.Parent.IsFolder)
				{
					string addr = n.FullName;
					// Address is the node's full name; 3 and 0x1F4 are fixed arguments, and the
					// text carries the current Value.UserName rather than the new limit.
					AlarmServiceHelper.SendSimpleEvent(Client, addr, 3, 0x1F4, string.Format("{0}. Изменена нижняя предаварийная граница.", (object)this.Value_UserName));
				}
			}
			catch (Exception ex)
			{
				// Errors are traced with time and script name and swallowed here.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", (object)DateTime.Now, (object)this.Client.FullName, (object)ex.Message));
			}
		}

		#region IStandartScript Members

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			#region Получили BoundValue для обращения к объектам, используемым как аргументы
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")); // LowLow
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")); // Value.UserName
			#endregion			
			
			#region Подключаемся для получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			// Advising happens only for bound arguments marked as start arguments.
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this); // LowLow
			if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this); // Value.UserName
			#endregion
			
			_StartUserCode();
		}

		public void _Stop()
		{		
			// User stop code runs before the unadvise steps, which repeat the load-time checks.
			_StopUserCode();

			#region Отключаемся от получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this); // LowLow
			if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this); // Value.UserName
			#endregion
		}
		
		private void _StartUserCode()
		{
		    try
		    {
				// Placed after Client is assigned in _KrugScriptLoad, since it needs Client.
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
				// Any advised change, whichever sender, produces the same event.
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

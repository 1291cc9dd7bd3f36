/*
 * Raises an alarm-service event saying the upper warning limit was changed whenever an advised
 * argument changes. _KrugScriptLoad binds Hi and Value.UserName by Guid, advises this object on
 * those marked as start arguments, and _StartUserCode creates the ObjectModelBrowser used to find
 * the node. OnAttributeChanged calls MySendEvent for each notification. _Stop runs the user stop
 * code and unadvises the same set.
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

namespace Krugc700507296bf4403afd5d330f443a5fa
{
	/// <summary>
	/// Script object called by the host; MarshalByRefObject allows calls across application domains
	/// by reference.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// A handle is null if no binding exists for its Guid; the getters then yield defaults.
		/// </summary>
		private BoundValue _Hi;
		private BoundValue _Value_UserName;
			
		public float Hi 
		{ 
			get
			{
				// An unbound Hi reads as the default of a new Single-typed AttributeValue.
				if( _Hi == null )
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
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
				// A value set while Value.UserName is unbound is discarded.
				if( _Value_UserName != null )
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}

		/// <summary>
		/// Assigned in _StartUserCode. A failed creation leaves it null, and MySendEvent then
		/// throws into its own catch.
		/// </summary>
		ObjectModelBrowser browser;		
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode n = browser.Node;
				// Only a node whose parent is not a folder raises the event.
				if (!n.Parent.IsFolder)
				{
					string addr = n.FullName;
					// Sends the node's full name with fixed arguments 3 and 0x1F4 and a message
					// containing the current Value.UserName; Hi itself is not passed.
					AlarmServiceHelper.SendSimpleEvent(Client, addr, 3, 0x1F4, string.Format("{0}. Изменена верхняя предупредительная граница.", (object)this.Value_UserName));
				}
			}
			catch (Exception ex)
			{
				// The failure is written to Trace with time and script name and not rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", (object)DateTime.Now, (object)this.Client.FullName, (object)ex.Message));
			}
		}

		#region IStandartScript Members

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			#region Получили BoundValue для обращения к объектам, используемым как аргументы
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")); // Hi
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")); // Value.UserName
			#endregion			
			
			#region Подключаемся для получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			// Only bound start arguments are advised.
			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Advise(this); // Hi
			if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this); // Value.UserName
			#endregion
			
			_StartUserCode();
		}

		public void _Stop()
		{		
			// Stop code first, then unadvise under the same conditions as at load.
			_StopUserCode();

			#region Отключаемся от получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this); // Hi
			if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this); // Value.UserName
			#endregion
		}
		
		private void _StartUserCode()
		{
		    try
		    {
				// Depends on Client, which is set earlier in _KrugScriptLoad.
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
				// The sender is not inspected; each change sends one identical event.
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

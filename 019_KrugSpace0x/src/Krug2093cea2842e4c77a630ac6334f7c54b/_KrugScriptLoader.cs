/*
 * Sends an alarm-service event about this node when a subscribed bound value changes. Load
 * resolves Value_UserName and HiHi by argument id and advises this object on those flagged
 * IsStartScript. The start hook then creates an ObjectModelBrowser. OnAttributeChanged calls
 * MySendEvent, which reads the browser's node and, unless its parent is a folder, sends a
 * Normal-priority event whose text starts with Value_UserName. _Stop runs the empty stop hook and
 * then removes the subscriptions.
 */
using System;
using System.Linq;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;

using Krug.ObjectModel;
using Krug.ObjectModel.Data;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.DataServicesInterfaces;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug2093cea2842e4c77a630ac6334f7c54b
{
    // Сценарий Модуль: Kr01_Nas2_Tery_TBASIS_IS~SIG_Blk_K600aP05B16LL3
	// Тип сценария: Модуль
	/// <summary>
	/// Модуль сценария
	/// </summary>	
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{	
		#region Интерфейсные св-ва		
				ScriptDescriptor Client;
		ScriptModule Module;
	
		/// <summary>
		/// Null when the engine has no binding for the id. In that case the getter returns the
		/// String default of a new AttributeValue and the setter does nothing.
		/// </summary>
		BoundValue _Value_UserName;
		public string Value_UserName 
		{
			get { return (_Value_UserName == null)?new AttributeValue(AttributeValue.TypeCode.String).AsString:_Value_UserName.GetValue().AsString;}
			set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));}
		}
		/// <summary>
		/// No code here reads HiHi. Its binding matters only as a change trigger when its argument
		/// is advised.
		/// </summary>
		BoundValue _HiHi;
		public float HiHi 
		{
			get { return (_HiHi == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:_HiHi.GetValue().AsSingle;}
		}
						#endregion
	
		#region описанние объектов		
	/// <summary>
	/// Written by _StartUserCode and read by MySendEvent. It stays null if creation throws, and
	/// MySendEvent then fails inside its own catch.
	/// </summary>
	ObjectModelBrowser browser;
		#endregion
	
		#region Пользовательские функции	
	/// <summary>
	/// Builds the event from the browser's current node. The node's FullName becomes the address,
	/// and Value_UserName prefixes the fixed message text.
	/// </summary>
	private void MySendEvent()
	{
		
		try
		{
			ObjectTreeNode theNode = browser.Node;
			// Sends only when the node's parent is not a folder; otherwise the change produces no
			// event.
			if (!theNode.Parent.IsFolder)
			{
				string theKksAddress;
				theKksAddress = theNode.FullName;
				
				// Priority Normal and the number 500 are passed through unchanged to
				// AlarmServiceHelper.SendSimpleEvent.
				AlarmServiceHelper.SendSimpleEvent(Client, theKksAddress, AlarmEventProirity.Normal, 500, String.Format("{0}. Изменена верхняя предаварийная граница.",Value_UserName));
			}
		}
		catch (Exception exc)
		{
			// This failure goes to System.Diagnostics.Trace as time, client name and exception
			// message, not to Log.System. It is not rethrown.
			System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
		}
	}
		#endregion	
	
		#region Системные функции	
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
	
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
	
			// Advising happens before _StartUserCode creates the browser. A notification in that
			// gap reaches MySendEvent with browser null and ends in its catch.
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && (_HiHi != null)) _HiHi.Advise(this);
	
			_StartUserCode();
		}
	
		/// <summary>
		/// Stop hook first, then Unadvise under the same IsStartScript and null tests that load
		/// used.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && (_HiHi != null)) _HiHi.Unadvise(this);
		}
	
		// Пользовательские функции не требующие явного вызова из будущих сценариев	
	
		// Запускается в конце функции загрузки
		private void _StartUserCode()
		{
			// Тело сценария
            try
            {
			    // Creates the browser for this script's client. A failure is logged as a warning
			    // and leaves browser null.
			    browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	
		// Запускается в функции остановки
		private void _StopUserCode()
		{
			// Тело сценария
            try
            {
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	
		#endregion
				/// <summary>
		/// Вызывается при изменении значения атрибута _Value_UserName
		/// </summary>	
		/// <param name="sender">Объект, вызвавший уведомление</param>
		public void OnAttributeChanged(BoundValue sender)
		{
				        // Тело сценария
            try
            {
				// Any advised value arrives here, not only Value_UserName, and sender is ignored;
				// every call attempts one event.
				MySendEvent();
            }
            catch(Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	}
}

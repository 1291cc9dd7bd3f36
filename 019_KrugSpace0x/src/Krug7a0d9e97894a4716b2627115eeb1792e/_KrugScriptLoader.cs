/*
 * Sends an alarm-service event about this node when a subscribed bound value changes. Load
 * resolves Value_UserName and Hi by argument id and advises this object on those flagged
 * IsStartScript. The start hook then creates an ObjectModelBrowser. Each notification runs
 * MySendEvent, which sends a Normal-priority event for the browser's node unless its parent is a
 * folder. _Stop runs the empty stop hook and then removes the same subscriptions.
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

namespace Krug7a0d9e97894a4716b2627115eeb1792e
{
    // Сценарий Модуль: Kr01_Nas2_Tery_TBASIS_IS~SIG_Blk_K600aP05B16HH3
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
		/// A null binding makes the getter return the String default of a new AttributeValue and
		/// makes the setter a no-op.
		/// </summary>
		BoundValue _Value_UserName;
		public string Value_UserName 
		{
			get { return (_Value_UserName == null)?new AttributeValue(AttributeValue.TypeCode.String).AsString:_Value_UserName.GetValue().AsString;}
			set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));}
		}
		/// <summary>
		/// Hi is not read by the code here. Its binding acts only as a trigger when its argument is
		/// advised.
		/// </summary>
		BoundValue _Hi;
		public float Hi 
		{
			get { return (_Hi == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:_Hi.GetValue().AsSingle;}
		}
						#endregion
	
		#region описанние объектов		
	/// <summary>
	/// Created by _StartUserCode and used by MySendEvent. It stays null if creation throws, which
	/// MySendEvent's catch then absorbs.
	/// </summary>
	ObjectModelBrowser browser;
		#endregion
	
		#region Пользовательские функции	
	/// <summary>
	/// The event address is the node's FullName, and its text is Value_UserName followed by a fixed
	/// phrase.
	/// </summary>
	private void MySendEvent()
	{
		
		try
		{
			ObjectTreeNode theNode = browser.Node;
			// When the node's parent is a folder, nothing is sent.
			if (!theNode.Parent.IsFolder)
			{
				string theKksAddress;
				theKksAddress = theNode.FullName;
				
				// Normal priority and 500 go unchanged to AlarmServiceHelper.SendSimpleEvent.
				AlarmServiceHelper.SendSimpleEvent(Client, theKksAddress, AlarmEventProirity.Normal, 500, String.Format("{0}. Изменена верхняя предупредительная граница.",Value_UserName));
			}
		}
		catch (Exception exc)
		{
			// Writes time, client FullName and exception message to System.Diagnostics.Trace
			// rather than Log.System, and does not rethrow.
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
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
	
			// Subscribing precedes browser creation in _StartUserCode. A change arriving in
			// between reaches MySendEvent with browser null.
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && (_Hi != null)) _Hi.Advise(this);
	
			_StartUserCode();
		}
	
		/// <summary>
		/// Stop hook first, then Unadvise with the identical IsStartScript and null checks, so only
		/// subscriptions made in load are removed.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && (_Hi != null)) _Hi.Unadvise(this);
		}
	
		// Пользовательские функции не требующие явного вызова из будущих сценариев	
	
		// Запускается в конце функции загрузки
		private void _StartUserCode()
		{
			// Тело сценария
            try
            {
			    // Creates the browser for this client. An exception is logged as a warning and
			    // leaves browser null.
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
				// Every advised value lands here, and sender is ignored; each call tries to send
				// one event.
				MySendEvent();
            }
            catch(Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	}
}

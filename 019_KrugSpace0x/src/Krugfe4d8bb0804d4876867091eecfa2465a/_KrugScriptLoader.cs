/*
 * Sends an alarm-service event about this node when a subscribed bound value changes. Load
 * resolves Value_UserName and LowLow by argument id and advises this object on those whose
 * argument is flagged IsStartScript. The start hook then creates an ObjectModelBrowser. Each
 * notification calls MySendEvent, which sends a Normal-priority event for the browser's node
 * unless that node sits directly in a folder. _Stop runs the empty stop hook and then removes the
 * subscriptions.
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

namespace Krugfe4d8bb0804d4876867091eecfa2465a
{
    // Сценарий Модуль: Kr01_Nas2_Tery_TBASIS_IS~SIG_Blk_K600aP05B16HH2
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
		/// When unbound, reads return the String default of a new AttributeValue and writes are
		/// discarded.
		/// </summary>
		BoundValue _Value_UserName;
		public string Value_UserName 
		{
			get { return (_Value_UserName == null)?new AttributeValue(AttributeValue.TypeCode.String).AsString:_Value_UserName.GetValue().AsString;}
			set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));}
		}
		/// <summary>
		/// LowLow is not read by the code here. Its binding counts only as a trigger when its
		/// argument is advised.
		/// </summary>
		BoundValue _LowLow;
		public float LowLow 
		{
			get { return (_LowLow == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:_LowLow.GetValue().AsSingle;}
		}
						#endregion
	
		#region описанние объектов		
	/// <summary>
	/// Filled by _StartUserCode and read by MySendEvent. It stays null if creation fails, and
	/// MySendEvent's catch then handles the error.
	/// </summary>
	ObjectModelBrowser browser;
		#endregion
	
		#region Пользовательские функции	
	/// <summary>
	/// Takes the browser node's FullName as the address and prefixes the fixed message text with
	/// Value_UserName.
	/// </summary>
	private void MySendEvent()
	{
		
		try
		{
			ObjectTreeNode theNode = browser.Node;
			// When the parent node is a folder, the change is passed over without an event.
			if (!theNode.Parent.IsFolder)
			{
				string theKksAddress;
				theKksAddress = theNode.FullName;
				
				// Normal priority and 500 are passed unchanged to
				// AlarmServiceHelper.SendSimpleEvent.
				AlarmServiceHelper.SendSimpleEvent(Client, theKksAddress, AlarmEventProirity.Normal, 500, String.Format("{0}. Изменена нижняя предаварийная граница.",Value_UserName));
			}
		}
		catch (Exception exc)
		{
			// Writes the time, client FullName and exception message to System.Diagnostics.Trace
			// instead of Log.System; nothing is rethrown.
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
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
	
			// Advising precedes browser creation, so a change arriving before _StartUserCode
			// finishes finds browser null.
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && (_LowLow != null)) _LowLow.Advise(this);
	
			_StartUserCode();
		}
	
		/// <summary>
		/// Reverse of load: run the stop hook, then Unadvise under the same IsStartScript and null
		/// tests.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && (_LowLow != null)) _LowLow.Unadvise(this);
		}
	
		// Пользовательские функции не требующие явного вызова из будущих сценариев	
	
		// Запускается в конце функции загрузки
		private void _StartUserCode()
		{
			// Тело сценария
            try
            {
			    // Creates the browser for this client. A failure is logged as a warning and
			    // browser remains null.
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
				// Called for every advised value regardless of sender; each call attempts one
				// event.
				MySendEvent();
            }
            catch(Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	}
}

/*
 * Sends an alarm-service event about this node when a subscribed bound value changes. Load
 * resolves Value_UserName and Low by argument id and advises this object on those flagged
 * IsStartScript. The start hook then builds an ObjectModelBrowser. OnAttributeChanged hands off to
 * MySendEvent, which sends a Normal-priority event for the browser's node unless its parent is a
 * folder. _Stop runs the empty stop hook and then unadvises.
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

namespace Krugf573500b5cbe41dca75ded932688100d
{
    // Сценарий Модуль: Kr01_Nas2_Tery_TBASIS_IS~SIG_Blk_K600aP05B16LL2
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
		/// Unbound, the getter returns the String default of a new AttributeValue and the setter
		/// ignores the assignment.
		/// </summary>
		BoundValue _Value_UserName;
		public string Value_UserName 
		{
			get { return (_Value_UserName == null)?new AttributeValue(AttributeValue.TypeCode.String).AsString:_Value_UserName.GetValue().AsString;}
			set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));}
		}
		/// <summary>
		/// No code here reads Low. Its binding matters only as a change trigger when advised.
		/// </summary>
		BoundValue _Low;
		public float Low 
		{
			get { return (_Low == null)?new AttributeValue(AttributeValue.TypeCode.Single).AsSingle:_Low.GetValue().AsSingle;}
		}
						#endregion
	
		#region описанние объектов		
	/// <summary>
	/// Assigned in _StartUserCode and read in MySendEvent. If creation throws it stays null, and
	/// the failure in MySendEvent is caught there.
	/// </summary>
	ObjectModelBrowser browser;
		#endregion
	
		#region Пользовательские функции	
	/// <summary>
	/// Uses the node's FullName as the event address and Value_UserName as the start of the message
	/// text.
	/// </summary>
	private void MySendEvent()
	{
		
		try
		{
			ObjectTreeNode theNode = browser.Node;
			// Skips sending when the node's parent is a folder.
			if (!theNode.Parent.IsFolder)
			{
				string theKksAddress;
				theKksAddress = theNode.FullName;
				
				// Priority Normal and the number 500 are passed as they are to SendSimpleEvent.
				AlarmServiceHelper.SendSimpleEvent(Client, theKksAddress, AlarmEventProirity.Normal, 500, String.Format("{0}. Изменена нижняя предупредительная граница.",Value_UserName));
			}
		}
		catch (Exception exc)
		{
			// Records the time, client FullName and exception message through
			// System.Diagnostics.Trace and swallows the exception.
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
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
	
			// Only IsStartScript arguments are advised, and this happens before the browser
			// exists, so an early notification meets a null browser.
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && (_Low != null)) _Low.Advise(this);
	
			_StartUserCode();
		}
	
		/// <summary>
		/// The stop hook runs while still subscribed; Unadvise then follows the same tests used in
		/// load.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && (_Low != null)) _Low.Unadvise(this);
		}
	
		// Пользовательские функции не требующие явного вызова из будущих сценариев	
	
		// Запускается в конце функции загрузки
		private void _StartUserCode()
		{
			// Тело сценария
            try
            {
			    // Builds the browser for this script's client. On failure a warning is logged and
			    // browser stays null.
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
				// Any advised value triggers this handler; sender is not used.
				MySendEvent();
            }
            catch(Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	}
}

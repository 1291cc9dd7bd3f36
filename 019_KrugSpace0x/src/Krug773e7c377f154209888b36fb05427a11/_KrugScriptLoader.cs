/*
 * Sends an alarm-service event about this node when Value_UserName or Description changes. Load
 * resolves both by argument id and advises this object on those whose argument is flagged
 * IsStartScript. It then creates an ObjectModelBrowser in the start hook. OnAttributeChanged calls
 * MySendEvent, which sends a Normal-priority event for the browser's node unless that node's
 * parent is a folder. _Stop runs the empty stop hook and then undoes the subscriptions.
 */
using System;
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

namespace Krug773e7c377f154209888b36fb05427a11
{
    // Сценарий Модуль: Kr01_Nas2_Tery_TBASIS_IS~SIG_Blk_K600aP05B16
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
		/// Null without a binding for the id. In that case reads give the String default of a new
		/// AttributeValue and writes are dropped.
		/// </summary>
		BoundValue _Value_UserName;
		public string Value_UserName 
		{
			get { return (_Value_UserName == null)?new AttributeValue(AttributeValue.TypeCode.String).AsString:_Value_UserName.GetValue().AsString;}
			set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));}
		}
		/// <summary>
		/// Description's text is not put into the event; a change to it only serves as a trigger
		/// when advised.
		/// </summary>
		BoundValue _Description;
		public string Description 
		{
			get { return (_Description == null)?new AttributeValue(AttributeValue.TypeCode.String).AsString:_Description.GetValue().AsString;}
		}
						#endregion
	
		#region описанние объектов		
	/// <summary>
	/// Set in _StartUserCode and read by MySendEvent. If creation fails it remains null, and
	/// MySendEvent's catch handles the resulting exception.
	/// </summary>
	ObjectModelBrowser browser;
		#endregion
	
		#region Пользовательские функции	
	/// <summary>
	/// The address is the browser node's FullName; the message is Value_UserName followed by fixed
	/// text.
	/// </summary>
	private void MySendEvent()
	{
		
		try
		{
			ObjectTreeNode theNode = browser.Node;
			// Nodes whose parent is a folder get no event.
			if (!theNode.Parent.IsFolder)
			{
				string theKksAddress;
				theKksAddress = theNode.FullName;
				
				// Normal priority and 500 are handed unchanged to SendSimpleEvent, with Client as
				// the sender context.
				AlarmServiceHelper.SendSimpleEvent(Client, theKksAddress, AlarmEventProirity.Normal, 500, String.Format("{0}. Изменено описание параметра.",Value_UserName));
			}
		}
		catch (Exception exc)
		{
			// Logs to System.Diagnostics.Trace with the current time, client FullName and
			// exception message, then returns without rethrowing.
			System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
		}
	}
		#endregion	
	
		#region Системные функции	
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
	
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
	
			// Only IsStartScript arguments are advised. These subscriptions exist before the
			// browser is created, so an early change finds browser null.
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && (_Description != null)) _Description.Advise(this);
	
			// Runs last in load, after binding and subscribing.
			_StartUserCode();
		}
	
		/// <summary>
		/// Runs the stop hook while still subscribed, then unadvises under the same conditions as
		/// load.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && (_Value_UserName != null)) _Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && (_Description != null)) _Description.Unadvise(this);
		}
	
		// Пользовательские функции не требующие явного вызова из будущих сценариев	
	
		// Запускается в конце функции загрузки
		private void _StartUserCode()
		{
			// Тело сценария
            try
            {
			    // Creates the browser for this client. A failure is logged as a warning and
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
				// Reached for every advised value; sender is not examined.
				MySendEvent();
            }
            catch(Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
		}
	}
}

/*
 * Turns each change of one bound Boolean argument into a simple alarm-service event for the
 * browser's node. A true value sends one fixed message with category 5 and serious 750, and a
 * false value sends the other message with category 7 and serious 250. Load binds the argument by
 * id, subscribes when it is flagged IsStartScript, and then creates the browser. Stop unsubscribes
 * under the same test. Failures in both places are logged as warnings.
 */
namespace Krug731264879e7c41c395fc502e26bcd205
{
	using System.Reflection;
	using Krug.Tools.Collections;
	using Krug.ObjectModel;
	using Krug.ObjectModel.Dom;
	using Krug.ObjectModel.Memory;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.Telemetry;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.PropertyPages;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.ObjectModel.Persistent;
	using System;
	using System.Diagnostics;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.Tools.Serialization;
	using Krug.Tools.Binding;
	using Krug.ObjectModel.Scripting;
	using Krug.ObjectModel.Arm;
	using Krug.Tools.Scripting.VariableSets;
	using Krug.Tools.ComponentModel;
	using Krug.Tools.HmiScripting;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.Services;

	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		private BoundValue _Active;
		//Объявляем переменную модели
		ObjectModelBrowser browser;
		/// <summary>
		/// Read on each call; falls back to the value of a new Boolean-typed AttributeValue when
		/// the argument is unbound.
		/// </summary>
		public bool Active
		{
			get { return _Active != null ? (_Active.GetValue().AsBoolean) : ((new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean); }
		}
		/// <summary>
		/// Passes category and serious straight through, with the browser node's full name as the
		/// event source.
		/// </summary>
		private void MySendEvent(string message, int category, int serious)
		{
			//Отправка события
			AlarmServiceHelper.SendSimpleEvent(Client, browser.Node.FullName, category, serious, message);
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c3f93fe8bb704921a3ebfe66a2910452"));
			// Subscribes only when the argument is flagged IsStartScript and bound.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c3f93fe8bb704921a3ebfe66a2910452")).IsStartScript && _Active != null)  _Active.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Mirrors the Advise test at load.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c3f93fe8bb704921a3ebfe66a2910452")).IsStartScript && _Active != null)  _Active.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				//Создание браузера
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// Both branches send an event, so a change in either direction is reported; e.g. a
				// change to false sends the second message with category 7 and serious 250.
				if (Active == true)
					MySendEvent("Нет связи с прибором.", 5, 750);
				else
					MySendEvent("Связь с прибором восстановлена.", 7, 250);
			}
			catch (Exception ex)
			{
				// Also catches the exception raised when browser was never created.
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
	}
}

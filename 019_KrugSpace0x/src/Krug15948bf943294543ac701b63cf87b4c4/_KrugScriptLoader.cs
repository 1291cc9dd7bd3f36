/*
 * Watches two bound Boolean script arguments and sends one simple alarm-service event, with a
 * fixed message, for the browser's current node when a change leaves both of them true.
 * _KrugScriptLoad stores the module and its client and resolves both bound values by argument id.
 * It subscribes this object to each bound value whose argument is flagged IsStartScript, and only
 * then creates the object model browser. Both subscriptions share OnAttributeChanged, which
 * rereads both values instead of looking at sender. _Stop removes the subscriptions under the same
 * tests, and failures in startup or in the handler are logged as warnings.
 */
namespace Krug15948bf943294543ac701b63cf87b4c4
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
		private BoundValue _Acked;
		private BoundValue _Active;
		//Объявляем переменную модели
		ObjectModelBrowser browser;
		/// <summary>
		/// Reads the binding on each access; when no binding was resolved at load, it returns the
		/// value of a fresh Boolean-typed AttributeValue instead.
		/// </summary>
		public bool Acked
		{
			get { return _Acked != null ? (_Acked.GetValue().AsBoolean) : ((new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean); }
		}
		public bool Active
		{
			get { return _Active != null ? (_Active.GetValue().AsBoolean) : ((new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean); }
			// Writes through to the bound argument and does nothing when the binding is missing.
			set { if (_Active != null) { _Active.SetValue(new AttributeValue(value)); } }
		}
		private void MySendEvent(string message)
		{
			//Отправка события
			AlarmServiceHelper.SendSimpleEvent(Client, browser.Node.FullName, 1, 500, message);
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2fff1bafd584404cb6c263a1e0587e18"));
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("2643ab6709d7494eb4fe9180f06344fd"));
			// Subscribes only when the argument is flagged IsStartScript and a bound value was
			// found, so a change to either value reaches OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2fff1bafd584404cb6c263a1e0587e18")).IsStartScript && _Acked != null)  _Acked.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2643ab6709d7494eb4fe9180f06344fd")).IsStartScript && _Active != null)  _Active.Advise(this);
			// Runs after the subscriptions, so browser is set only once they are in place.
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Repeats the load-time test, so Unadvise is called for the same values that were
			// advised.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2fff1bafd584404cb6c263a1e0587e18")).IsStartScript && _Acked != null)  _Acked.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("2643ab6709d7494eb4fe9180f06344fd")).IsStartScript && _Active != null)  _Active.Unadvise(this);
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
				// If creation fails, browser stays null; a later MySendEvent then throws, and that
				// is caught and logged in OnAttributeChanged.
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
				// Both flags are read fresh, so it does not matter which one changed: Acked true
				// with Active false sends nothing, and the event goes out once both are true.
				if (Acked == true && Active == true)
				{
					MySendEvent("Квитировано. Состояние связи.");
				}
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
	}
}

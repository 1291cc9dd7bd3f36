/*
 * Sends a simple alarm-service event with a fixed message, category 5 and serious 750 for the
 * browser's node when a bound Boolean argument changes and reads true. A change to false sends
 * nothing. Load resolves the argument by id, subscribes when it is flagged IsStartScript and
 * bound, and then creates the object model browser. Stop unsubscribes under the same test.
 * Exceptions from browser creation and from the handler are logged as warnings.
 */
namespace Kruga88e52509658407faab42407c80f1998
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
		private BoundValue _Active1;
		//Объявляем переменную модели
		ObjectModelBrowser browser;
		/// <summary>
		/// Evaluated on each call from the binding; an unbound argument gives the value of a new
		/// Boolean-typed AttributeValue.
		/// </summary>
		public bool Active1
		{
			get { return _Active1 != null ? (_Active1.GetValue().AsBoolean) : ((new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean); }
		}
		/// <summary>
		/// Forwards category and serious unchanged, with browser.Node.FullName as the event source.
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
			_Active1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("0229eed932d14cf0926dcf4a4194e68a"));
			// The subscription exists only when the argument is flagged IsStartScript and bound;
			// otherwise OnAttributeChanged is not called from this binding.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("0229eed932d14cf0926dcf4a4194e68a")).IsStartScript && _Active1 != null)  _Active1.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Matches the load-time condition, so only an existing subscription is removed.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("0229eed932d14cf0926dcf4a4194e68a")).IsStartScript && _Active1 != null)  _Active1.Unadvise(this);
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
				// If creation fails, browser stays null and the handler's later send throws, which
				// is caught and logged.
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
				// Only a true reading sends the event; the handler keeps no previous value, so
				// each notification that reads true sends it again.
				if (Active1 == true)
					MySendEvent("Необходимо произвести поверку прибора.", 5, 750);
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
	}
}

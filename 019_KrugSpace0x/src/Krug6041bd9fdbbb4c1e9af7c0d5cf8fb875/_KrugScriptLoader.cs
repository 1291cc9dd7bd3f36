/*
 * Sends a simple alarm-service event with a fixed message for the browser's node whenever either
 * of two bound Boolean arguments changes and both of them read true. Load resolves Active1 and
 * Acked1 by argument id and subscribes to each one whose argument is flagged IsStartScript. It
 * then builds the object model browser that MySendEvent needs for the node name. Stop first runs
 * the empty user stop step and then unsubscribes under the same conditions. Exceptions from
 * browser creation and from the change handler are caught and written to the system log as
 * warnings.
 */
namespace Krug6041bd9fdbbb4c1e9af7c0d5cf8fb875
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
		private BoundValue _Acked1;
		//Объявляем переменную модели
		ObjectModelBrowser browser;
		/// <summary>
		/// Returns the live bound value, or the value of a new Boolean-typed AttributeValue when
		/// the argument could not be bound; the setter is a no-op without a binding.
		/// </summary>
		public bool Active1
		{
			get { return _Active1 != null ? (_Active1.GetValue().AsBoolean) : ((new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean); }
			set { if (_Active1 != null) { _Active1.SetValue(new AttributeValue(value)); } }
		}
		/// <summary>
		/// Read-only; evaluated on each call from the binding, with the same fallback as Active1
		/// when no binding exists.
		/// </summary>
		public bool Acked1
		{
			get { return _Acked1 != null ? (_Acked1.GetValue().AsBoolean) : ((new AttributeValue(AttributeValue.TypeCode.Boolean)).AsBoolean); }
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
			_Active1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("ef83baa14b9c44c4afb602155ab5bfb9"));
			_Acked1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c3f2c29efdad4ab78a9539b0a588a08a"));
			// Advise registers this object as the change callback, and only arguments flagged
			// IsStartScript that have a bound value are subscribed.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("ef83baa14b9c44c4afb602155ab5bfb9")).IsStartScript && _Active1 != null)  _Active1.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c3f2c29efdad4ab78a9539b0a588a08a")).IsStartScript && _Acked1 != null)  _Acked1.Advise(this);
			// The browser is created after the subscriptions, so it is unavailable to a callback
			// that arrives before this line completes.
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Uses the same IsStartScript and null tests as load, which keeps Unadvise matched to
			// the earlier Advise calls.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("ef83baa14b9c44c4afb602155ab5bfb9")).IsStartScript && _Active1 != null)  _Active1.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("c3f2c29efdad4ab78a9539b0a588a08a")).IsStartScript && _Acked1 != null)  _Acked1.Unadvise(this);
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
				// The handler fires for either value, and the check needs both: e.g. Acked1 true
				// and Active1 true sends the event, while Acked1 true and Active1 false sends
				// nothing.
				if (Acked1 == true && Active1 == true)
				{
					MySendEvent("Квитировано. Состояние поверки.");
				}
			}
			catch (Exception ex)
			{
				// Catches failures from reading the bindings and from MySendEvent, including a
				// missing browser, so the notifying bound value does not see the exception.
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
	}
}

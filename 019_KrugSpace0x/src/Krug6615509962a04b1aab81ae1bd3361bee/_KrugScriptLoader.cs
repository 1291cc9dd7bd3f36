/*
 * Reports changes of one bound float argument as a simple alarm-service event for the browser's
 * current node. The event text embeds the value that is current when the event is sent. Load binds
 * the argument by id, subscribes when it is flagged IsStartScript, and then creates the object
 * model browser. Every change notification calls MySendEvent, which sends only when the node's
 * parent is not a folder. MySendEvent catches its own failures and writes them to the trace, so
 * the handler's outer catch only sees errors raised outside it.
 */
namespace Krug6615509962a04b1aab81ae1bd3361bee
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
		private BoundValue _Limit_consuption_Limit_value;
		//Объявляем переменную модели
		ObjectModelBrowser browser;
		/// <summary>
		/// Read on each access from the binding; without one it yields the value of a new
		/// Single-typed AttributeValue.
		/// </summary>
		public float Limit_consuption_Limit_value
		{
			get { return _Limit_consuption_Limit_value != null ? (_Limit_consuption_Limit_value.GetValue().AsSingle) : ((new AttributeValue(AttributeValue.TypeCode.Single)).AsSingle); }
		}
		private void MySendEvent()
		{
			try
			{
				//Отправка события
				ObjectTreeNode node = browser.Node;
				// Nodes whose parent is a folder get no event; only nodes under a non-folder
				// parent are reported.
				if (!node.Parent.IsFolder)//Событие на канал
				{
					string channelFullName = node.FullName;
					// String.Format uses the current culture, so a value of 12.5 appears as 12.5
					// or 12,5 depending on the machine's number settings.
					AlarmServiceHelper.SendSimpleEvent(Client, channelFullName, 3, 500, String.Format("Изменено значение планируемого потребления - {0}.", Limit_consuption_Limit_value));
				}

			}
			catch (Exception ex)
			{
				// Writes the local time, the client's full name and the exception message, e.g.
				// "<time> - <client>::<message>"; a null browser from a failed start also ends up
				// here.
				System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Limit_consuption_Limit_value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("0c799fc5d44c49288e3dbd48053f4146"));
			// Subscribes only for a bound argument that is flagged IsStartScript.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("0c799fc5d44c49288e3dbd48053f4146")).IsStartScript && _Limit_consuption_Limit_value != null)  _Limit_consuption_Limit_value.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// Unsubscribes under the same condition as at load.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("0c799fc5d44c49288e3dbd48053f4146")).IsStartScript && _Limit_consuption_Limit_value != null)  _Limit_consuption_Limit_value.Unadvise(this);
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
				// Sends on every notification without comparing against the old value.
				MySendEvent();
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
	}
}

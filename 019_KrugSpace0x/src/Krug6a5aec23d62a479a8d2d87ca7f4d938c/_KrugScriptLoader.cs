/*
 * Reports changes of a planned-consumption limit through the alarm service. Loading binds one
 * float argument, subscribes to it when it is a start-script argument, and creates the
 * object-model browser. Each change notification then calls MySendEvent, which reads the current
 * limit and sends an event for the browser's node. Stopping unsubscribes under the same condition.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using System.Runtime.Remoting.Lifetime;
using Krug.ObjectModel.ObjectStateManaging;
using Krug.Tools.Logging;
using System.Diagnostics;
using Krug.Tools.Binding;
using Krug.Tools.Binding.AttributeInfos;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Assembling;
using Krug.ObjectModel.AttributeArchiving;
using Krug.ObjectModel.DevProcessesInterfaces;
using Krug.ObjectModel.EventPublishing;
using Krug.ObjectModel.LiveSettingInterfaces;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Sample;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.State;
using Krug.ObjectModel.Trending;
namespace Krug6a5aec23d62a479a8d2d87ca7f4d938c
{	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{	ScriptDescriptor Client;
		ScriptModule  Module;
		private Krug.Tools.Binding.BoundValue _Limit_consuption_Limit_value;
		/// <summary>
		/// An unbound argument yields the Single value of a new AttributeValue, so the message
		/// still formats a number.
		/// </summary>
		public float Limit_consuption_Limit_value {
			get {
				if (_Limit_consuption_Limit_value == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Limit_consuption_Limit_value.GetValue().AsSingle;
			}
		}
		ObjectModelBrowser browser;

		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
				// No event is sent when the node sits directly under a folder; only nodes whose
				// parent is not a folder report.
				if (!node.Parent.IsFolder)
				{
					string targetFullName = node.FullName;
					// The message interpolates the limit as it is read at send time, e.g. a change
					// to 120 gives "...- 120."; category 3, severity 500.
					AlarmServiceHelper.SendSimpleEvent(Client, targetFullName, 3, 500, $"Изменено значение планируемого потребления - {Limit_consuption_Limit_value}.");
				}
			}

			catch (Exception e)
			{
				// Failures here, including a null browser, are written to Trace with a timestamp
				// and the script's FullName rather than to Log.System. They are not rethrown, so
				// the catch in OnAttributeChanged never sees them.
				Trace.WriteLine($"{DateTime.Now} - {Client.FullName}::{e.Message}");
			}
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Limit_consuption_Limit_value = module.ArgumentEngine.GetBoundValue(new Guid("0c799fc5-d44c-4928-8e3d-bd48053f4146"));
			if(Module.ArgumentEngine.GetArgument(new Guid("0c799fc5-d44c-4928-8e3d-bd48053f4146")).IsStartScript)
			if(_Limit_consuption_Limit_value != null) _Limit_consuption_Limit_value.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("0c799fc5-d44c-4928-8e3d-bd48053f4146")).IsStartScript)
			if(_Limit_consuption_Limit_value != null) _Limit_consuption_Limit_value.Unadvise(this);
		}
		void _StartUserCode()
		{
			try
			{
				browser = ObjectModelBrowser.CreateOnClient(Client);
				//Здесь можно выполнить инициализацию
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning,0,e);
			}
		}
		void _StopUserCode()
		{
			try
			{
				// Здесь можно выполнить завершающие действия
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning,0,e);
			}
		}
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

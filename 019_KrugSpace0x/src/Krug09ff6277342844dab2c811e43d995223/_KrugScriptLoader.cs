/*
 * Raises a connection-state event through the alarm service whenever one bound Boolean argument
 * changes. _KrugScriptLoad binds the argument, subscribes this object to its changes and creates
 * the object-model browser. The platform then calls OnAttributeChanged, which reads Active and
 * sends an event named after the browser's current node. _Stop removes the subscription under the
 * same condition used to make it.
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
namespace Krug09ff6277342844dab2c811e43d995223
{	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{	ScriptDescriptor Client;
		ScriptModule  Module;
		private Krug.Tools.Binding.BoundValue _Active;
		/// <summary>
		/// When the argument is unbound, the getter returns the Boolean value of a freshly
		/// constructed AttributeValue instead of throwing.
		/// </summary>
		public bool Active {
			get {
				if (_Active == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _Active.GetValue().AsBoolean;
			}
		}
		private void MySendEvent(string message, int category, int serious)
		{
			// Needs browser from _StartUserCode; if creating it failed, browser is null, this line
			// throws, and the caller's catch only logs a warning.
			AlarmServiceHelper.SendSimpleEvent(Client, browser.Node.FullName, category, serious, message);
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Active = module.ArgumentEngine.GetBoundValue(new Guid("c3f93fe8-bb70-4921-a3eb-fe66a2910452"));
			// The inner if is the body of this one, so the script subscribes only when the
			// argument is marked IsStartScript and is actually bound; _Stop repeats the same test
			// so Advise and Unadvise stay paired.
			if(Module.ArgumentEngine.GetArgument(new Guid("c3f93fe8-bb70-4921-a3eb-fe66a2910452")).IsStartScript)
			if(_Active != null) _Active.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("c3f93fe8-bb70-4921-a3eb-fe66a2910452")).IsStartScript)
			if(_Active != null) _Active.Unadvise(this);
		}
		ObjectModelBrowser browser;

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
				// Both states send an event. True sends the no-connection message with category 5
				// and severity 750; false sends the connection-restored message with category 7
				// and severity 250.
				if (Active)	MySendEvent("Нет связи с прибором.", 5, 750);
				else MySendEvent("Связь с прибором восстановлена.", 7, 250);
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

/*
 * Sends an acknowledgement event when two bound Boolean arguments, Acked and Active, are both
 * true. Loading binds both, subscribes to each one marked IsStartScript and creates the
 * object-model browser. A change of either argument then calls OnAttributeChanged, which re-reads
 * both values. _Stop runs the user stop hook first and then unsubscribes with the same
 * per-argument tests used in loading.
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
namespace Krug7f59fdfddaa6472eb226572c0a3e433d
{	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{	ScriptDescriptor Client;
		ScriptModule  Module;
		private Krug.Tools.Binding.BoundValue _Acked;
		public bool Acked {
			get {
				if (_Acked == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _Acked.GetValue().AsBoolean;
			}
		}
		private Krug.Tools.Binding.BoundValue _Active;
		public bool Active {
			get {
				if (_Active == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _Active.GetValue().AsBoolean;
			}
			// The setter writes only when the argument is bound; with no binding the assignment is
			// silently dropped.
			set {
				if (_Active != null) _Active.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		ObjectModelBrowser browser;

		private void MySendEvent(string message)
		{
			// Category 1, severity 500; the event source is the full name of the browser's node,
			// so browser must already have been created by _StartUserCode.
			AlarmServiceHelper.SendSimpleEvent(Client, browser.Node.FullName, 1, 500, message);
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Acked = module.ArgumentEngine.GetBoundValue(new Guid("2fff1baf-d584-404c-b6c2-63a1e0587e18"));
			_Active = module.ArgumentEngine.GetBoundValue(new Guid("2643ab67-09d7-494e-b4fe-9180f06344fd"));
			// Each argument is checked and subscribed independently, so one can be watched while
			// the other is only read.
			if(Module.ArgumentEngine.GetArgument(new Guid("2fff1baf-d584-404c-b6c2-63a1e0587e18")).IsStartScript)
			if(_Acked != null) _Acked.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("2643ab67-09d7-494e-b4fe-9180f06344fd")).IsStartScript)
			if(_Active != null) _Active.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("2fff1baf-d584-404c-b6c2-63a1e0587e18")).IsStartScript)
			if(_Acked != null) _Acked.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("2643ab67-09d7-494e-b4fe-9180f06344fd")).IsStartScript)
			if(_Active != null) _Active.Unadvise(this);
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
				// Both properties are re-read on every notification, so the outcome depends on the
				// current pair, not on which argument changed. For example, Acked turning true
				// while Active is already true sends the event, while Acked turning true with
				// Active false sends nothing.
				if (Acked && Active)
				{
					MySendEvent("Квитировано. Состояние связи.");
				}
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

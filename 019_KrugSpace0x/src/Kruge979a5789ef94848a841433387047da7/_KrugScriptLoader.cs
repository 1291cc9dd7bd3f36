/*
 * Sends an acknowledgement event for a verification state when the bound Boolean arguments Active1
 * and Acked1 are both true. Loading binds both, subscribes to each one marked IsStartScript and
 * creates the object-model browser used to name the event source. Every change notification
 * re-reads both values. _Stop runs the empty user stop hook before removing the subscriptions with
 * the same tests.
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
namespace Kruge979a5789ef94848a841433387047da7
{	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{	ScriptDescriptor Client;
		ScriptModule  Module;
		private Krug.Tools.Binding.BoundValue _Active1;
		public bool Active1 {
			get {
				if (_Active1 == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _Active1.GetValue().AsBoolean;
			}
			// Writes go through SetValue only when Active1 is bound; otherwise the assigned value
			// is discarded.
			set {
				if (_Active1 != null) _Active1.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		private Krug.Tools.Binding.BoundValue _Acked1;
		public bool Acked1 {
			get {
				if (_Acked1 == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _Acked1.GetValue().AsBoolean;
			}
		}
		ObjectModelBrowser browser;

		private void MySendEvent(string message)
		{
			// Category 1, severity 500, with the browser node's full name as source; this fails if
			// _StartUserCode could not create the browser.
			AlarmServiceHelper.SendSimpleEvent(Client, browser.Node.FullName, 1, 500, message);
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Active1 = module.ArgumentEngine.GetBoundValue(new Guid("ef83baa1-4b9c-44c4-afb6-02155ab5bfb9"));
			_Acked1 = module.ArgumentEngine.GetBoundValue(new Guid("c3f2c29e-fdad-4ab7-8a95-39b0a588a08a"));
			// Subscription to each argument is decided separately, so a notification may come from
			// either one.
			if(Module.ArgumentEngine.GetArgument(new Guid("ef83baa1-4b9c-44c4-afb6-02155ab5bfb9")).IsStartScript)
			if(_Active1 != null) _Active1.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("c3f2c29e-fdad-4ab7-8a95-39b0a588a08a")).IsStartScript)
			if(_Acked1 != null) _Acked1.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("ef83baa1-4b9c-44c4-afb6-02155ab5bfb9")).IsStartScript)
			if(_Active1 != null) _Active1.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("c3f2c29e-fdad-4ab7-8a95-39b0a588a08a")).IsStartScript)
			if(_Acked1 != null) _Acked1.Unadvise(this);
		}
		void _StartUserCode()
		{
			try
			{
				// If this throws, the warning is logged and browser stays null, so later
				// MySendEvent calls fail inside the catch in OnAttributeChanged.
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
				// The event depends only on the current pair, not on which argument changed. For
				// example, Active1 already true and Acked1 turning true sends the acknowledgement
				// message, while Acked1 true with Active1 false sends nothing.
				if (Acked1 && Active1)
				{
					MySendEvent("Квитировано. Состояние поверки.");
				}
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

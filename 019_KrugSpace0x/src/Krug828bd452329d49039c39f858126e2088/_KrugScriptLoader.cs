/*
 * Raises a verification-required event when one bound Boolean argument is true at a change
 * notification. Loading binds the argument, subscribes when it is marked IsStartScript and creates
 * the object-model browser. OnAttributeChanged then reads Active1 on each notification. _Stop runs
 * the empty user stop hook and then unsubscribes under the same condition.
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
namespace Krug828bd452329d49039c39f858126e2088
{	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{	ScriptDescriptor Client;
		ScriptModule  Module;
		private Krug.Tools.Binding.BoundValue _Active1;
		/// <summary>
		/// Without a binding, the getter returns the Boolean value of a newly built AttributeValue.
		/// </summary>
		public bool Active1 {
			get {
				if (_Active1 == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _Active1.GetValue().AsBoolean;
			}
		}
		ObjectModelBrowser browser;

		private void MySendEvent(string message, int category, int serious)
		{
			// The event is attributed to the browser node's full name, and the browser is created
			// only in _StartUserCode.
			AlarmServiceHelper.SendSimpleEvent(Client, browser.Node.FullName, category, serious, message);
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Active1 = module.ArgumentEngine.GetBoundValue(new Guid("0229eed9-32d1-4cf0-926d-cf4a4194e68a"));
			// The second if is the body of the first, so subscription requires both the
			// IsStartScript flag and a non-null binding.
			if(Module.ArgumentEngine.GetArgument(new Guid("0229eed9-32d1-4cf0-926d-cf4a4194e68a")).IsStartScript)
			if(_Active1 != null) _Active1.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new Guid("0229eed9-32d1-4cf0-926d-cf4a4194e68a")).IsStartScript)
			if(_Active1 != null) _Active1.Unadvise(this);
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
				// Only the true state reports, with category 5 and severity 750; a change to false
				// sends nothing. Any exception, such as one from a null browser, is logged as a
				// warning and swallowed.
				if (Active1)
					MySendEvent("Необходимо произвести поверку прибора.", 5, 750);
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

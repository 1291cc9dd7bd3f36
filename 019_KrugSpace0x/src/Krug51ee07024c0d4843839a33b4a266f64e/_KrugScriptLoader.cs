/*
 * Watches a user-name attribute and a HiHi attribute and posts a simple alarm event on every
 * change notification from either one. _KrugScriptLoad resolves both bindings by GUID and
 * subscribes to those flagged IsStartScript. It then runs the start hook, which creates an
 * ObjectModelBrowser. MySendEvent locates the current node through that browser and builds the
 * message text from the current user name. _Stop runs the empty stop hook, then removes the same
 * subscriptions.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;

using Krug.ObjectModel;
using Krug.ObjectModel.Scripts;
using Krug.ObjectModel.Root;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Weather;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Folders;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Enterprise;
using Krug.ObjectModel.Calculations;
using Krug.ObjectModel.Alerts;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.DataLimits;

namespace Krug51ee07024c0d4843839a33b4a266f64e
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;
		
		BoundValue _Value_UserName;
		/// <summary>
		/// Read and written through the binding; an unbound attribute reads as a fresh String
		/// AttributeValue and ignores writes.
		/// </summary>
		public string Value_UserName
		{
			get
			{
				if (_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _HiHi;
		/// <summary>
		/// Getter only; its subscription exists so that a change to it calls OnAttributeChanged.
		/// </summary>
		public float HiHi
		{
			get
			{
				if (_HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else
					return _HiHi.GetValue().AsSingle;
			}
		}

		/// <summary>
		/// Set by _StartUserCode and used by MySendEvent to find the node this script belongs to.
		/// </summary>
		ObjectModelBrowser browser;

		private void MySendEvent()
		{
			try
			{
				var node = browser.Node;
				
				// Skips sending when the node's parent is a folder.
				if (!node.Parent.IsFolder)
				{
					string node_path = node.FullName;
					// Passes the fixed arguments 3 and 500 through unchanged. The message text
					// starts with the current Value_UserName.
					AlarmServiceHelper.SendSimpleEvent(Client, node_path, 3, 500,
					                                   string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{
				// Errors are traced with time, descriptor name and message instead of being
				// rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), Client.FullName, ex.Message));
			}
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// {7D6DA843-2518-4BC0-9CCE-6FF300CE2016} _Value_UserName  ElementOnScreenAttribute
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{7D6DA843-2518-4BC0-9CCE-6FF300CE2016}"));
			// {1AC45AF6-B9C8-480A-8BC1-FBF524C43BE1} _HiHi  TagAttribute
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{1AC45AF6-B9C8-480A-8BC1-FBF524C43BE1}"));
			
			// Subscribes only when the argument is flagged IsStartScript and its binding exists.
			// _Stop undoes exactly this pair.
			if (Module.ArgumentEngine.GetArgument(new Guid("{7D6DA843-2518-4BC0-9CCE-6FF300CE2016}")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{1AC45AF6-B9C8-480A-8BC1-FBF524C43BE1}")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this);
			
			
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			
			// {7D6DA843-2518-4BC0-9CCE-6FF300CE2016} _Value_UserName  ElementOnScreenAttribute
			if (Module.ArgumentEngine.GetArgument(new Guid("{7D6DA843-2518-4BC0-9CCE-6FF300CE2016}")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
			// {1AC45AF6-B9C8-480A-8BC1-FBF524C43BE1} _HiHi  TagAttribute
			if (Module.ArgumentEngine.GetArgument(new Guid("{1AC45AF6-B9C8-480A-8BC1-FBF524C43BE1}")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this);
		}
		
		/// <summary>Вызывается при старте скрипта</summary>
		private void _StartUserCode()
		{
			try
			{
				// Created once per start, bound to this script's descriptor.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
		/// <summary>Вызывается при остановке скрипта</summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
		/// <summary>Вызывается при изменении любого атрибута</summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// No condition is checked: every notification from either subscribed binding sends
				// an event.
				MySendEvent();
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
	}
}

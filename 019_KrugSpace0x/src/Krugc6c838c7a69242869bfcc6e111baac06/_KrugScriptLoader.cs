/*
 * Posts an alarm-service event that names the user whenever an advised argument changes, for the
 * parameter node found through an object-model browser. _KrugScriptLoad resolves two bound
 * arguments by GUID and subscribes to those flagged as start-script arguments. It then runs
 * _StartUserCode, which creates the browser that MySendEvent depends on. _Stop runs the user stop
 * code and removes the same subscriptions.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Configuration;
using Krug.Tools.ConfigurationDeprecated;
using Krug.Tools.Focas;
using Krug.Tools.IosPci1212;
using Krug.Tools.Logging;
using Krug.Tools.MdbRuntime;
using Krug.Tools.OpcDa;
using Krug.Tools.OpcDe;
using Krug.Tools.OpcUa;
using Krug.Tools.OpcUa2;
using Krug.Tools.OpcDa20;
using Krug.Tools.PciDass20M;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.AuthorizationManaging;
using Krug.ObjectModel.BusinessLogic;
using Krug.ObjectModel.BusinessLogic.EngineeringUnits;
using Krug.ObjectModel.Configuration;
using Krug.ObjectModel.History;
using Krug.ObjectModel.History.Client;
using Krug.ObjectModel.Licensing;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Scales;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Responsibility;
using Krug.ObjectModel.Energy;
using Krug.ObjectModel.Equipment;
using Krug.ObjectModel.Shared;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Statistics;
using Krug.VisualElements;
using Krug.VisualElements.View;


namespace Krugc6c838c7a69242869bfcc6e111baac06
{
	public sealed class _KrugScriptLoader
		: MarshalByRefObject
		, IValueChangedCallback
		, IStandartScript
	{

		/// <summary>
		/// Set in _KrugScriptLoad. Client is passed to the browser factory and to SendSimpleEvent.
		/// Module lets _Stop re-check the IsStartScript flags.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;
		private BoundValue _Value_UserName;
		/// <summary>
		/// Reads and writes go through the binding. When unbound, the getter returns a fresh String
		/// AttributeValue's AsString and the setter does nothing.
		/// </summary>
		public string Value_UserName { get { if(_Value_UserName==null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;else return _Value_UserName.GetValue().AsString;} set { if(_Value_UserName!=null)_Value_UserName.SetValue(new AttributeValue(value));} }

		private BoundValue _Description;
		/// <summary>
		/// Read-only. Its value is not used in the event text; a change to it only acts as a
		/// trigger when it is advised.
		/// </summary>
		public string Description { get { if(_Description==null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;else return _Description.GetValue().AsString;} }

		/// <summary>
		/// Created in _StartUserCode, after the subscriptions are made. While it is null,
		/// MySendEvent throws on browser.Node, and that failure is only traced.
		/// </summary>
		private ObjectModelBrowser browser;

		private void MySendEvent()
		{
			try
			{
				Krug.ObjectModel.Trees.ObjectTreeNode _KrugParam = (Krug.ObjectModel.Trees.ObjectTreeNode)browser.Node;

				// No event is sent when the parameter's parent is a folder.
				if (! _KrugParam.Parent.IsFolder)
				{
					string ParamName = _KrugParam.FullName;

					// Priority 3 and code 500 are fixed. The text is the user name followed by a
					// fixed sentence; for example, "operator1" gives "operator1. Изменено описание
					// параметра.".
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
												Client, ParamName, (byte)3, 500,
													string.Format("{0}. Изменено описание параметра.", this.Value_UserName));
				}
			}
			catch (System.Exception e)
			{
				// Errors are traced with the time, the script name and the message, and are not
				// rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
			}
		}



		#region IStandartScript Members

		/// <summary>
		/// Must run before _Stop or any notification, because it sets Client and Module.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module = module;
			this.Client = (ScriptDescriptor)module.Client;

			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

			// Advises only on arguments that are flagged IsStartScript and bound. The GUIDs must
			// match those in _Stop for unadvise to pair up.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
				_Description.Advise(this);

			this._StartUserCode();
		}

		public void _Stop()
		{
			// User stop code runs first, then the subscriptions made in load are removed under the
			// same conditions.
			this._StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
				_Description.Unadvise(this);
		}

		#endregion


		private void _StartUserCode()
		{
			try
			{
				// If creation throws, the warning is logged and browser stays unset, so every
				// later event attempt fails inside MySendEvent's catch.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (System.Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}


		#region IValueChangedCallback Members

		/// <summary>
		/// Any advised change sends one event without inspecting the sender. Errors that escape
		/// MySendEvent's own catch are logged here as warnings.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (System.Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

		#endregion
	}
}

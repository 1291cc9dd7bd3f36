/*
 * Notifies the alarm service whenever a watched script argument changes, with the bound tree
 * node's full name and the user name from Value_UserName in the event. _KrugScriptLoad keeps the
 * module and its client, fetches two bound values by argument Guid, and advises this object on
 * those whose argument is flagged IsStartScript. It then builds the object model browser. Each
 * change notification enters through OnAttributeChanged and goes on to MySendEvent, which reads
 * the browser's node. _Stop depends on Module, so a load must come first, and it withdraws the
 * same subscriptions.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Contexts;
using Krug.Data;
using Krug.Data.Objects;
using Krug.ObjectModel;
using Krug.ObjectModel.Interfaces;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Documentation;
using Krug.Tools.Scripting.Formulas;
using Krug.Tools.Scripting.Program;
using Krug.Tools.Scripting.Program.Arguments;
using Krug.Tools.Scripting.Program.Arguments.BitStrings;
using Krug.Tools.Scripting.Program.Arguments.Enumerations;
using Krug.Tools.Scripting.Program.Formulas;
using Krug.Tools.Scripting.Program.Formulas.Helpers;
using Krug.Tools.Scripting.Program.Scripts;
using Krug.Tools.Scripting.Program.Scripts.UserUI;
using Krug.Tools.Scripting.Reports;
using Krug.Tools.Scripting.ScriptObjects;
using Krug.Tools.Logging;
using Krug.Tools.GuidGenerator;
using Krug.Tools.Binding;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Alarms;
using Krug.ObjectModel.Alarms.Sqlite;
using Krug.ObjectModel.DataAccess;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Reports.Messages;
using Krug.ObjectModel.Reports.Rules;
using Krug.ObjectModel.Reports.Events;
using Krug.ObjectModel.Tables;
using Krug.ObjectModel.Tasks;
using Krug.ObjectModel.ClusterSupport;
using Krug.ObjectModel.Archives;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.FormattedReports;
using Krug.ObjectModel.FormattedReports.Data;
using Krug.ObjectModel.FormattedReports.Dates;
using Krug.ObjectModel.FormattedReports.Formulas;
using Krug.ObjectModel.FormattedReports.Variables;
using Krug.ObjectModel.Voting.Messages;
namespace Kruge43650fb1df542218f2060fc634aa8a6
{
	/// <summary>
	/// Класс обеспечивает привязку пользовательского скрипта к объекту Krug.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Comes from module.Client at load; it is the source argument of SendSimpleEvent and the
		/// name shown in trace lines.
		/// </summary>
		private ScriptDescriptor Client = null;
		private ScriptModule Module = null;
		/// <summary>
		/// Null until _StartUserCode assigns it; if ObjectModelBrowser.CreateOnClient fails it
		/// stays null, and MySendEvent's read of browser.Node throws into its catch.
		/// </summary>
		private ObjectModelBrowser browser;
		#region Enums

		#endregion

		#region Argument Values

		/// <summary>
		/// Null before load, and also after load if no binding exists for the Guid.
		/// </summary>
		private BoundValue _Value_UserName = null;
		public String Value_UserName
		{
			get
			{
				// Without a binding, the result is the AsString of a new String-typed
				// AttributeValue.
				if (null == _Value_UserName) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
			set
			{
				// Without a binding, the assignment is discarded silently.
				if (null != _Value_UserName) _Value_UserName.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _LowLow = null;
		public Single LowLow
		{
			get
			{
				// Without a binding, the result is the AsSingle of a new Real32 AttributeValue.
				if (null == _LowLow) return new AttributeValue(AttributeValue.TypeCode.Real32).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
		}
		#endregion

		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode Node = browser.Node;
				// Sending is skipped when the node's parent is a folder.
				if (!Node.Parent.IsFolder)
				{
					string sobjectName = Node.FullName;
					// The text is the user name followed by a fixed phrase stating that the lower
					// pre-alarm limit was changed; 3 and 500 are given to SendSimpleEvent
					// unchanged.
					AlarmServiceHelper.SendSimpleEvent(Client,sobjectName,3, 500, String.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
				}
			}
			catch (Exception exc)
			{
				// Exceptions are traced with the current time, the client's full name and the
				// message, instead of going through Log.System.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}
		}

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// The cast only works on an ArgumentEngineWithBoundValues; any other engine throws
			// here, before anything is subscribed.
			_Value_UserName = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
			_LowLow = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			// Advise requires the IsStartScript flag and a binding; _Stop uses the same condition,
			// so every subscription made here is undone there.
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
			// Runs after subscribing and creates the browser that MySendEvent reads.
			_StartUserCode();
		}

		public void _Stop()
		{
			// Stop code runs first, while callbacks are still attached; unsubscribing comes after.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				browser = ObjectModelBrowser.CreateOnClient(Client);

			}
			catch (Exception exc)
			{
				// Logged as a warning and swallowed, so the load completes even when no browser
				// was created.
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}

		private void _StopUserCode()
		{
			try
			{

			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}
		
		/// <summary>
		/// Any subscribed value triggers the same event, since sender is not checked.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{

                MySendEvent();

			}
			catch (Exception exc)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exc);
			}
		}
	}
}

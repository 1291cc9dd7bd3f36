/*
 * Script object that watches a user-name attribute and a description attribute and posts an
 * alarm-service event naming the user whenever a subscribed one changes. _KrugScriptLoad resolves
 * both bound values by GUID and subscribes to those flagged IsStartScript. It then runs
 * _StartUserCode, which creates an ObjectModelBrowser for the client. OnAttributeChanged calls
 * MySendEvent, which uses that browser to find the tree node to report. _Stop releases the
 * subscriptions after the empty user stop hook.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using System.Security.Cryptography;
using System.Security.Principal;
using System.Runtime.InteropServices;


using Krug.Tools;
using Krug.Tools.Diagnostics;
using Krug.Tools.Alarming;
using Krug.Tools.Authorization;
using Krug.Tools.Backup;
using Krug.Tools.Binding;
using Krug.Tools.Data;
using Krug.Tools.IO;
using Krug.Tools.Localization;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.OPC;
using Krug.Tools.OPC.DA;


using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Configuration;
using Krug.ObjectModel.DeviceManaging;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Alarming;
using Krug.ObjectModel.Archives;
using Krug.ObjectModel.BackupManaging;
using Krug.ObjectModel.DataBinding;
using Krug.ObjectModel.DiagnosticsManaging;
using Krug.ObjectModel.DigitalNotation;
using Krug.ObjectModel.MIMIC;
using Krug.ObjectModel.MIMIC.Arguments;
using Krug.ObjectModel.MIMIC.Attributes;
using Krug.ObjectModel.MIMIC.Dom;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.Reports;


using System.Reflection;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Mibenor
{
	/// <summary>
	/// Содержит пользовательский код объекта "G_S1_U_ChangeHistoryDescription".
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		private BoundValue _Value_UserName;
		private BoundValue _Description;
		/// <summary>
		/// Created in _StartUserCode. MySendEvent reads its Node on every send, so events need that
		/// creation to have run first.
		/// </summary>
		private ObjectModelBrowser browser;
		
		
		/// <summary>
		/// Gets or sets the G_S1_U_ChangeHistoryDescription.Value_UserName Value.
		/// </summary>
		public String Value_UserName
		{
			// When unbound, returns the value of a new String-typed AttributeValue. Otherwise it
			// reads the live bound value.
			get
			{
				if (_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}
		/// <summary>
		/// Gets the G_S1_U_ChangeHistoryDescription.Description Value.
		/// </summary>
		public String Description
		{
			// Read-only, and never read by MySendEvent. A change to it matters only as a trigger,
			// when its argument is subscribed.
			get
			{
				if (_Description == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
		}
		
		/// <summary>
		/// Takes the browser's node and that node's parent, and returns without sending when the
		/// parent is a folder. Otherwise it sends the node's full name with the fixed arguments 3
		/// and 500 and a text that starts with the current user name. For example, user "op1" gives
		/// "op1." followed by the fixed sentence. Exceptions are written to Trace, not to
		/// Log.System.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
					var node = browser.Node;

					var area = node.Parent;
                    // Выход из функции, если родительский узел - папка
					if (area.IsFolder) return;
					string path = node.FullName;
					AlarmServiceHelper.SendSimpleEvent(Client, path, 3, 500, String.Format("{0}. Изменено описание параметра.", Value_UserName));
			}
			catch (Exception e)
			{
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName,e.Message));
			}
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
			// Subscribes only to the arguments flagged IsStartScript, and only when they are
			// bound.
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if (_Value_UserName != null)
					_Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if (_Description != null)
					_Description.Advise(this);
			
			// The browser is created only after the subscriptions exist.
			_StartUserCode();
		}

		public void _Stop()
		{
			// The stop hook runs before unsubscribing. The same flags are re-tested so the
			// unadvise calls match the advise calls made at load.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if (_Value_UserName != null)
					_Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if (_Description != null)
					_Description.Unadvise(this);
			
		}

		private void _StartUserCode()
		{
			try
			{
				// If creation throws, the warning is logged and the field stays null.
				browser = ObjectModelBrowser.CreateOnClient(Client);
				
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		
		/// <summary>
		/// No condition applies: each callback from a subscribed attribute sends one event.
		/// </summary>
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

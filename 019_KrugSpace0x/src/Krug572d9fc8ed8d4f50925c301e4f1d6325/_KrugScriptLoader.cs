/*
 * Sends an alarm-service event whenever a subscribed argument changes, with the user name from
 * Value_UserName in the event text. _KrugScriptLoad binds two arguments by GUID and advises the
 * IsStartScript ones, then _StartUserCode creates an ObjectModelBrowser for the script's client.
 * OnAttributeChanged calls MySendEvent, which uses that browser's node and skips nodes whose
 * parent is a folder.
 */
using System;												// The namespace base of all .NET namespaces
using Krug.Common;
using Krug.ObjectModel;										// For access to Krug specific classes
using Krug.ObjectModel.Arguments;
using Krug.ObjectModel.Binding; 							// For access to Binding enumerators
using Krug.ObjectModel.Attributes; 							// For access to AttributeValue class
using Krug.ObjectModel.Scripting;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.ObjectLink;
using Krug.ObjectModel.History;
using Krug.ObjectModel.Faceplates;
using Krug.ObjectModel.VTreeExtensions;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using System.Diagnostics;


namespace Krug572d9fc8ed8d4f50925c301e4f1d6325
{
	public sealed class _KrugScriptLoader: MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{			
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _Value_UserName;
		private Krug.Tools.Binding.BoundValue _Description;
		/// <summary>
		/// Assigned only in _StartUserCode, after the subscriptions are made. It stays null if
		/// creation throws, and MySendEvent then fails into its catch.
		/// </summary>
		private Krug.ObjectModel.ObjectModelBrowser browser;

		public string Value_UserName
		{
			get{return _Value_UserName == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10).AsString : _Value_UserName.GetValue().AsString;}
			set{ if (_Value_UserName != null ) _Value_UserName.SetValue(new Krug.Tools.AttributeValue(value));}
		}
		public string Description
		{
			// Read-only, and its value is not put into the event. When advised, its binding serves
			// only to trigger the event.
			get{return _Description == null ? new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10).AsString : _Description.GetValue().AsString;}
		}

		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode cAttrib = browser.Node;
				// An event is sent only when the node's parent is not a folder.
				if (!cAttrib.Parent.IsFolder)
				{
					string msg =  cAttrib.FullName;
					// The type 3 and the number 500 are fixed. The text is the user name followed
					// by a fixed sentence; with no user-name binding, it starts with the getter's
					// default string.
					AlarmServiceHelper.SendSimpleEvent(Client, msg, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
				}
			}
			catch (Exception e)
			{
				// Errors are traced with the time, the script name and the message, and are not
				// rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
			}
		}

	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor )module.Client;

		_Value_UserName		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
		_Description		= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

		if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Advise(this);
		_StartUserCode();
	}
	public void _Stop()
	{
		_StopUserCode();
		if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
		if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) _Description.Unadvise(this);
	}

	void _StartUserCode()
	{
		try
		{
			// Created once per load on the client. An exception here is logged and leaves browser
			// null.
			browser = ObjectModelBrowser.CreateOnClient(Client);
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
		
	void _StopUserCode()
	{
		try
		{
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}

	/// <summary>
	/// Each advised change sends one event, whichever of the two arguments changed.
	/// </summary>
	public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
	{
		try
		{
			MySendEvent();
		}
		catch (Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
		}
	}
}
}

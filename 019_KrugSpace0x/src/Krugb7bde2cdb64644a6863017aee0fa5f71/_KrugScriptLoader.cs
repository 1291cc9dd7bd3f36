/*
 * Sends an alarm-service event with a fixed text prefixed by Value_UserName whenever an advised
 * argument changes. _KrugScriptLoad stores the module and client descriptor, resolves two bound
 * values by GUID and subscribes to those whose arguments are start-script. It then creates the
 * object model browser that MySendEvent needs. _Stop releases the subscriptions. MySendEvent takes
 * its source node from that browser rather than from the descriptor's owners.
 */
using System;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using System.Diagnostics;
using Krug.ClientServer.EventFramework;
using Krug.ObjectModel.EntryPoints;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools.Logging;
namespace Krugb7bde2cdb64644a6863017aee0fa5f71
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region Сurrent script object storage area

		ScriptDescriptor Client;
		ScriptModule Module;

		#region Bound arguments
		BoundValue _Value_UserName;
		public string Value_UserName
		{
			get
			{
				if (_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _Description;
		public string Description
		{
			get
			{
				if (_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else return _Description.GetValue().AsString;
			}
		}

		#endregion

		private void MySendEvent()
		{
			try
			{
				// If browser creation failed at start, browser is null and this throws; the catch
				// below writes it to the trace and no event is sent.
				var to = browser.Node;
				// Events are sent only when the node's parent is not a folder.
				if (!to.Parent.IsFolder)
				{
					string fullName = to.FullName;
					// This overload takes the source full name, the fixed values 3 and 500, and a
					// message built from Value_UserName.
					AlarmServiceHelper.SendSimpleEvent(Client, fullName, 3, 500, string.Format("{0}. Изменено описание параметра.", this.Value_UserName));
				}
			}
			catch (Exception exception)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exception.Message));
			}
		}

		#region Load/Unload/Free

		public void _KrugScriptLoad(ScriptModule module)
		{

			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));

			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
			// Subscriptions exist before _StartUserCode creates the browser, so a notification
			// arriving in between finds it null and is only traced.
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

		#endregion

		#region User code

		private ObjectModelBrowser browser;
		private void _StartUserCode()
		{
	try
	{
		// A failure here is logged as a warning and load still finishes, leaving browser null.
		browser = ObjectModelBrowser.CreateOnClient(Client);
	}
	catch (Exception e)
	{
		Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,e);
	}
		}
		private void _StopUserCode()
		{
	try
	{
	}
	catch (Exception e)
	{
		Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,e);
	}
		}

		#endregion

		#region IValueChangedCallback interface implemetation
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		#endregion IValueChangedCallback interface implemetation
		#endregion Сurrent script object storage area

		#region Сustom code area

	    #endregion Сustom code area

	}

}

/*
 * Sends an alarm-service event each time OnAttributeChanged is called. MySendEvent climbs two
 * levels up the object tree from the script's owner and sends nothing when the node above that is
 * a folder. Otherwise it maps the ActiveSubCondition text to a numeric event type. It then passes
 * the node's full name, that type, and the current Name and Value to
 * AlarmServiceHelper.SendSimpleEvent. _KrugScriptLoad must run first to store Client and Module
 * and bind the three arguments. _Stop removes the subscriptions.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Routing;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Collections;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Units;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Authentification;
using Krug.ObjectModel.Historian;
using Krug.ObjectModel.Historian.Arguments;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Reports.Arguments;
using Krug.ObjectModel.HardwareManaging.Arguments;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ScriptManaging.Arguments;


namespace Krug09a34f751afe4ea28ed03d80bc36137f
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;

		private Krug.Tools.Binding.BoundValue _ActiveSubCondition;

		/// <summary>
		/// This property is read-only. MySendEvent matches its text against the case labels, and
		/// any other text leaves the event type at 1.
		/// </summary>
		public string ActiveSubCondition
		{
			get
			{
				if (_ActiveSubCondition == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				return _ActiveSubCondition.GetValue().AsString;
			}
		}

		private Krug.Tools.Binding.BoundValue _Value;

		public float Value
		{
			get
			{
				if (_Value == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null)
					_Value.SetValue(new Krug.Tools.AttributeValue((float)value));
			}
		}

		private Krug.Tools.Binding.BoundValue _Name;

		public string Name
		{
			get
			{
				if (_Name == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new Krug.Tools.AttributeValue((string)value));
			}
		}

		private void MySendEvent()
		{
			try
			{
				// attr is the owner of the script's owner, and owner is one level above it. A
				// failed cast or a missing node ends in the catch at the bottom of this method.
				ObjectTreeNode attr = (ObjectTreeNode)Client.Owner.Owner;
				ObjectTreeNode owner = (ObjectTreeNode)attr.Owner;
				// Events are sent only when attr sits under a non-folder node. Under a folder the
				// method returns without sending anything.
				if (owner.IsFolder == false)
				{
					string devPath = attr.FullName;

					// 1 is the fallback for any text not listed below, including null, because a
					// switch on a null string matches no case label.
					byte type = 1;

					// Matching is exact and case-sensitive. For example, "ВАГ" gives 4,
					// "Uncertain" gives 7, and "bad" keeps the fallback 1.
					switch (ActiveSubCondition)
					{
						case "НПГ":
							type = 3;
							break;
						case "ВПГ":
							type = 2;
							break;
						case "ВАГ":
							type = 4;
							break;
						case "НАГ":
							type = 5;
							break;
						case "Bad":
							type = 6;
							break;
						case "Uncertain":
							type = 7;
							break;
					}


					// Name and Value are read at the moment of sending, and Value is boxed as a
					// float. string.Format with "{0}" passes devPath through unchanged and turns
					// null into an empty string.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", devPath),
						type,
						new Object[] {
							Name,
							Value
					});
				}

			}
			catch (System.Exception err)
			{
				// Failures here go to System.Diagnostics.Trace with a timestamp, the script's full
				// name and the message, and are not rethrown. So the warning log in
				// OnAttributeChanged never sees them.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, err.Message));
			}
		}

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client);

			_ActiveSubCondition = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

			// A change to any subscribed argument, including Name or Value, sends a new event with
			// the current values.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					_ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					_Name.Advise(this);

			_StartUserCode();
		}

		/// <summary>
		/// Runs the stop hook first, then calls Unadvise under the same checks as the load, so
		/// subscriptions are released in matching pairs.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					_ActiveSubCondition.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					_Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					_Name.Unadvise(this);

		}

		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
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

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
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

/*
 * Turns changes of bound script arguments into alarm-service events for the parameter that owns
 * the script. The host calls _KrugScriptLoad first. It resolves three bound values by GUID and
 * subscribes this object to those flagged as start-script arguments, and _Stop later removes the
 * same subscriptions. Each change notification reaches OnAttributeChanged, which calls
 * MySendEvent. MySendEvent walks up the project tree from the script descriptor, maps the active
 * sub-condition text to a level byte, and sends the parameter's full name, the level, Name and
 * Value.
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


namespace Krug0e1cc99736be422d95b46a0e291b4706
{
	public sealed class _KrugScriptLoader
		: MarshalByRefObject
		, IValueChangedCallback
		, IStandartScript
	{
		/// <summary>
		/// Both are set once in _KrugScriptLoad. Client anchors the tree walk in MySendEvent and
		/// names the script in trace messages. Module is kept so _Stop can re-read the same
		/// IsStartScript flags.
		/// </summary>
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _ActiveSubCondition;
		/// <summary>
		/// Read-only view of the bound argument. When no binding was found, the getter returns the
		/// AsString of a fresh String-typed AttributeValue instead of throwing.
		/// </summary>
		public string ActiveSubCondition { get { if(_ActiveSubCondition==null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;else return _ActiveSubCondition.GetValue().AsString;} }
		private BoundValue _Value;
		/// <summary>
		/// Writes go back through the binding and are silently dropped when the argument is
		/// unbound.
		/// </summary>
		public float Value { get { if(_Value==null)return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;else return _Value.GetValue().AsSingle;} set { if(_Value!=null)_Value.SetValue(new AttributeValue(value));} }
		private BoundValue _Name;
		public string Name { get { if(_Name==null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;else return _Name.GetValue().AsString;} set { if(_Name!=null)_Name.SetValue(new AttributeValue(value));} }





		private void MySendEvent()
		{
			try
			{
				// The owner of Client's owner is taken as the parameter node, and that node's
				// owner as its container. A failed cast or a null owner throws here, and the catch
				// below traces it.
				Krug.ObjectModel.Trees.ObjectTreeNode _KrugParam = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)Client).Owner.Owner;
				Krug.ObjectModel.Trees.ObjectTreeNode _KrugFolder = (Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)_KrugParam).Owner;

				// An event is sent only when the parameter sits under a non-folder node; under a
				// folder, nothing happens.
				if (!_KrugFolder.IsFolder)
				{
					string ParamName = _KrugParam.FullName;
					// Level starts at 1 and keeps that value for null or for any text the switch
					// does not list. For example, "Bad" gives 6 and "НАГ" gives 5. Matching is
					// exact and case-sensitive.
					byte Level = (byte)1;

					if (ActiveSubCondition != null)
					{
						switch (ActiveSubCondition)
						{
							case "НАГ":
								Level = (byte)5;
								break;
							case "НПГ":
								Level = (byte)3;
								break;
							case "ВПГ":
								Level = (byte)2;
								break;
							case "ВАГ":
								Level = (byte)4;
								break;
							case "Uncertain":
								Level = (byte)7;
								break;
							case "Bad":
								Level = (byte)6;
								break;
						}
					}

					// Name and Value are read at send time, so the event carries the current bound
					// values rather than anything taken from the notification.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
												Client, string.Format("{0}", ParamName), (byte)Level,
														this.Name, this.Value);
				}
			}
			catch (System.Exception e)
			{
				// Failures are only written to Trace with the time, the script name and the
				// message; the exception is not rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
			}
		}



		#region IStandartScript Members

		/// <summary>
		/// Must run before _Stop or any notification, because it sets the Client and Module that
		/// both rely on.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module = module;
			this.Client = (ScriptDescriptor)module.Client;

			// Each GUID is repeated in the GetArgument checks below and in _Stop. Changing it in
			// one place without the others breaks the advise/unadvise pairing.
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

			// Subscribes only to arguments that are flagged IsStartScript and have a binding. A
			// missing binding just leaves that property returning its default.
			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
				_ActiveSubCondition.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
				_Value.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
				_Name.Advise(this);

			// Runs after subscribing, so a notification can arrive before or during the user start
			// code.
			this._StartUserCode();
		}

		public void _Stop()
		{
			// User stop code runs first, while the subscriptions are still live. The checks that
			// follow repeat the load conditions, so the subscriptions made in load are removed as
			// long as the IsStartScript flags have not changed.
			this._StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)
				_ActiveSubCondition.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)
				_Value.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)
				_Name.Unadvise(this);

		}

		#endregion


		/// <summary>
		/// Exceptions from the user start and stop hooks are logged as warnings rather than passed
		/// back to the host.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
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
		/// Any advised argument change sends an event; the sender is not inspected. MySendEvent
		/// catches its own errors, so this catch sees only what escapes it, such as a failure while
		/// building its trace message.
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

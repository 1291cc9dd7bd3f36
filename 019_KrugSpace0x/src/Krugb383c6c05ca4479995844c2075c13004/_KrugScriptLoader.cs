/*
 * Sends an alarm-service event with the bound Name and Value on every change of an advised
 * argument, choosing the event type from the ActiveSubCondition text. _KrugScriptLoad stores the
 * module and client descriptor, resolves three bound values by GUID and subscribes to those whose
 * arguments are start-script. _Stop runs the user stop code and then releases the same
 * subscriptions. OnAttributeChanged forwards every notification to MySendEvent with no extra
 * condition, and MySendEvent finds the source node two owners above the client descriptor.
 */
using System;


using Krug.Tools;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ProjectProperties;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.EntryPoints;
using Krug.ObjectModel.ProjectManaging;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;

using Krug.ClientServer.EventFramework;
using Krug.ObjectModel.AlarmServiceInterfaces;


namespace Krugb383c6c05ca4479995844c2075c13004
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region Сurrent script object storage area

		ScriptDescriptor Client;
		ScriptModule Module;

		#region Bound arguments
		/// <summary>
		/// Read-only bound value whose text selects the event type in MySendEvent; when unbound it
		/// reads as a fresh String AttributeValue.
		/// </summary>
		BoundValue _ActiveSubCondition;
		public string ActiveSubCondition
		{
			get
			{
				if (_ActiveSubCondition == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else return _ActiveSubCondition.GetValue().AsString;
			}
		}
		BoundValue _Value;
		public float Value
		{
			get
			{
				if (_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null)
					_Value.SetValue(new AttributeValue(value));
			}
		}
		BoundValue _Name;
		public string Name
		{
			get
			{
				if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}

		#endregion

		private void MySendEvent()
		{
			try
			{
				// Дерево отображения (крайний объект дерева)
				ObjectTreeNode @object =(ObjectTreeNode) Client.Owner.Owner;
				// Родительская папка
				ObjectTreeNode node = (ObjectTreeNode)@object.Owner;

				// Nothing is sent when the source node's owner is a folder.
				if (!node.IsFolder)
				{
                    string name = @object.FullName;

                    // The default type 1 stays for any text the switch does not list, including an
                    // empty value.
                    byte type = 1;

                    // Matching is exact and case-sensitive: "ВПГ" gives type 2 and "Bad" gives 6,
                    // while "bad" keeps 1. A null value skips the switch and also keeps 1.
                    if (ActiveSubCondition != null)
                    {
                        switch (ActiveSubCondition)
                        {
                            case "НАГ":
                                type = 5;
                                break;
                            case "НПГ":
                                type = 3;
                                break;
                            case "ВПГ":
                                type = 2;
                                break;
                            case "ВАГ":
                                type = 4;
                                break;
                            case "Uncertain":
                                type = 7;
                                break;
                            case "Bad":
                                type = 6;
                                break;
                            default:
                                break;
                        }
                    }

                    // Name and Value are read again here, so the payload reflects their values at
                    // send time rather than at the moment of the change.
                    AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", name), type, new object[] {
						this.Name,
						this.Value
					});
				}
			}
			catch (Exception ex)
			{
				// Exceptions, such as a failed cast of an owner, end here and only reach the
				// trace.
				System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		#region Load/Unload/Free

		public void _KrugScriptLoad(ScriptModule module)
		{

			Module = module;
			Client = (ScriptDescriptor)module.Client;

			// Every bound value is resolved before any subscription, so callbacks can read all
			// three properties.
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));

			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));

			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
			// Only start-script arguments that are bound get a subscription; _Stop tests the same
			// condition to undo exactly these.
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise(this);
			_StartUserCode();
		}

		public void _Stop()
		{
			// User stop code runs first, then the subscriptions are removed.
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise(this);
		}

		#endregion

		#region User code

		private void _StartUserCode()
		{
	try
	{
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
				// Every notification sends an event whichever argument changed, so one change to
				// Name and one to Value give two events.
				this.MySendEvent();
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

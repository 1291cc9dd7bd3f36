/*
 * Turns changes of bound script arguments into simple alarm events. _KrugScriptLoad resolves three
 * bound values and subscribes to the start-script ones. After that, every change callback calls
 * MySendEvent, which finds the tree node two owners above the script, maps the ActiveSubCondition
 * string to a numeric level, and sends an event with the node's full name, Name and Value. No
 * event is sent when the node's own owner is a folder.
 */
namespace Calvatra
{
	using System;
	using Krug.ObjectModel;
	using Krug.ObjectModel.ScriptManaging;


	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region Own data
		private ScriptDescriptor Client = null;
		private Krug.Tools.Scripting.ScriptModule Module = null;

		private Krug.Tools.Binding.BoundValue _ActiveSubCondition = null;
		private Krug.Tools.Binding.BoundValue _Value = null;
		private Krug.Tools.Binding.BoundValue _Name = null;

		#endregion
		#region Attributes

		/// <summary>
		/// Read-only: the script only observes this argument and uses it to choose the event level.
		/// </summary>
		public string ActiveSubCondition
		{
			get
			{
				if (_ActiveSubCondition == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				else return _ActiveSubCondition.GetValue().AsString;
			}
		}

		public float Value
		{
			get
			{
				if (_Value == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
				else return _Value.GetValue().AsSingle;
			}
			set
			{
				if (_Value != null) _Value.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		public string Name
		{
			get
			{
				if (_Name == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
				else return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null) _Name.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		#endregion
		#region ProgramModuleEvents

		#endregion
		#region MY_METHODS
		/// <summary>
		/// Walks from Client to Owner to Owner to reach the tree node, then one more Owner to reach
		/// its parent. Client is cast directly to ProjectItemBoundObject, so a different type
		/// throws InvalidCastException, which ends in the catch below.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				var node = ((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)Client).Owner.Owner as Krug.ObjectModel.Trees.ObjectTreeNode;
                var parent = ((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)node).Owner as Krug.ObjectModel.Trees.ObjectTreeNode;
                // Events are raised only for nodes whose parent is not a folder.
                if (!parent.IsFolder)
                {
                    var subsystem = node.FullName;
                    // Level starts at 1 and changes only on an exact, case-sensitive match with
                    // one of the six listed strings. For example, "Bad" gives 6, "Uncertain" gives
                    // 7, and any unlisted text keeps 1.
                    byte level = 1;
                    switch (ActiveSubCondition)
                    {
                        case "НАГ": { level = 5; break; }
                        case "НПГ": { level = 3; break; }
                        case "ВПГ": { level = 2; break; }
                        case "ВАГ": { level = 4; break; }
                        case "Uncertain": { level = 7; break; }
                        case "Bad": { level = 6; break; }
                    }
                    // Sends the node's full name as the subsystem, together with the chosen level
                    // and the current Name and Value read through the properties.
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(
                        Client,
                        string.Format("{0}", subsystem), level,
                        Name, Value);
                }
            }
			catch (Exception ex)
			{
				// Failures are written to System.Diagnostics.Trace with the time, the script's
				// full name and the message, not to the Krug log. The full name is read from
				// Client, so this line also needs Client to be set.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, this.Client.FullName, ex.Message));
			}
		}

		#endregion
		#region IStandartScript__TEMPLATE

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = module.Client as ScriptDescriptor;



			this._ActiveSubCondition = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			this._Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			this._Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));

			// Only start-script arguments that were resolved are subscribed, and _Stop repeats the
			// same tests when unsubscribing.
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && this._ActiveSubCondition != null) this._ActiveSubCondition.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && this._Value != null) this._Value.Advise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && this._Name != null) this._Name.Advise(this);

			this._StartUserCode();
		}
		public void _Stop()
		{
			this._StopUserCode();
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && this._ActiveSubCondition != null) this._ActiveSubCondition.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && this._Value != null) this._Value.Unadvise(this);
			if (this.Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && this._Name != null) this._Name.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
				
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
		#region IValueChangedCallback_TEMPLATE

		/// <summary>
		/// The sender is ignored, so a change in any subscribed argument sends an event, including
		/// Name or Value as well as ActiveSubCondition.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}



		#endregion
	}
}

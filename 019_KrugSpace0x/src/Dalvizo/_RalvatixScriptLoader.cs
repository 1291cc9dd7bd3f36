/*
 * Watches bound script arguments and sends a simple alarm event when any advised one changes. The
 * event is for the object two levels above the script, and is skipped when that object's parent is
 * a folder. _KrugScriptLoad looks up three bound values by fixed GUIDs and subscribes this
 * instance to those whose arguments are marked IsStartScript. _Stop undoes the same subscriptions
 * and reads Module again, so it needs a prior load. Each change arrives in OnAttributeChanged,
 * which calls MySendEvent; that method turns the current sub-condition text into a numeric state
 * tag and passes it along with the Name and Value readings.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using System.Diagnostics;
using Krug.ObjectModel.AlarmServiceInterfaces;
namespace Dalvizo
{
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		// Fields
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;

		private Krug.Tools.Scripting.ScriptModule Module;

		private Krug.Tools.Binding.BoundValue _ActiveSubCondition;

		private Krug.Tools.Binding.BoundValue _Value;

		private Krug.Tools.Binding.BoundValue _Name;

		// Properties
		public string ActiveSubCondition
		{
			get
			{
				// Every getter here reads the bound value live on each call. When the binding was
				// not found at load, it returns the value held by a freshly built AttributeValue
				// of the matching type code.
				return _ActiveSubCondition == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _ActiveSubCondition.GetValue().AsString;
			}
		}
		public float Value
		{
			get
			{
				return _Value == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle;
			}
			set
			{
				// Setters write through the binding and are silently ignored when it is missing.
				if (_Value != null)
					_Value.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public string Name
		{
			get
			{
				return _Name == null ? new Krug.Tools.AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}

		// Methods
		private void MySendEvent()
		{
			try
			{
				// Client.Owner.Owner is taken as the monitored node and its Owner as the parent. A
				// failing cast or a null in that chain throws and lands in the catch below.
				Krug.ObjectModel.Trees.ObjectTreeNode obj = (Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner;
				Krug.ObjectModel.Trees.ObjectTreeNode robj = (Krug.ObjectModel.Trees.ObjectTreeNode)obj.Owner;
				if (!robj.IsFolder)
				{
					string uid = obj.FullName;
					// State tag 1 is kept for any sub-condition text not listed below; for example
					// "Bad" gives 6 and "ВПГ" gives 2.
					int tStateTag = 1;
					switch (ActiveSubCondition)
					{
						case "НАГ":
							tStateTag = 5;
							break;
						case "НПГ":
							tStateTag = 3;
							break;
						case "ВПГ":
							tStateTag = 2;
							break;
						case "ВАГ":
							tStateTag = 4;
							break;
						case "Uncertain":
							tStateTag = 7;
							break;
						case "Bad":
							tStateTag = 6;
							break;
					}

					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(this.Client, string.Format("{0}", uid), tStateTag, Name, Value);
				}
			}
			catch (System.Exception x)
			{
				// Failures are only traced with the time, script name and message, so
				// OnAttributeChanged's own catch does not see them.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
			}
		}

		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			this.Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			this._ActiveSubCondition = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			this._Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
			this._Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
			// Only arguments flagged IsStartScript get this instance as a change callback, and a
			// missing binding is skipped instead of throwing.
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					this._ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					this._Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					this._Name.Advise(this);
			_StartUserCode();
		}

		public void _Stop()
		{
			// User stop code runs first; then the subscriptions made at load are removed under the
			// same IsStartScript and null tests.
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript)
				if (_ActiveSubCondition != null)
					this._ActiveSubCondition.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript)
				if (_Value != null)
					this._Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript)
				if (_Name != null)
					this._Name.Unadvise(this);
		}

		private void _StartUserCode()
		{
			try
			{
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}

		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (System.Exception x)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, x);
			}
		}
	}
}

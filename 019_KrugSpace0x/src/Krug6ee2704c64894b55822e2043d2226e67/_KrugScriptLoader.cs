/*
 * Turns changes of a sub-condition string, a value and a name into simple alarm events whose type
 * code depends on the current sub-condition. _KrugScriptLoad resolves the three bindings by GUID
 * and subscribes to those flagged IsStartScript, then runs the empty start hook. Each change
 * notification calls MySendEvent. It locates the owning tree node, skips nodes under a folder,
 * maps ActiveSubCondition to a byte code and sends it with Name and Value. _Stop runs the stop
 * hook and then removes the same subscriptions.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;

using Krug.ObjectModel;
using Krug.ObjectModel.Scripts;
using Krug.ObjectModel.Root;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Weather;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Folders;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.Enterprise;
using Krug.ObjectModel.Calculations;
using Krug.ObjectModel.Alerts;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.DataLimits;

namespace Krug6ee2704c64894b55822e2043d2226e67
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;
		
		BoundValue _ActiveSubCondition;
		/// <summary>
		/// Getter only. The script reads this string to choose the event type and never writes it.
		/// </summary>
		public string ActiveSubCondition
		{
			get
			{
				if (_ActiveSubCondition == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _ActiveSubCondition.GetValue().AsString;
			}
		}
		BoundValue _Value;
		public float Value
		{
			get
			{
				if (_Value == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				else
					return _Value.GetValue().AsSingle;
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
				if (_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
					_Name.SetValue(new AttributeValue(value));
			}
		}

		private void MySendEvent()
		{
			try
			{
				// Climbs two owners from the script descriptor to reach the node, then one more to
				// reach its parent. A type mismatch throws InvalidCastException, which the catch
				// below traces.
				var node = ((ObjectTreeNode)((ProjectItemBoundObject)Client).Owner.Owner);
				var node_parent = ((ObjectTreeNode)(((ProjectItemBoundObject)node).Owner));
				
				// Nodes placed directly under a folder produce no event.
				if (!node_parent.IsFolder)
				{
					string node_path = node.FullName;
					// Type 1 is kept when ActiveSubCondition matches no case, including a null
					// string, since a C# string switch without a null case skips every label.
					byte type = 1;
					
					// Exact, case-sensitive match: "НАГ"→5, "НПГ"→3, "ВПГ"→2, "ВАГ"→4,
					// "Uncertain"→7, "Bad"→6. So "bad" would keep type 1.
					switch (ActiveSubCondition)
					{
						case "НАГ": type = 5; break;
						case "НПГ": type = 3; break;
						case "ВПГ": type = 2; break;
						case "ВАГ": type = 4; break;
						
						case "Uncertain": type = 7; break;
						case "Bad": type = 6; break;
					}
					
					// Name and Value are read from their bindings at send time, not when the
					// change arrived.
					AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", node_path), type, Name, Value);
				}
			}
			catch (Exception ex)
			{
				// Any failure is only traced with time, descriptor name and message.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now.ToString(), Client.FullName, ex.Message));
			}
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// {18366848-0E6E-401D-ADE9-EA2D684F25D6} _ActiveSubCondition 
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{18366848-0E6E-401D-ADE9-EA2D684F25D6}"));
			// {35F969C7-FE1E-47C3-94F6-F4191020ADFA} _Value  TagAttribute
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{35F969C7-FE1E-47C3-94F6-F4191020ADFA}"));
			// {1F3F0687-2A15-4B5A-AFD1-B6E1E43F2716} _Name 
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("{1F3F0687-2A15-4B5A-AFD1-B6E1E43F2716}"));
			
			// Each subscription needs both the IsStartScript flag and a non-null binding. _Stop
			// checks the same pair before Unadvise.
			if (Module.ArgumentEngine.GetArgument(new Guid("{18366848-0E6E-401D-ADE9-EA2D684F25D6}")).IsStartScript && _ActiveSubCondition != null)
				_ActiveSubCondition.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{35F969C7-FE1E-47C3-94F6-F4191020ADFA}")).IsStartScript && _Value != null)
				_Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("{1F3F0687-2A15-4B5A-AFD1-B6E1E43F2716}")).IsStartScript && _Name != null)
				_Name.Advise(this);
			
			
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			
			// {18366848-0E6E-401D-ADE9-EA2D684F25D6} _ActiveSubCondition 
			if (Module.ArgumentEngine.GetArgument(new Guid("{18366848-0E6E-401D-ADE9-EA2D684F25D6}")).IsStartScript && _ActiveSubCondition != null)
				_ActiveSubCondition.Unadvise(this);
			// {35F969C7-FE1E-47C3-94F6-F4191020ADFA} _Value  TagAttribute
			if (Module.ArgumentEngine.GetArgument(new Guid("{35F969C7-FE1E-47C3-94F6-F4191020ADFA}")).IsStartScript && _Value != null)
				_Value.Unadvise(this);
			// {1F3F0687-2A15-4B5A-AFD1-B6E1E43F2716} _Name 
			if (Module.ArgumentEngine.GetArgument(new Guid("{1F3F0687-2A15-4B5A-AFD1-B6E1E43F2716}")).IsStartScript && _Name != null)
				_Name.Unadvise(this);
		}
		
		/// <summary>Вызывается при старте скрипта</summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
		/// <summary>Вызывается при остановке скрипта</summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
		/// <summary>Вызывается при изменении любого атрибута</summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// Every subscribed change sends an event; no flag is checked first.
				MySendEvent();
			}
			catch (Exception ex)
			{Log.System.TraceData(TraceEventType.Warning, 0, ex);}
		}
		
	}
}

/*
 * Subscribes to three bound script arguments and turns their changes into alarm-service events
 * whose severity depends on the active sub-condition. The host calls _KrugScriptLoad first; it
 * resolves the bound values by GUID, subscribes this object to those flagged IsStartScript, then
 * runs the start hook. Each change notification reaches OnAttributeChanged, which calls
 * MySendEvent. That method climbs from the script descriptor to its object-tree node and sends an
 * event with the current Name and Value. _Stop runs the stop hook and then drops the same
 * subscriptions.
 */
#region Using directives

using System;

using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Expressions;
using Krug.Tools.Scripting.Expressions.Compiler;
using Krug.Tools.Scripting.Expressions.Compiler.ExpressionTree;
using Krug.Tools.Scripting.ObjectModel;
using Krug.Tools.Binding;
using Krug.Tools.Function;

using Krug.ObjectModel;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Charts;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ProjectManaging.ScriptProxy;
using Krug.ObjectModel.ReportManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.Licensing;
using Krug.ObjectModel.Toolkits.SMK;
using Krug.ObjectModel.Toolkits.PPIK;
using Krug.ObjectModel.Toolkits.Solaris2;
using Krug.ObjectModel.Toolkits.Solaris2.Solaris2Binding;
using Krug.ObjectModel.Toolkits.Solaris2.Solaris2Functions;
using Krug.Tools.Logging;

using System.Diagnostics;
using System.Data.OleDb;
using System.Windows.Forms;

#endregion

namespace Dravodor
{
	#region _KrugScriptLoader

	/// <summary>
	/// MarshalByRefObject means a caller in another application domain holds a proxy to this
	/// instance rather than a copy.
	/// </summary>
	public sealed class _KrugScriptLoader
		: System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Assigned in _KrugScriptLoad; MySendEvent passes it as the event source and uses it to
		/// find the tree node and label trace lines.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;
		#region Атрибуты скрипта
 /// <summary>
 /// Each field stays null when the argument engine has no bound value for its GUID; the properties
 /// below check for that.
 /// </summary>
 BoundValue _ActiveSubCondition;  BoundValue _Value;  BoundValue _Name;
		public string ActiveSubCondition
		{
			// When unbound, this returns the AsString of a new String-typed AttributeValue rather
			// than throwing. There is no setter, so the script only reads this attribute.
			get { if(_ActiveSubCondition == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return _ActiveSubCondition.GetValue().AsString; }
			}
		public float Value
		{
			get { if(_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return _Value.GetValue().AsSingle; }
			// Writes are dropped when the value is unbound, so assigning Value cannot fail for a
			// missing binding.
			set { if(_Value != null) _Value.SetValue(new AttributeValue(value)); }
		}
		public string Name
		{
			get { if(_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return _Name.GetValue().AsString; }
			set { if(_Name != null) _Name.SetValue(new AttributeValue(value)); }
		}
		#endregion
		#region Вспомогательные функции скрипта
		#region Отправить событие сигнализации
         /// <summary>
         /// Sends one simple alarm event for the node that owns this script; every exception is
         /// caught and traced here, so nothing reaches the caller.
         /// </summary>
         void MySendEvent()
        {
		  try {
          // Two Owner steps up from the script descriptor give the object node; if either cast
          // fails, control goes to the catch below.
          ObjectTreeNode node = ((ObjectTreeNode)Client.Owner.Owner); // Узел ОО

          ObjectTreeNode parentNode = ((ObjectTreeNode)node.Owner);   // Родительский узел ОО

          // Only nodes whose parent is not a folder produce events; under a folder, the method
          // returns silently.
          if (!parentNode.IsFolder)
            {
              string str = node.FullName;


              // The default severity is 1; only the exact strings in the switch change it.
              byte severity = 1;

              // The match is exact and case-sensitive. For example, "Bad" gives 6 and "ВАГ" gives
              // 4, while "bad", an empty string or any other text falls to the default of 1.
              switch(ActiveSubCondition)
               { 
	              case "НАГ": severity = 5; break;
	              case "НПГ": severity = 3; break;
	              case "ВПГ": severity = 2; break;
	              case "ВАГ": severity = 4; break;
	              case "Uncertain": severity = 7; break;
	              case "Bad": severity = 6; break;
	              default : severity = 1; break;
	           }

		 	  // Formatting with "{0}" yields the node's full name as the event text; Name and
		 	  // Value are read from the bound values at send time.
		 	  AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", str), severity, Name, Value);
		  }
		  } catch (Exception ex) {
			// The trace line holds the time, the descriptor's full name and only the exception
			// message, not the stack.
			System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
		  }
        }

		#endregion
		#endregion

		#region IStandartScript Members
		
		/// <summary>
		/// Module and Client must be set before the bound values are resolved, because both the
		/// lookups and later events depend on them.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
			// A value is subscribed only if its argument is flagged IsStartScript and the bound
			// value exists; other values can still be read but never trigger OnAttributeChanged.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) 
				_ActiveSubCondition.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) 
				_Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) 
				_Name.Advise(this);
			
			// The start hook runs after all subscriptions are in place; its body is empty here.
			_StartUserCode();
		}
		/// <summary>
		/// The stop hook runs before unsubscribing, and each Unadvise repeats the same test used in
		/// load so it matches the earlier Advise calls.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) 
				_ActiveSubCondition.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) 
				_Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) 
				_Name.Unadvise(this);
		}

		/// <summary>
		/// The start hook is empty; any exception from it would be logged as a warning instead of
		/// aborting the load.
		/// </summary>
		private void _StartUserCode() 
		{
			try
			{
                #region Начальная инициализация скрипта
				#endregion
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
				#region Окончательная деинициализация скрипта
				#endregion
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
		#region IValueChanged Members
		/// <summary>
		/// The sender is not inspected, so a change to any subscribed value sends one event built
		/// from the current values of all three.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
            try
            {
                #region Код, выполняющийся при изменении одного из входных аттрибутов, указанных в модуле расширения скрипта
                MySendEvent();
                #endregion
            }
            catch (Exception e)
            {
				Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
		}
		#endregion
	}

	#endregion
}

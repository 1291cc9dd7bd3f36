/*
 * Sends an alarm event with fixed severity 8 while the bound Active and Acked flags are both true.
 * The host calls _KrugScriptLoad first; it resolves four bound values by GUID and subscribes to
 * those flagged IsStartScript. Each subsequent change reaches OnAttributeChanged, which checks
 * both flags and then calls MySendEvent. That method climbs from the script descriptor to its
 * object node and reports the current Name and Value. _Stop runs the stop hook and then
 * unsubscribes under the same conditions.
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

namespace Solvobex
{
	#region _KrugScriptLoader

	/// <summary>
	/// Deriving from MarshalByRefObject lets a host in another application domain call this
	/// instance through a proxy.
	/// </summary>
	public sealed class _KrugScriptLoader
		: System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Set during load; used as the event source, as the start of the Owner chain and in trace
		/// messages.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;
		#region Атрибуты скрипта
 /// <summary>
 /// A field is null when the engine has no bound value for its GUID; the properties then fall back
 /// to defaults.
 /// </summary>
 BoundValue _Name;  BoundValue _Value;  BoundValue _Acked;  BoundValue _Active;
		public string Name
		{
			get { if(_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return _Name.GetValue().AsString; }
			set { if(_Name != null) _Name.SetValue(new AttributeValue(value)); }
		}
		public float Value
		{
			get { if(_Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return _Value.GetValue().AsSingle; }
			set { if(_Value != null) _Value.SetValue(new AttributeValue(value)); }
		}
		public bool Acked
		{
			// Acked is read-only. When it is unbound, it reads as the AsBoolean of a fresh Boolean
			// AttributeValue, and that result feeds the send condition in OnAttributeChanged.
			get { if(_Acked == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; return _Acked.GetValue().AsBoolean; }
			}
		public bool Active
		{
			get { if(_Active == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; return _Active.GetValue().AsBoolean; }
			// Writes to Active are dropped when the value is unbound.
			set { if(_Active != null) _Active.SetValue(new AttributeValue(value)); }
		}
		#endregion
		#region Вспомогательные функции скрипта
		#region Отправить событие сигнализации
         /// <summary>
         /// Sends one severity-8 event for the owning node; any exception is traced here and not
         /// passed to the caller.
         /// </summary>
         void MySendEvent()
        {
           try {
             

           // Two Owner steps up from the descriptor give the object node; a failed cast jumps to
           // the catch.
           ObjectTreeNode node = ((ObjectTreeNode)Client.Owner.Owner); // Узел ОО

           ObjectTreeNode parentNode = ((ObjectTreeNode)node.Owner);   // Родительский узел ОО

           // No event is sent when the node's owner is a folder.
           if (!parentNode.IsFolder)
             {
               ITaggedObjectTreeNode tn = ((ITaggedObjectTreeNode)parentNode);             
               string str = node.FullName;

               // The event text is the node's full name. Severity is fixed at 8, and Name and
               // Value are read at the moment of sending.
               AlarmServiceHelper.SendSimpleEvent(Client, String.Format("{0}", str), 8, Name, Value);
              }
           
            } catch (Exception ex) {
			// The trace records the time, the descriptor name and the exception message only.
			System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
         }
		#endregion
		#endregion

		#region IStandartScript Members
		
		/// <summary>
		/// Module and Client are assigned before resolving values, because the lookups and the
		/// events depend on them.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
			// Each value is subscribed only if its argument is flagged IsStartScript and it
			// resolved to a non-null bound value.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) 
				_Name.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) 
				_Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) 
				_Acked.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) 
				_Active.Advise(this);
			
			// The start hook runs after the subscriptions; its body is empty here.
			_StartUserCode();
		}
		public void _Stop()
		{
			// After the stop hook, each Unadvise mirrors the condition of its Advise.
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null) 
				_Name.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null) 
				_Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null) 
				_Acked.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null) 
				_Active.Unadvise(this);
		}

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
		/// The sender is ignored. While Active and Acked are both true, any subscribed change sends
		/// a fresh event, including a change to Name or Value. If either flag is false, nothing is
		/// sent.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
            try
            {
                #region Код, выполняющийся при изменении одного из входных аттрибутов, указанных в модуле расширения скрипта
                if (Active && Acked)
                {
                    MySendEvent();
                }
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

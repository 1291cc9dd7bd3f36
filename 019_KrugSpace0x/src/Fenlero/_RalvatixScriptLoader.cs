/*
 * Sends an informational alarm event whenever a subscribed string argument changes. The event text
 * is prefixed with the user name taken from the bound Value_UserName. The host calls
 * _KrugScriptLoad first; it resolves the two bound values by GUID, subscribes to those flagged
 * IsStartScript, and then creates an object-model browser in the start hook. OnAttributeChanged
 * forwards every notification to MySendEvent. That method reaches the owning node through the
 * browser rather than the descriptor's owner chain. _Stop reverses the subscriptions after the
 * stop hook.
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

namespace Fenlero
{
	#region _KrugScriptLoader

	/// <summary>
	/// Instances can be used across application domains through a proxy, since the class derives
	/// from MarshalByRefObject.
	/// </summary>
	public sealed class _KrugScriptLoader
		: System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;
    
     /// <summary>
     /// Assigned only in _StartUserCode; MySendEvent reads browser.Node, so it depends on the load
     /// sequence having completed.
     /// </summary>
     ObjectModelBrowser browser;
		#region Атрибуты скрипта
 /// <summary>
 /// Each field is null when the argument engine has no bound value for its GUID.
 /// </summary>
 BoundValue _Value_UserName;  BoundValue _Description;
		public string Value_UserName
		{
			get { if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return _Value_UserName.GetValue().AsString; }
			set { if(_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); }
		}
		public string Description
		{
			// Description is read-only here and is not used by the event logic; a change to it
			// still triggers an event if it is subscribed.
			get { if(_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; return _Description.GetValue().AsString; }
			}
		#endregion
		#region Вспомогательные функции скрипта
		#region Отправить событие сигнализации
         /// <summary>
         /// Builds and sends one event for the browser's node; every exception is traced and
         /// swallowed inside this method.
         /// </summary>
         void MySendEvent()
        {
           try {
           // The node comes from the browser created for Client and is then reached through
           // Parent, unlike the descriptor Owner chain other loaders use.
           ObjectTreeNode node = browser.Node;

           ObjectTreeNode parentNode = ((ObjectTreeNode)node.Parent);   // Родительский узел ОО

           // When the parent is a folder, no event is sent and the method returns quietly.
           if (!parentNode.IsFolder)
             {
               string str = node.FullName;
               
               // Отправляем информационное событие
               AlarmServiceHelper.SendSimpleEvent(Client, str, 3, 500, String.Format("{0}. Изменено описание параметра.", Value_UserName));
             }
		   } catch (Exception ex) {
			// Only the time, the descriptor name and the exception message are traced.
			System.Diagnostics.Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
		   }
        }
		#endregion
		#endregion

		#region IStandartScript Members
		
		/// <summary>
		/// Module and Client are set before anything else; both the bound-value lookups and the
		/// browser creation depend on them.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
			// Subscription requires both the IsStartScript flag and a non-null bound value.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) 
				_Value_UserName.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) 
				_Description.Advise(this);

			// The start hook runs last and creates the browser, so subscriptions exist before the
			// browser does.
			_StartUserCode();
		}
		public void _Stop()
		{
			// The stop hook runs before unsubscribing; each Unadvise uses the same condition as
			// the matching Advise.
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null) 
				_Value_UserName.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null) 
				_Description.Unadvise(this);
		}

		private void _StartUserCode() 
		{
			try
			{
                #region Начальная инициализация скрипта
                // If creation throws, the warning is logged, load continues and browser stays
                // unassigned.
                browser = ObjectModelBrowser.CreateOnClient(Client);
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
		/// No check is made on which value changed, so each notification produces one event.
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

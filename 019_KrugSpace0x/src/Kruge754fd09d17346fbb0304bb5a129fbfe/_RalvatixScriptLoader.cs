/*
 * Reacts to changes in a bound user name and the float Low by sending one simple event to the
 * alarm service that names the object and the user. _KrugScriptLoad has to come first. It records
 * the module and client, looks up both bound values by GUID, advises this object on those flagged
 * IsStartScript, and creates the browser last. OnAttributeChanged forwards each advised change to
 * MySendEvent, and _Stop undoes the advises with matching tests.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.ObjectModel.Managers;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.StandardAttributeDefinitions;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.ExpressionEvaluating.ValueProviders;
using Krug.Tools.Random;
using Krug.Tools.Logging;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Kruge754fd09d17346fbb0304bb5a129fbfe
{
/// <summary>
	/// Скрипт для изменения атрибута "Low"
	/// </summary>

	public sealed class _KrugScriptLoader:
		MarshalByRefObject,  IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Cast from module.Client in _KrugScriptLoad; feeds browser creation, the event call and
		/// the trace message.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;

		#region Arguments for script members
		#region Attribute Value_UserName
		private BoundValue _Value_UserName;
		public string Value_UserName
		{
			// With no bound value, yields the string form of a freshly made String-typed
			// AttributeValue instead of failing.
			get	{return _Value_UserName == null? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Value_UserName.GetValue().AsString; }
			// Does nothing when the argument is unbound.
			set { if (_Value_UserName != null) _Value_UserName.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute Low
		private BoundValue _Low;
		public float Low
		{
			// Read-only; an unbound argument yields AsSingle of a freshly made Double-typed
			// AttributeValue.
			get	{return _Low == null? new AttributeValue(AttributeValue.TypeCode.Double).AsSingle: _Low.GetValue().AsSingle; }
		}
		#endregion

		#endregion

		#region Methods
		private void MySendEvent()
		{
			ObjectModelBrowser browser =  this.browser;


			
			try



                        {         



				// The first Format collapses {{0}} to {0}; the second substitutes Value_UserName,
				// so operator1 becomes "operator1. " and then the fixed text.
				string Text = 
				string.Format(string.Format("{{0}}. Изменена нижняя предупредительная граница."),
				Value_UserName); 



			   ObjectTreeNode node = browser.Node;
			   // Sending happens only when the node's parent is not a folder. If the browser was
			   // never created, browser.Node throws and the catch below takes over.
			   if(!node.Parent.IsFolder)
			   {




					 // Имя объекта

					 string FullName = node.FullName;



					 AlarmServiceHelper.SendSimpleEvent((object)Client, FullName, 3, 500, Text);





                      }     



              }
              catch(Exception e)
              {
                  // Reported through Trace with a timestamp and the client's full name rather than
                  // through Log.System.
                  Trace.WriteLine(string.Format("{0} - {1}::{2}",DateTime.Now,Client.FullName,e.Message));
              }




		}
		#endregion

		#region IValueProviderCallback
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor) module.Client;




			#region Get Script arguments
			bool bFlag;
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));

			bFlag = Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript;
			// Advised only if the argument is flagged IsStartScript and bound, so changes to other
			// arguments do not call back.
			if (bFlag && _Value_UserName != null) _Value_UserName.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript;
			if (bFlag && _Low != null) _Low.Advise(this);
			#endregion Get Script arguments

			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();

			#region Unadvise
			bool bFlag;
			// Mirrors the advise block with the same GUIDs and conditions, so the load-time
			// subscriptions are the ones released.
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript;
			if (bFlag && _Value_UserName != null) _Value_UserName.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript;
			if (bFlag && _Low != null) _Low.Unadvise(this);
			#endregion Unadvise
		}

		private ObjectModelBrowser browser;
		private void _StartUserCode()
		{
			try
			{
				// A failure here is logged as a warning and browser remains null.
				browser = ObjectModelBrowser.CreateOnClient((object)Client);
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
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Invoked by advised bound values on change. MySendEvent traps its own errors, and
		/// anything else is logged here as a warning.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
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
		#endregion IValueProviderCallback
	}
}

/*
 * Tracks a bound user name and the Description string, and on each advised change sends one simple
 * event to the alarm service naming the object and the user. _KrugScriptLoad runs first. It keeps
 * the module and client, resolves both bound values by GUID, advises this object on those flagged
 * IsStartScript, and then builds the browser used by MySendEvent. Each change goes through
 * OnAttributeChanged to MySendEvent, and _Stop unadvises using the same tests.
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

namespace Prirator
{
/// <summary>
	/// Скрипт для изменения атрибута "Описание"
	/// </summary>

	public sealed class _KrugScriptLoader:
		MarshalByRefObject,  IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Cast from module.Client at load; it serves as the browser origin, the event source and
		/// the name in trace output.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;

		#region Arguments for script members
		#region Attribute Value_UserName
		private BoundValue _Value_UserName;
		public string Value_UserName
		{
			// Unbound, it returns the string form of a fresh String-typed AttributeValue instead
			// of throwing.
			get	{return _Value_UserName == null? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Value_UserName.GetValue().AsString; }
			// Writes are skipped while the argument is unbound.
			set { if (_Value_UserName != null) _Value_UserName.SetValue(new  AttributeValue(value)); }
		}
		#endregion

		#region Attribute Description
		private BoundValue _Description;
		public string Description
		{
			// Read-only; unbound, it falls back to the string form of a fresh String-typed
			// AttributeValue.
			get	{return _Description == null? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Description.GetValue().AsString; }
		}
		#endregion

		#endregion

		#region Methods
		private void MySendEvent()
		{
			ObjectModelBrowser browser =  this.browser;


			
			try



                        {         



				// The inner Format leaves {0} from {{0}}, and the outer one inserts
				// Value_UserName, so operator1 gives "operator1. " and then the fixed notice.
				string Text = 
				string.Format(string.Format("{{0}}. Изменено описание параметра."),
				Value_UserName); 



			   ObjectTreeNode node = browser.Node;
			   // Events are sent only for nodes whose parent is not a folder. A null browser, left
			   // after a failed creation at load, throws here and is handled by the catch below.
			   if(!node.Parent.IsFolder)
			   {




					 // Имя объекта

					 string FullName = node.FullName;



					 AlarmServiceHelper.SendSimpleEvent((object)Client, FullName, 3, 500, Text);





                      }     



              }
              catch(Exception e)
              {
                  // The error goes to Trace together with the time and the client's full name, not
                  // to Log.System.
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
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

			bFlag = Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript;
			// Only arguments that are flagged IsStartScript and bound are advised, so only they
			// can trigger MySendEvent.
			if (bFlag && _Value_UserName != null) _Value_UserName.Advise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript;
			if (bFlag && _Description != null) _Description.Advise(this);
			#endregion Get Script arguments

			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();

			#region Unadvise
			bool bFlag;
			// Same GUIDs and conditions as at load, so the advises made there are the ones
			// removed.
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript;
			if (bFlag && _Value_UserName != null) _Value_UserName.Unadvise(this);
			bFlag = Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript;
			if (bFlag && _Description != null) _Description.Unadvise(this);
			#endregion Unadvise
		}



                /// <summary>
                /// Set by _StartUserCode and read by MySendEvent; it stays null if creation fails.
                /// </summary>
                private ObjectModelBrowser browser;
		private void _StartUserCode()
		{
			try
			{
                                // Any failure is logged as a warning, and browser stays null.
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
		/// Bound values advised at load call this on change. MySendEvent handles its own errors,
		/// and this catch logs any remaining ones as warnings.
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

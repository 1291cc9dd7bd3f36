/*
 * Sends an information alarm event for the current object-tree node whenever Device_Name changes,
 * with the new name in the message text. Load looks up the single bound value and subscribes it
 * only if its argument is flagged IsStartScript. _StartUserCode then creates the
 * ObjectModelBrowser whose node MySendEvent reads.
 */
namespace Krug833b05c7f54046fb8cae81081a85f694
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using Krug.Tools;
	using Krug.Tools.Binding;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.Values;
	using Krug.Tools.Logging;
	using Krug.Tools.Security;
	using Krug.ObjectModel;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.Core;
	using Krug.ObjectModel.Parameters;
	using Krug.ObjectModel.Security;
	using Krug.ObjectModel.Values;
	using Krug.ObjectModel.ShortcutLinking;
	using Krug.ObjectModel.Reports;
	using Krug.ObjectModel.SchemeScriptManaging;
	using Krug.ObjectModel.SchemeScriptManaging.Events;
	using Krug.ObjectModel.References;
	using Krug.ObjectModel.Binding;
	using Krug.ObjectModel.DataAccess;
	using Krug.ObjectModel.DataAcquisition;
	using Krug.ObjectModel.WebService;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.History;
	using Krug.ObjectModel.TaskService;
	using Krug.ObjectModel.UI;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region arguments

		/// <summary>
		/// Corresponds to {#4ef97fc3-b0ac-4a81-9529-98e9146a7a24}
		/// </summary>
		public string Device_Name
		{
			get
			{
				if( _Device_Name == null ) return (new AttributeValue( AttributeValue.TypeCode.String )).AsString;
				else return _Device_Name.GetValue().AsString;
			}
		}
		#endregion


		#region retain fields
		
		private ScriptDescriptor Client;

		private ScriptModule Module;

		private BoundValue _Device_Name;

		#endregion


		#region Methods
		
		/// <summary>
		/// Tests the node itself: nothing is sent when browser.Node is a folder. Exceptions are
		/// caught here and traced with the time, the client's full name and the message, instead of
		/// reaching OnAttributeChanged.
		/// </summary>
		void MySendEvent()
		{
		try{

				ObjectTreeNode node=browser.Node;
				if(!node.IsFolder)
				{
					string OBJ=node.FullName;
					// Device_Name is read while the event is built, so the message carries the
					// value after the change. EventTypes.Information and 500 are passed as given.
					AlarmServiceHelper.SendSimpleEvent(Client,OBJ,EventTypes.Information,500,string.Format("Изменено пользовательское имя прибора учёта. Новое имя - {0}",Device_Name));				
				}
				

	
				} catch(Exception e) { 
				Trace.WriteLine(string.Format( "{0} - {1}::{2}" , DateTime.Now , Client.FullName , e.Message));
			}		
		}
		#endregion



		/// <summary>
		/// Assigned once in _StartUserCode. It stays null if CreateOnClient threw, because that
		/// failure is only logged.
		/// </summary>
		ObjectModelBrowser browser;

		#region KrugScriptSupport
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = module.Client as ScriptDescriptor;

			_Device_Name = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("4ef97fc3-b0ac-4a81-9529-98e9146a7a24") );

			// Without IsStartScript on this argument, no subscription is made and this script
			// never sends an event.
			if( Module.ArgumentEngine.GetArgument(new Guid("4ef97fc3-b0ac-4a81-9529-98e9146a7a24")).IsStartScript && _Device_Name != null )
				_Device_Name.Advise(this);

			 _StartUserCode();
		}

		public void _Stop() 
		{
			 _StopUserCode();
			if( Module.ArgumentEngine.GetArgument(new Guid("4ef97fc3-b0ac-4a81-9529-98e9146a7a24")).IsStartScript && _Device_Name != null )
				_Device_Name.Unadvise(this);
		}

		#endregion

		#region generated UserCode

		private void  _StartUserCode()
		{
			try
			{ 
				browser=ObjectModelBrowser.CreateOnClient(Client); 
								
						
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			}			
		}

		private void _StopUserCode()
		{
			try
			{
				
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			}			
		}

		/// <summary>
		/// The sender is not examined. Every notification leads to one MySendEvent call.
		/// </summary>
		public void OnAttributeChanged( BoundValue sender ) 
		{
			try
			{
				MySendEvent();		
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			};
		}
		#endregion
	}
}

/*
 * Sends an information alarm event naming the current object-tree node whenever a subscribed
 * argument changes, with Value_UserName put into the message text. Load looks up the two bound
 * values and subscribes those flagged IsStartScript. _StartUserCode then creates the
 * ObjectModelBrowser that MySendEvent takes its node from. HiHi acts here only as a change source;
 * the event text comes from Value_UserName alone.
 */
namespace Krug47c22228bcce40ef8a84db9580407c10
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
		/// Corresponds to {#7d6da843-2518-4bc0-9cce-6ff300ce2016}
		/// </summary>
		public string Value_UserName
		{
			get
			{
				if( _Value_UserName == null ) return (new AttributeValue( AttributeValue.TypeCode.String )).AsString;
				else return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if( _Value_UserName != null ) _Value_UserName.SetValue( new AttributeValue(value) );
			}
		}

		/// <summary>
		/// Corresponds to {#1ac45af6-b9c8-480a-8bc1-fbf524c43be1}
		/// </summary>
		public float HiHi
		{
			get
			{
				if( _HiHi == null ) return (new AttributeValue( AttributeValue.TypeCode.Single )).AsSingle;
				else return _HiHi.GetValue().AsSingle;
			}

		}
		#endregion


		#region retain fields
		
		private ScriptDescriptor Client;

		private ScriptModule Module;

		private BoundValue _Value_UserName;

		private BoundValue _HiHi;

		#endregion


		#region Methods
		
		/// <summary>
		/// The event goes out only when the node's parent is not a folder; otherwise the call does
		/// nothing. Any exception is caught here and written to Trace with the time, the client's
		/// full name and the message, so it never reaches the catch in OnAttributeChanged.
		/// </summary>
		void MySendEvent()
		{
		try{

				ObjectTreeNode node=browser.Node;
				if(!node.Parent.IsFolder)
				{
					string OBJ=node.FullName;
					// The event is raised against the node's full name, with
					// EventTypes.Information and 500 passed as given. Value_UserName is read at
					// send time, so the text carries its current value.
					AlarmServiceHelper.SendSimpleEvent(Client,OBJ,EventTypes.Information,500,string.Format("{0}. Изменена верхняя предаварийная граница.",Value_UserName));				
				}
				

	
				} catch(Exception e) { 
				Trace.WriteLine(string.Format( "{0} - {1}::{2}" , DateTime.Now , Client.FullName , e.Message));
			}		
		}
		#endregion



		/// <summary>
		/// Set in _StartUserCode and read by MySendEvent on each change. It stays null if
		/// CreateOnClient throws, because that failure is only logged.
		/// </summary>
		ObjectModelBrowser browser;

		#region KrugScriptSupport
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = module.Client as ScriptDescriptor;

			_Value_UserName = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016") );
			_HiHi = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1") );

			// Only IsStartScript arguments are subscribed, and _Stop repeats the same tests to
			// unsubscribe.
			if( Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null )
				_Value_UserName.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null )
				_HiHi.Advise(this);

			 _StartUserCode();
		}

		public void _Stop() 
		{
			 _StopUserCode();
			if( Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript && _Value_UserName != null )
				_Value_UserName.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null )
				_HiHi.Unadvise(this);
		}

		#endregion

		#region generated UserCode

		private void  _StartUserCode()
		{
			try
			{ 
				// Creates the browser for this script's client. MySendEvent reads browser.Node
				// again on every call.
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
		/// Each subscribed change, from either argument, sends at most one event; which argument
		/// changed is not checked.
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

/*
 * Sends a simple alarm event reporting a changed description for the tree node the browser points
 * at, once for each change notification from a subscribed argument. _KrugScriptLoad stores the
 * module and client, binds two arguments, subscribes to the start-script ones and then runs
 * _StartUserCode. _StartUserCode creates the ObjectModelBrowser that MySendEvent reads its node
 * from. _Stop runs the stop code and removes the same subscriptions.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Media;
using Krug.Tools.Scripting;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Evdenor
{    
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{			
		private ScriptDescriptor Client;				
		private ScriptModule Module;		
		private BoundValue _Value_UserName;		
		private BoundValue _Description;		
		/// <summary>
		/// Assigned only in _StartUserCode, and MySendEvent takes its node from here, so sending
		/// depends on that step having succeeded.
		/// </summary>
		private ObjectModelBrowser browser;						
		public string Value_UserName
		{
			get 
			{ 
				if(_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				else  
					return _Value_UserName.GetValue().AsString;
			}
			set 
			{ 
				if(_Value_UserName != null) 
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}		
		/// <summary>
		/// This property has no setter, so the description is only watched and never written by
		/// this script.
		/// </summary>
		public string Description
		{
			get 
			{ 
				if(_Description == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				else  
					return _Description.GetValue().AsString;
			}
		}				
		private void MySendEvent()
		{
			try
			{
		        ObjectTreeNode node = browser.Node;
		        // The node comes from the browser; no event is sent when the node's parent is a
		        // folder.
		        var parent = node.Parent;
		        
		        if (!parent.IsFolder)
		        {
		        	string name = node.FullName;
		        	
		        	// The event uses the node's full name, the fixed values 3 and 500, and a fixed
		        	// Russian message prefixed with Value_UserName and a period.
		        	AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
		        }            
		        return;
			}
			catch (Exception exc)
			{
				// Errors are only written to the trace, stamped with the time and client name.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}						
		}					
		public void _KrugScriptLoad(ScriptModule module)
		{					
			this.Module = module;
			this.Client = (ScriptDescriptor)module.Client;						
			// The cast throws if the argument engine lacks bound-value support.
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));			
			_Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
			
			// Subscribe only when the argument is flagged start-script and is bound.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)  _Value_UserName.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)  _Description.Advise(this);			
			_StartUserCode();			
		}				
		public void _Stop()
		{			
			_StopUserCode();			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)  _Value_UserName.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)  _Description.Unadvise(this);			
		}		
		
		private void _StartUserCode()
		{
			try
			{
				// Runs after the subscriptions are made in _KrugScriptLoad.
				browser = ObjectModelBrowser.CreateOnClient(Client);			
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);	
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);	
			}			
		}		
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				  // Every notification sends an event, whichever argument changed, including
				  // Value_UserName itself.
				  MySendEvent();
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);	
			}
		}	
	}	
}

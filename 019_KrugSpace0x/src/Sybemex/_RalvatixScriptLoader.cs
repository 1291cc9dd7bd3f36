/*
 * Sends a simple alarm event whenever any subscribed argument changes, tagged with a numeric
 * condition code chosen from the ActiveSubCondition text. _KrugScriptLoad binds three arguments,
 * subscribes to the start-script ones and runs the empty start code. OnAttributeChanged calls
 * MySendEvent, which finds the tree node two owners above the client, maps the condition text to a
 * code, and sends the node name with the current Name and Value. _Stop removes the subscriptions
 * under the same conditions.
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

namespace Sybemex
{    
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{			
		private ScriptDescriptor Client;				
		private ScriptModule Module;		
		private BoundValue _ActiveSubCondition;		
		private BoundValue _Value;		
		private BoundValue _Name;						
		/// <summary>
		/// This property has no setter, so it is only read, and MySendEvent reads it on every
		/// event.
		/// </summary>
		public string ActiveSubCondition
		{
			get 
			{ 
				if(_ActiveSubCondition == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				else  
					return _ActiveSubCondition.GetValue().AsString;
			}
		}		
		public float Value
		{
			get 
			{ 
				if(_Value == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				else  
					return _Value.GetValue().AsSingle;
			}
			set 
			{ 
				if(_Value != null) 
					_Value.SetValue(new AttributeValue(value));
			}
		}		
		public string Name
		{
			get 
			{ 
				if(_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				else  
					return _Name.GetValue().AsString;
			}
			set 
			{ 
				if(_Name != null) 
					_Name.SetValue(new AttributeValue(value));
			}
		}				
		private void MySendEvent()
		{
			try
			{
		        // If either owner is not an ObjectTreeNode, the cast throws and the catch turns
		        // the failure into a trace line.
		        ObjectTreeNode node = (ObjectTreeNode)Client.Owner.Owner;
		        ObjectTreeNode parent = (ObjectTreeNode)node.Owner;
		        // No event is sent when the node's parent is a folder.
		        if (!parent.IsFolder)
		        {
		        	string fullName = node.FullName;
		        	// Code 1 is kept whenever the text is null or matches none of the six cases
		        	// below.
		        	byte cond = 1;
			        if (ActiveSubCondition != null)
			        {
			        	// Matches are exact and case-sensitive: for example, "Bad" gives 6 while
			        	// "bad" keeps 1. The property is read again from its binding here, not
			        	// reused from the null check.
			        	switch(ActiveSubCondition)
			        	{
			        		case "НАГ":
			        			cond = 5;
			        			break;
			        		case "НПГ":
			        			cond = 3;
			        			break;
			        		case "ВПГ":
			        			cond = 2;
			        			break;
			        		case "ВАГ":
			        			cond = 4;
			        			break;
			        		case "Uncertain":
			        			cond = 7;
			        			break;
			        		case "Bad":
			        			cond = 6;
			        			break;
			        	}
			        }        	
			        // Name and Value are read from their bindings at send time.
			        AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", fullName), cond, Name, Value);        	
		        }            
		        return;
			}
			catch (System.Exception exc)
			{
				// Errors go to the trace with the time and client name and are not rethrown.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}						
		}								
		public void _KrugScriptLoad(ScriptModule module)
		{					
			this.Module = module;
			this.Client = (ScriptDescriptor)module.Client;						
			// The cast throws if the engine has no bound-value support.
			_ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));			
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));			
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
			
			// Subscribe only when the argument is flagged start-script and is bound.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)  _ActiveSubCondition.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)  _Value.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)  _Name.Advise(this);			
			_StartUserCode();			
		}				
		public void _Stop()
		{			
			_StopUserCode();			
			// Removes exactly the subscriptions that the matching test at load created.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null)  _ActiveSubCondition.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null)  _Value.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null)  _Name.Unadvise(this);			
		}		
		
		private void _StartUserCode()
		{
			try
			{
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
				// Sends regardless of which argument changed, so a Name change alone also produces
				// an event.
				MySendEvent();				
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);	
			}
		}	
	}	
}

/*
 * Watches up to four bound script arguments and sends a simple alarm event for the tree node that
 * owns the script whenever a subscribed argument changes while both Active and Acked read true.
 * _KrugScriptLoad must run first. It stores the module and client, resolves each argument GUID to
 * a BoundValue and subscribes this object to the ones flagged start-script. Changes then arrive in
 * OnAttributeChanged, which checks the two flags before calling MySendEvent. _Stop removes the
 * subscriptions under the same conditions.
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

namespace Calnefen
{    
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
	{			
		/// <summary>
		/// Set once in _KrugScriptLoad. MySendEvent walks two owners up from it to find the node to
		/// report, and uses its full name when tracing errors.
		/// </summary>
		private ScriptDescriptor Client;				
		private ScriptModule Module;		
		/// <summary>
		/// Each binding is null when the argument engine has no bound value for its GUID, and every
		/// property below checks for that before using it.
		/// </summary>
		private BoundValue _Name;		
		private BoundValue _Value;		
		private BoundValue _Acked;		
		private BoundValue _Active;						
		public string Name
		{
			get 
			{ 
				// An unbound argument reads as a freshly built string AttributeValue instead of
				// throwing.
				if(_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				else  
					return _Name.GetValue().AsString;
			}
			set 
			{ 
				// Writes to an unbound argument are dropped without any error.
				if(_Name != null) 
					_Name.SetValue(new AttributeValue(value));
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
		/// <summary>
		/// This property has no setter, so the script only tests the flag and never writes it.
		/// </summary>
		public bool Acked
		{
			get 
			{ 
				if(_Acked == null)
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; 
				else  
					return _Acked.GetValue().AsBoolean;
			}
		}		
		public bool Active
		{
			get 
			{ 
				if(_Active == null)
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; 
				else  
					return _Active.GetValue().AsBoolean;
			}
			set 
			{ 
				if(_Active != null) 
					_Active.SetValue(new AttributeValue(value));
			}
		}				
		//Send custom event - simple event
		private void MySendEvent()
		{
			try
			{
		        // The script's owner's owner is taken as the node the event is about; if either
		        // cast fails, the catch below turns the failure into a trace line.
		        ObjectTreeNode node = (ObjectTreeNode)Client.Owner.Owner;
		        ObjectTreeNode parent = (ObjectTreeNode)node.Owner;
		        // No event is sent when the node's parent is a folder.
		        if (!parent.IsFolder)
		        {
			        ITaggedObjectTreeNode taggedParent = (ITaggedObjectTreeNode)parent;
		        	string fullName = node.FullName;
		        	// The event carries the node's full name, the fixed value 8, and Name and
		        	// Value as read from their bindings at this moment.
		        	AlarmServiceHelper.SendSimpleEvent(Client, string.Format("{0}", fullName), 8, Name, Value);        	
		        }            
		        return;
			}
			catch (System.Exception exc)
			{
				// Failures only go to the trace with a timestamp and the client name, so they
				// never reach OnAttributeChanged.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}						
		}								
		public void _KrugScriptLoad(ScriptModule module)
		{					
			this.Module = module;
			this.Client = (ScriptDescriptor)module.Client;						
			// The cast throws if the module's argument engine does not support bound values, and
			// loading stops before any subscription is made.
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));			
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));			
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));			
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
			
			// Only arguments that are flagged start-script and actually bound get this object as a
			// listener; changes to the others never reach OnAttributeChanged.
			if(Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)  _Name.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)  _Value.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)  _Acked.Advise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)  _Active.Advise(this);			
			_StartUserCode();			
		}				
		public void _Stop()
		{			
			// Stop code runs first. Each unadvise then repeats the exact test used when advising,
			// so only subscriptions made at load are removed.
			_StopUserCode();			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)  _Name.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)  _Value.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)  _Acked.Unadvise(this);			
			
			if(Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)  _Active.Unadvise(this);			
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
				  // Any subscribed argument can trigger a send, but only while both flags are
				  // true. For example, a Value change with Active true and Acked false sends
				  // nothing.
				  if (Active && Acked)
				  {
				  	MySendEvent();
				  }				
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);	
			}
		}	
	}	
}

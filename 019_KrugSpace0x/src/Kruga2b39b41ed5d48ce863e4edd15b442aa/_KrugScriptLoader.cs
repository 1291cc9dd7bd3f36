/*
 * Reports a condition to the alarm service when it is both active and acknowledged. The load finds
 * the Name, Value, Acked and Active bindings by Guid and subscribes to those flagged
 * IsStartScript. On every callback, OnAttributeChanged reads Active and Acked and calls
 * MySendEvent only when both are true. That method walks from the script descriptor two owners up
 * to the parameter node and skips nodes whose owner is a folder. It sends an event with fixed
 * severity 8, the node's full name, Name and Value. Failures are traced, and _Stop removes the
 * subscriptions.
 */
namespace Kruga2b39b41ed5d48ce863e4edd15b442aa
{
  using System;
	using System.Diagnostics;
	using System.Reflection;

	using Krug;
	using Krug.Tools;
	using Krug.Tools.Adapters;
	using Krug.Tools.Binding;
	using Krug.Tools.Reporting;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Exceptions;
	using Krug.Tools.Attributes;
		
	using Krug.ObjectModel;
	using Krug.ObjectModel.History;
	using Krug.ObjectModel.ProjectManaging;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.Authorization;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.ObjectModel.DTO;
	using Krug.ObjectModel.DTS;
		
	using Krug.ObjectModel.Trends;
	using Krug.ObjectModel.Tags;
	using Krug.ObjectModel.Diagnostics;
	using Krug.ObjectModel.Reports;

	public sealed class _KrugScriptLoader :
		System.MarshalByRefObject,
		Krug.Tools.Binding.IValueChangedCallback,
		Krug.Tools.Scripting.IStandartScript
	{
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client = null;
		private ScriptModule Module = null;

		private Krug.Tools.Binding.BoundValue _Name = null;
		private Krug.Tools.Binding.BoundValue _Value = null;
		private Krug.Tools.Binding.BoundValue _Acked = null;
		private Krug.Tools.Binding.BoundValue _Active = null;

//------------------------------ Атрибуты значений -----------------------------------

        public string Name
        {
            get { return (_Name == null)? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Name.GetValue().AsString; }
            set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }

        public float Value
        {
            get { return (_Value == null)? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle: _Value.GetValue().AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        public bool Acked
        {
            // Acked has only a getter. A missing Acked or Active binding reads as a fresh Boolean
            // AttributeValue, and that value decides whether the guard in OnAttributeChanged
            // passes.
            get { return (_Acked == null)? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean: _Acked.GetValue().AsBoolean; }
        }

        public bool Active
        {
            get { return (_Active == null)? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean: _Active.GetValue().AsBoolean; }
            set { if (_Active != null) _Active.SetValue(new AttributeValue(value)); }
        }

//------------------------------------------------------------------------------------

private void MySendEvent()
{
	try
	{
		// The descriptor's owner's owner is taken as the parameter node, and its owner as the
		// enclosing node; a failed cast to ObjectTreeNode lands in the catch below, and nothing is
		// sent.
		Krug.ObjectModel.Trees.ObjectTreeNode parentNode = (Krug.ObjectModel.Trees.ObjectTreeNode)(Client.Owner.Owner);
		Krug.ObjectModel.Trees.ObjectTreeNode pp = (Krug.ObjectModel.Trees.ObjectTreeNode)(parentNode.Owner);
		if(!pp.IsFolder)
		{
			// This cast requires the enclosing node to implement ITaggedObjectTreeNode; otherwise
			// the InvalidCastException is caught below and no event is sent.
			Krug.ObjectModel.Trees.ITaggedObjectTreeNode node = (ITaggedObjectTreeNode)pp;
			string origin = parentNode.FullName;
			
			// Every event from this script carries severity 8.
			byte severity = 8;

			// Name and Value are read at send time, and formatting with {0} turns a null origin
			// into an empty string.
			AlarmServiceHelper.SendSimpleEvent(Client, 
				String.Format("{0}", origin), 
				severity,
				Name,
				Value
				);
		}
	}
	catch( Exception exc )
	{
		// Failures go to the trace with the local time, the descriptor's full name and the
		// exception message, rather than reaching the callback.
		System.Diagnostics.Trace.WriteLine( 
			String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message) );
	}
}

//----------------------------- Загрузка объекта ---------------------------------

        public void _KrugScriptLoad( ScriptModule module )
        {
            Module = module;
            
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(Module.Client);

            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
            
            // Subscribing makes a change of any flagged binding, including Name and Value, re-run
            // the Active and Acked check.
            if( Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript )
                if( _Name != null ) _Name.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript )
                if( _Value != null ) _Value.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript )
                if( _Acked != null ) _Acked.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript )
                if( _Active != null ) _Active.Advise( this );
            
            _StartUserCode();
        }

        public void _Stop()
        {
           // The stop code runs before the subscriptions are removed with the same IsStartScript
           // checks as the load.
           _StopUserCode();

            if( Module.ArgumentEngine.GetArgument(new System.Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript )
                if( _Name != null ) _Name.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript )
                if( _Value != null ) _Value.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript )
                if( _Acked != null ) _Acked.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript )
                if( _Active != null ) _Active.Unadvise( this );
        }

        private void _StartUserCode()
        {
            try {
            }
            catch( Exception exc )
            {
                Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
            }
        }

        private void _StopUserCode()
        {
            try {
            }
            catch( Exception exc )
            {
                Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
            }

        }

        public void OnAttributeChanged( BoundValue sender )
        {
            try {
				// Both flags are read fresh on each callback. If Active is true and Acked is
				// false, nothing is sent. When Acked becomes true while Active is true, that
				// callback sends one event, and while both stay true, every further change of an
				// advised Name or Value sends another.
				if( Active && Acked )
				{
					MySendEvent();
				}
            }
            catch( Exception exc )
            {
                Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
            }
        }
    }
}

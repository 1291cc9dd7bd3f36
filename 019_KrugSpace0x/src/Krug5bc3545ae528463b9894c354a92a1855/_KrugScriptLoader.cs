/*
 * Turns changes of a condition's bound values into simple alarm-service events. The load finds
 * three bindings by Guid and subscribes to those flagged IsStartScript. Every change callback then
 * calls MySendEvent, which climbs from the script descriptor two owners up to the parameter node
 * and skips nodes whose own owner is a folder. It maps ActiveSubCondition to a severity and sends
 * the event with the current Name and Value. Sending errors are traced rather than thrown, and
 * _Stop removes the subscriptions that the load added.
 */
namespace Krug5bc3545ae528463b9894c354a92a1855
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

		private Krug.Tools.Binding.BoundValue _ActiveSubCondition = null;
		private Krug.Tools.Binding.BoundValue _Value = null;
		private Krug.Tools.Binding.BoundValue _Name = null;

//------------------------------ Атрибуты значений -----------------------------------

        public string ActiveSubCondition
        {
            // Read-only here; a missing binding yields whatever a fresh String AttributeValue
            // holds, which falls to the default severity unless it equals one of the condition
            // codes.
            get { return (_ActiveSubCondition == null)? new AttributeValue(AttributeValue.TypeCode.String).AsString: _ActiveSubCondition.GetValue().AsString; }
        }

        public float Value
        {
            get { return (_Value == null)? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle: _Value.GetValue().AsSingle; }
            set { if (_Value != null) _Value.SetValue(new AttributeValue(value)); }
        }

        public string Name
        {
            get { return (_Name == null)? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Name.GetValue().AsString; }
            set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }

//------------------------------------------------------------------------------------

private void MySendEvent()
{
	try
	{
		// The descriptor's owner's owner is taken as the parameter node, and that node's owner as
		// the enclosing node; either cast throws if the object is not an ObjectTreeNode, and the
		// catch below then handles it without sending.
		Krug.ObjectModel.Trees.ObjectTreeNode parentNode = (Krug.ObjectModel.Trees.ObjectTreeNode)(Client.Owner.Owner);
		Krug.ObjectModel.Trees.ObjectTreeNode pp = (Krug.ObjectModel.Trees.ObjectTreeNode)(parentNode.Owner);
		// Events are sent only when the enclosing node is not a folder.
		if(!pp.IsFolder)
		{
			string origin = parentNode.FullName;
			
			// Severity defaults to 1 and is replaced only on an exact, case-sensitive match: "Bad"
			// gives 6, "Uncertain" gives 7, and an empty or unknown condition stays 1.
			byte severity = 1;
			
			switch(ActiveSubCondition)
			{
				case "НАГ":
					severity = 5;
				break;
				case "НПГ":
					severity = 3;
				break;
				case "ВПГ":
					severity = 2;
				break;
				case "ВАГ":
					severity = 4;
				break;
				case "Uncertain":
					severity = 7;
				break;
				case "Bad":
					severity = 6;
				break;
			}

			// origin is the parameter node's full name, and formatting it with {0} turns a null
			// name into an empty string. Name and Value are read from their bindings at send time,
			// not at the moment of the change.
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
		// Failures are written to the trace with the local time, the descriptor's full name and
		// the exception message, so OnAttributeChanged's own catch sees nothing from here unless
		// this logging itself throws.
		System.Diagnostics.Trace.WriteLine( 
			String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message) );
	}
}

//----------------------------- Загрузка объекта ---------------------------------

        public void _KrugScriptLoad( ScriptModule module )
        {
            Module = module;
            
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(Module.Client);

            _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
            
            // Each advised binding fires OnAttributeChanged, so if all three are flagged, a change
            // to Name or Value also sends an event, not only a change of condition.
            if( Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript )
                if( _ActiveSubCondition != null ) _ActiveSubCondition.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript )
                if( _Value != null ) _Value.Advise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript )
                if( _Name != null ) _Name.Advise( this );
            
            _StartUserCode();
        }

        public void _Stop()
        {
           // The stop code runs first; the subscriptions are then removed using the same
           // IsStartScript checks as the load.
           _StopUserCode();

            if( Module.ArgumentEngine.GetArgument(new System.Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript )
                if( _ActiveSubCondition != null ) _ActiveSubCondition.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript )
                if( _Value != null ) _Value.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript )
                if( _Name != null ) _Name.Unadvise( this );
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
				// Every callback sends an event whichever binding changed; sender is not used.
				MySendEvent();
            }
            catch( Exception exc )
            {
                Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
            }
        }
    }
}

/*
 * Sends an alarm-service event when a parameter's user-name or description binding changes. The
 * load finds both bindings by Guid, subscribes to those flagged IsStartScript, and then creates an
 * ObjectModelBrowser for the script descriptor. Each change callback calls MySendEvent, which
 * reads the browser's node and, unless that node's parent is a folder, sends a fixed-severity
 * event whose text begins with Value_UserName. Errors are traced and not rethrown.
 */
namespace Krug9051ba10dfc64cc8b334bb405f3f026e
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

		private Krug.Tools.Binding.BoundValue _Value_UserName = null;
		private Krug.Tools.Binding.BoundValue _Description = null;

//------------------------------ Атрибуты значений -----------------------------------

        public string Value_UserName
        {
            // With no binding, the name reads as a fresh String AttributeValue, and writes are
            // dropped.
            get { return (_Value_UserName == null)? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Value_UserName.GetValue().AsString; }
            set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); }
        }

        public string Description
        {
            get { return (_Description == null)? new AttributeValue(AttributeValue.TypeCode.String).AsString: _Description.GetValue().AsString; }
        }

//------------------------------------------------------------------------------------

private ObjectModelBrowser browser = null;

private void MySendEvent()
{
	try
	{
		// browser is set only in _StartUserCode; if it is still null, because creation threw or a
		// callback ran before it, this line throws and the catch below traces it without sending
		// anything.
		Krug.ObjectModel.Trees.ObjectTreeNode pp = browser.Node;
		// No event goes out when the browser node's parent is a folder.
		if(!(pp.Parent.IsFolder))
		{
			string origin = pp.FullName;
			// Severity is fixed at 3, and the following number is passed as given. The message is
			// the user name followed by a fixed text, so an empty user name leaves it starting
			// with a period.
			AlarmServiceHelper.SendSimpleEvent(Client, 
				origin, 
				3,
				500,
				String.Format("{0}. Изменено описание параметра.",
				Value_UserName) );
		}
	}
	catch( Exception exc )
	{
		// Failures are traced with the local time, the descriptor's full name and the exception
		// message, and nothing is rethrown to the callback.
		System.Diagnostics.Trace.WriteLine( 
			String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message) );
	}
}

//----------------------------- Загрузка объекта ---------------------------------

        public void _KrugScriptLoad( ScriptModule module )
        {
            Module = module;
            
            Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(Module.Client);

            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript )
                if( _Value_UserName != null ) _Value_UserName.Advise( this );
            
            // When its argument is flagged IsStartScript, a change of Description reaches
            // OnAttributeChanged, and that callback is what sends the event.
            if( Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript )
                if( _Description != null ) _Description.Advise( this );
            
            _StartUserCode();
        }

        public void _Stop()
        {
           _StopUserCode();

            if( Module.ArgumentEngine.GetArgument(new System.Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript )
                if( _Value_UserName != null ) _Value_UserName.Unadvise( this );
            
            if( Module.ArgumentEngine.GetArgument(new System.Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript )
                if( _Description != null ) _Description.Unadvise( this );
        }

        private void _StartUserCode()
        {
            try {
				// The browser is created after the subscriptions are in place; an exception here
				// is logged and leaves browser null, so no events are sent afterwards.
				browser = ObjectModelBrowser.CreateOnClient(Client);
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
                // Each callback from either subscribed binding sends one event; sender is ignored.
                MySendEvent();
            }
            catch( Exception exc )
            {
                Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning, 0, exc );
            }
        }
    }
}

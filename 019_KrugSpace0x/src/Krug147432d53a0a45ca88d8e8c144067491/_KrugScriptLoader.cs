/*
 * Raises an alarm-service event whenever an advised script argument changes, with a message for a
 * changed lower bound that starts with the Value_UserName text. The host calls _KrugScriptLoad
 * first. It binds the LowLow and Value_UserName arguments by Guid, subscribes this object for
 * change notifications and then creates the object-model browser. Each notification goes through
 * OnAttributeChanged to MySendEvent. MySendEvent reads the browser's node and sends the event.
 * _Stop ends the subscriptions and expects load to have run first.
 */
namespace Krug147432d53a0a45ca88d8e8c144067491 {
    using System;
    using Krug.Tools;
    using Krug.ObjectModel;
    using Krug.ObjectModel.Measurement;
    using Krug.ObjectModel.Faults;
    using Krug.ObjectModel.Trees;
    using Krug.Tools.Binding;
    using Krug.Tools.Connections;
    using Krug.Tools.Logging;
    using Krug.Tools.LinkManager;
    using Krug.Tools.Scripting;
    using System.Diagnostics;
    using Krug.ObjectModel.ScriptManaging;
    using System.Runtime.CompilerServices;
    using Krug.Tools.Scripting.Arguments;


    /// <summary>
    /// Serves as both the script the host loads and stops and the callback that bound values
    /// notify. MarshalByRefObject lets the host call it by reference across an application domain
    /// boundary.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {

/// <summary>
/// Set in _StartUserCode and read only by MySendEvent. If creating it threw, the field stays null,
/// and the event path fails inside its own catch.
/// </summary>
ObjectModelBrowser browser;

#region Script properties

/// <summary>
/// Reads the bound argument again on every access. If the argument was not bound, it returns the
/// default of a new float AttributeValue instead of throwing.
/// </summary>
public float LowLow { get { if (_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.float_type).AsSingle; return _LowLow.GetValue().AsSingle; }}
public string Value_UserName { get { if (_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.string_type).AsString; return _Value_UserName.GetValue().AsString; }
// When Value_UserName is not bound, a write is dropped with no error.
set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));  }}
#endregion



		/// <summary>
		/// Sends at most one event per call. Nothing is sent when the browser node's parent is a
		/// folder.
		/// </summary>
		private void MySendEvent()
		{
			try
			{  
				ObjectTreeNode node = browser.Node;
				if (node.Parent.IsFolder == false)
				{
					string fullName = node.FullName;                    
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, fullName, 3, 500, string.Format("{0}. Изменена нижняя предаварийная граница.", this.Value_UserName));
                 }
			}
			catch (Exception ex)
			{
				 // Every failure, including a null browser or node, ends up as a timestamped Trace
				 // line with the client name, so the callback never sees an exception.
				 System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			} 
		}


        /// <summary>
        /// Client and Module are assigned once in _KrugScriptLoad and are used by _Stop,
        /// MySendEvent and its error logging.
        /// </summary>
        private ScriptDescriptor Client = null;
        private ScriptModule Module = null;
        private Krug.Tools.Binding.BoundValue _LowLow = null;
        private Krug.Tools.Binding.BoundValue _Value_UserName = null;
        #region IStandartScript Members

        /// <summary>
        /// The callbacks are registered before _StartUserCode sets browser, so a change arriving in
        /// between reaches MySendEvent with a null browser.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
            // Subscribes only to arguments flagged IsStartScript that were actually bound. Other
            // arguments can be read but never trigger the event.
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// Runs the user stop hook first and then repeats the exact Advise conditions, so each
        /// Unadvise pairs with an earlier Advise.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
                // A failure here is logged as a warning, and loading still completes.
                browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception e)
            {
                    Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode()
        {
            try
            { }
            catch (Exception e)
            {
                    Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion




        #region IValueChangedCallback Members

        /// <summary>
        /// The sender is ignored. A change to either advised argument sends the same event.
        /// </summary>
        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
            try
            {
                MySendEvent();
            }
            catch (Exception e)
            {
                    Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        #endregion
    }
}

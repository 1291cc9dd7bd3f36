/*
 * Sends an alarm-service event with a message about a changed upper bound whenever an advised
 * argument changes, prefixed by the Value_UserName text. _KrugScriptLoad binds HiHi and
 * Value_UserName by Guid. It then advises this object for the arguments marked IsStartScript and
 * creates the object-model browser that MySendEvent uses to find the node to report.
 * OnAttributeChanged forwards every notification to MySendEvent. _Stop depends on the Module
 * stored at load.
 */
namespace Krug2e4887c0cbb744afbe9f90f2474ddf81 {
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
    /// The host drives it through IStandartScript, and the bound values call it back through
    /// IValueChangedCallback. MarshalByRefObject makes calls go by reference across application
    /// domains.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {

/// <summary>
/// Created in _StartUserCode. It stays null if that creation fails, and MySendEvent then throws
/// inside its own try.
/// </summary>
ObjectModelBrowser browser;

#region Script properties

/// <summary>
/// Both accessors guard against an unbound argument. Get falls back to a default float
/// AttributeValue, and set does nothing.
/// </summary>
public float HiHi { get { if (_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.float_type).AsSingle; return _HiHi.GetValue().AsSingle; }
set { if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));  }}
/// <summary>
/// Has a getter only. It returns the current bound text, or the default of a string AttributeValue
/// when unbound.
/// </summary>
public string Value_UserName { get { if (_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.string_type).AsString; return _Value_UserName.GetValue().AsString; }}
#endregion



		/// <summary>
		/// Reports the browser's node by its full name. It skips the send when the node's parent is
		/// a folder.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
				if (node.Parent.IsFolder == false)
				{
					string fullName = node.FullName;                    
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, fullName, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", this.Value_UserName));
                }
			}
			catch (Exception ex)
			{
				 // Swallows every error after writing the time, the client's full name and the
				 // message to Trace.
				 System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			} 
		}


        /// <summary>
        /// Filled by _KrugScriptLoad. Every other method assumes that load has already happened.
        /// </summary>
        private ScriptDescriptor Client = null;
        private ScriptModule Module = null;
        private Krug.Tools.Binding.BoundValue _HiHi = null;
        private Krug.Tools.Binding.BoundValue _Value_UserName = null;
        #region IStandartScript Members

        /// <summary>
        /// The order is: bind both values, advise the eligible ones, then build the browser.
        /// Notifications can therefore arrive before browser exists.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
            // Advise needs two things: the argument is a start-script argument, and its bound
            // value exists.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// Unsubscribes under the same two tests used at load, so no Unadvise is issued without a
        /// matching Advise.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
                // Exceptions from browser creation are logged as warnings rather than stopping the
                // load.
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
        /// The sender argument is unused, so either advised value changing produces the same event.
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

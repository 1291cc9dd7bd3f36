/*
 * Emits an alarm-service event with a fixed message about a changed lower bound whenever an
 * advised argument changes, led by Value_UserName. At load the Low and Value_UserName arguments
 * are bound by Guid, and start-script arguments are advised. The browser is then created so
 * MySendEvent can find the script's tree node. OnAttributeChanged calls MySendEvent. _Stop undoes
 * the subscriptions using the Module saved at load.
 */
namespace Krug8136225f1f234d1eb27ced26bc252d0a {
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
    /// Its two interfaces split the work: the host loads and stops it, and the bound values notify
    /// it of changes. MarshalByRefObject lets it be used by reference from another application
    /// domain.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {

/// <summary>
/// Only MySendEvent reads this field. It remains null when _StartUserCode's creation throws.
/// </summary>
ObjectModelBrowser browser;

#region Script properties

/// <summary>
/// Every read goes to the bound value. An unbound argument yields the default float from a new
/// AttributeValue, and writes are then ignored.
/// </summary>
public float Low { get { if (_Low == null) return new AttributeValue(AttributeValue.TypeCode.float_type).AsSingle; return _Low.GetValue().AsSingle; }
set { if (_Low != null) _Low.SetValue(new AttributeValue(value));  }}
/// <summary>
/// Read-only. It returns the default of a string AttributeValue if Value_UserName is not bound.
/// </summary>
public string Value_UserName { get { if (_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.string_type).AsString; return _Value_UserName.GetValue().AsString; }}
#endregion



		/// <summary>
		/// Builds the message by putting Value_UserName in front of the fixed text. It sends only
		/// when the node's parent is not a folder.
		/// </summary>
		private void MySendEvent()
		{
			try
			{ 
				ObjectTreeNode node = browser.Node;
				if (node.Parent.IsFolder == false)
				{
					string fullName = node.FullName;                    
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, fullName, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", this.Value_UserName));
                }
			}
			catch (Exception ex)
			{
				 // A null browser, missing parent or failed send all end here as a timestamped
				 // Trace line naming the client.
				 System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			} 
		}


        /// <summary>
        /// Set by _KrugScriptLoad and needed afterwards by _Stop and by the error message above.
        /// </summary>
        private ScriptDescriptor Client = null;
        private ScriptModule Module = null;
        private Krug.Tools.Binding.BoundValue _Low = null;
        private Krug.Tools.Binding.BoundValue _Value_UserName = null;
        #region IStandartScript Members

        /// <summary>
        /// Subscribes before creating the browser, so an early notification finds browser unset.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
            // Only arguments that are both IsStartScript and bound get this object as a change
            // listener.
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// Calls the stop hook first, then removes the listeners under conditions identical to
        /// load, keeping Advise and Unadvise paired.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
                // If creation fails, the warning is logged and the script keeps running without a
                // browser.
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
        /// Ignores which value changed. Any advised change produces one event.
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

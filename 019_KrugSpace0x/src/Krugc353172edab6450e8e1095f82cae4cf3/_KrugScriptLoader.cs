/*
 * Sends an alarm-service event with a fixed message about a changed upper bound, prefixed by
 * Value_UserName, whenever an advised argument changes. _KrugScriptLoad binds Hi and
 * Value_UserName by Guid and advises this object for the start-script arguments. It then creates
 * the object-model browser that MySendEvent reads. OnAttributeChanged routes every change to
 * MySendEvent. _Stop unsubscribes using the Module saved at load.
 */
namespace Krugc353172edab6450e8e1095f82cae4cf3 {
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
    /// The host loads and stops it via IStandartScript, and bound values call it back via
    /// IValueChangedCallback. Because it derives from MarshalByRefObject, callers in another
    /// application domain reach it by reference.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript {

/// <summary>
/// Assigned only in _StartUserCode. A failure there leaves it null for MySendEvent.
/// </summary>
ObjectModelBrowser browser;

#region Script properties

/// <summary>
/// Read-only. It returns the default of a float AttributeValue when Hi is not bound.
/// </summary>
public float Hi { get { if (_Hi == null) return new AttributeValue(AttributeValue.TypeCode.float_type).AsSingle; return _Hi.GetValue().AsSingle; }}
/// <summary>
/// Reads and writes go through the bound value. Without a binding, get returns an empty-typed
/// default and set is ignored.
/// </summary>
public string Value_UserName { get { if (_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.string_type).AsString; return _Value_UserName.GetValue().AsString; }
set { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));  }}
#endregion



		/// <summary>
		/// Looks up the browser's node and reports its full name, except when the node's parent is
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
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, fullName, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", this.Value_UserName));
                }
			}
			catch (Exception ex)
			{
				 // All errors, null browser included, stop here as a timestamped Trace line with
				 // the client name.
				 System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			} 
		}


        /// <summary>
        /// Set once at load. _Stop and the error logging above rely on them.
        /// </summary>
        private ScriptDescriptor Client = null;
        private ScriptModule Module = null;
        private Krug.Tools.Binding.BoundValue _Hi = null;
        private Krug.Tools.Binding.BoundValue _Value_UserName = null;
        #region IStandartScript Members

        /// <summary>
        /// Advises before the browser exists, so a change in that window reaches MySendEvent with
        /// browser still null.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
            // A value is advised only when its argument is IsStartScript and the binding returned
            // non-null.
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            _StartUserCode();
        }

        /// <summary>
        /// Removes listeners under the load conditions after running the stop hook, so every
        /// Unadvise has a matching Advise.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
                // Creation errors become warnings, and loading carries on.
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
        /// The sender is not examined, so a change to Hi or Value_UserName sends the same event.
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

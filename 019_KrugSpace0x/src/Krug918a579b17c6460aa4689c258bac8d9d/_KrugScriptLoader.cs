/*
 * Posts an event to the alarm service for the script's object whenever a watched argument changes.
 * Loading resolves HiHi and the user-name binding by GUID, advises this object on those flagged
 * IsStartScript, and then creates the object-model browser. OnAttributeChanged forwards every
 * callback to MySendEvent, which takes the browser's node and the bound user name to build the
 * event. Stopping runs the stop hook and then unadvises the same bindings.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.ScriptManaging;

namespace Krug918a579b17c6460aa4689c258bac8d9d
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        #region	Именованные переменные из скрипта
        private BoundValue _HiHi = null;
        /// <summary>
        /// Float view of HiHi; reads without a binding return the Single of a new Single-typed
        /// AttributeValue, and writes without one are dropped.
        /// </summary>
        public float HiHi
        {
            get
            {
                 if(_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				 else return _HiHi.GetValue().AsSingle;
            }
            set
            {
				 if(_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Value_UserName = null;
        public string Value_UserName
        {
            // Read-only prefix for the event text; unbound, it yields the String value of a new
            // String-typed AttributeValue.
            get
            {
                 if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				 else return _Value_UserName.GetValue().AsString;
            }
        }
        #endregion
        #region	Пользовательские функции и код.
		
		/// <summary>
		/// Filled in by _StartUserCode after the subscriptions are made; MySendEvent reads its Node
		/// on every call.
		/// </summary>
		private ObjectModelBrowser browser;
		private void MySendEvent()
		{
            try
			{
				ObjectTreeNode node = browser.Node;
				// A node whose parent is a folder produces no event.
				if (!node.Parent.IsFolder)
				{
					string objPath = node.FullName;
					// With a user name of Line3 the text begins "Line3. " and the fixed message
					// follows; the node's full name is the object path, and 500 and
					// AlarmTypeCode.Analog are passed as given.
					AlarmServiceHelper.SendSimpleEvent(Client, objPath, AlarmTypeCode.Analog,500, String.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName ));
				}
			}
			catch (Exception exc)
			{
				// Failures are written to Trace with timestamp and script name instead of
				// propagating to OnAttributeChanged.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}
		}
		#endregion
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x1ac45af6, 0xb9c8, 0x480a, 0x8b, 0xc1, 0xfb, 0xf5, 0x24, 0xc4, 0x3b, 0xe1));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0xa80c582c, 0xe70d, 0x4792, 0x88, 0xa2, 0x97, 0xdd, 0xd4, 0x6d, 0xfa, 0x0f));
            // The flag and the null check must both pass before the object is advised, so an
            // unbound argument is skipped without error.
            if(Module.ArgumentEngine.GetArgument(new Guid(0x1ac45af6, 0xb9c8, 0x480a, 0x8b, 0xc1, 0xfb, 0xf5, 0x24, 0xc4, 0x3b, 0xe1)).IsStartScript && _HiHi != null)
			    _HiHi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0xa80c582c, 0xe70d, 0x4792, 0x88, 0xa2, 0x97, 0xdd, 0xd4, 0x6d, 0xfa, 0x0f)).IsStartScript && _Value_UserName != null)
			    _Value_UserName.Advise(this);
			_StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            // The unadvise conditions repeat those from the load so that the same set of bindings
            // is released.
            if(Module.ArgumentEngine.GetArgument(new Guid(0x1ac45af6, 0xb9c8, 0x480a, 0x8b, 0xc1, 0xfb, 0xf5, 0x24, 0xc4, 0x3b, 0xe1)).IsStartScript && _HiHi != null)
			    _HiHi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0xa80c582c, 0xe70d, 0x4792, 0x88, 0xa2, 0x97, 0xdd, 0xd4, 0x6d, 0xfa, 0x0f)).IsStartScript && _Value_UserName != null)
			    _Value_UserName.Unadvise(this);
        }
        private void _StartUserCode()
        {
            try
            {
				browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
        private void _StopUserCode()
        {
            try
            {
				
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }

        /// <summary>
        /// The sender is ignored: a change to HiHi or to the user name sends the same event.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
				MySendEvent();
            }
            catch (Exception exc)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, exc);
            }
        }
    }
}

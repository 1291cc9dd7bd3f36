/*
 * Sends an alarm-service event about the script's object whenever an argument it watches changes.
 * Loading resolves the Hi and user-name bindings by GUID, advises this object on those whose
 * argument is flagged IsStartScript, and only then creates the object-model browser. Every change
 * callback goes through OnAttributeChanged into MySendEvent, which reads the browser's current
 * node and the bound user name. Stopping runs the stop hook first and then unadvises the same
 * bindings.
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

namespace Krug00f566e3f12243278e95b46ed2342399
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        #region	Именованные переменные из скрипта
        private BoundValue _Hi = null;
        /// <summary>
        /// Read-only float view of the binding; with no binding it returns the Single value of a
        /// freshly built Single-typed AttributeValue instead of throwing.
        /// </summary>
        public float Hi
        {
            get
            {
                 if(_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				 else return _Hi.GetValue().AsSingle;
            }
        }
        private BoundValue _Value_UserName = null;
        public string Value_UserName
        {
            get
            {
                 if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				 else return _Value_UserName.GetValue().AsString;
            }
            // With no binding the assignment is silently dropped.
            set
            {
				 if(_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));
            }
        }
        #endregion
        #region	Пользовательские функции и код.
		
		/// <summary>
		/// Assigned in _StartUserCode after the subscriptions are made; if it is still null,
		/// MySendEvent throws inside its own try and only writes a Trace line.
		/// </summary>
		private ObjectModelBrowser browser;
		private void MySendEvent()
		{
            try
			{
				ObjectTreeNode node = browser.Node;
				// No event is sent for a node whose parent is a folder.
				if (!node.Parent.IsFolder)
				{
					string objPath = node.FullName;
					// The text starts with the bound user name, so a name of Pump1 gives "Pump1. "
					// followed by the fixed message; 500 and AlarmTypeCode.Analog are passed as
					// given.
					AlarmServiceHelper.SendSimpleEvent(Client, objPath, AlarmTypeCode.Analog, 500, String.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName ));
				}
			}
			catch (Exception exc)
			{
				// Failures are written to Trace with the time and script name, not to Log.System,
				// so OnAttributeChanged's catch does not see them.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}
		}
		#endregion
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x7034db88, 0xd786, 0x4ab4, 0x82, 0xa4, 0x8d, 0xe0, 0x93, 0x7a, 0xcc, 0xc4));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x9681034f, 0x4769, 0x41c5, 0x9e, 0x68, 0x7c, 0xe1, 0x08, 0x3f, 0xf1, 0x79));
            // Subscription needs both the IsStartScript flag and a resolved binding, so an unbound
            // argument is skipped rather than throwing.
            if(Module.ArgumentEngine.GetArgument(new Guid(0x7034db88, 0xd786, 0x4ab4, 0x82, 0xa4, 0x8d, 0xe0, 0x93, 0x7a, 0xcc, 0xc4)).IsStartScript && _Hi != null)
			    _Hi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x9681034f, 0x4769, 0x41c5, 0x9e, 0x68, 0x7c, 0xe1, 0x08, 0x3f, 0xf1, 0x79)).IsStartScript && _Value_UserName != null)
			    _Value_UserName.Advise(this);
			_StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            if(Module.ArgumentEngine.GetArgument(new Guid(0x7034db88, 0xd786, 0x4ab4, 0x82, 0xa4, 0x8d, 0xe0, 0x93, 0x7a, 0xcc, 0xc4)).IsStartScript && _Hi != null)
			    _Hi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x9681034f, 0x4769, 0x41c5, 0x9e, 0x68, 0x7c, 0xe1, 0x08, 0x3f, 0xf1, 0x79)).IsStartScript && _Value_UserName != null)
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
        /// The sender is not inspected: a change to Hi or to the user name sends the same event.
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

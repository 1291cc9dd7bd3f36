/*
 * Raises an alarm-service event about the script's object each time one of its watched arguments
 * changes. Loading binds LowLow and the user-name argument by GUID, advises this object on those
 * flagged IsStartScript, and then builds the object-model browser that MySendEvent later asks for
 * the current node. Change callbacks go through OnAttributeChanged into MySendEvent. Stopping runs
 * the stop hook and then unadvises the same bindings.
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

namespace Krug5c7697df4eb84b4d8c3264c2c0b62526
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        #region	Именованные переменные из скрипта
        private BoundValue _LowLow = null;
        /// <summary>
        /// Read-only float view of the binding; unbound, it returns the Single of a new
        /// Single-typed AttributeValue.
        /// </summary>
        public float LowLow
        {
            get
            {
                 if(_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				 else return _LowLow.GetValue().AsSingle;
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
            // Assignments are ignored while the user-name argument is unbound.
            set
            {
				 if(_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value));
            }
        }
        #endregion
        #region	Пользовательские функции и код.
		
		/// <summary>
		/// Created in _StartUserCode after the subscriptions are made; while it is null,
		/// MySendEvent fails inside its own try and only writes a Trace line.
		/// </summary>
		private ObjectModelBrowser browser;
		private void MySendEvent()
		{
            try
			{
				ObjectTreeNode node = browser.Node;
				// Nodes whose parent is a folder get no event; for any other node, its full name
				// becomes the object path.
				if (!node.Parent.IsFolder)
				{
					string objPath = node.FullName;
					// The text is the bound user name followed by a fixed message, so Tank2 gives
					// "Tank2. " and then the message; 500 and AlarmTypeCode.Analog are passed
					// unchanged.
					AlarmServiceHelper.SendSimpleEvent(Client, objPath, AlarmTypeCode.Analog,500, String.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName ));
				}
			}
			catch (Exception exc)
			{
				// Errors are reported through Trace with timestamp, script name and message, and
				// are not rethrown to the callback.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}
		}
		#endregion
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0xd3f2f816, 0x6f6f, 0x478f, 0x8b, 0x4a, 0x01, 0x22, 0x0a, 0xd9, 0x6d, 0x35));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x01df5b50, 0x825d, 0x4db8, 0x97, 0xa3, 0x61, 0x0b, 0x27, 0x2d, 0x99, 0xe2));
            // Advising requires both the IsStartScript flag and a resolved binding, so a missing
            // binding skips subscription instead of throwing.
            if(Module.ArgumentEngine.GetArgument(new Guid(0xd3f2f816, 0x6f6f, 0x478f, 0x8b, 0x4a, 0x01, 0x22, 0x0a, 0xd9, 0x6d, 0x35)).IsStartScript && _LowLow != null)
			    _LowLow.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x01df5b50, 0x825d, 0x4db8, 0x97, 0xa3, 0x61, 0x0b, 0x27, 0x2d, 0x99, 0xe2)).IsStartScript && _Value_UserName != null)
			    _Value_UserName.Advise(this);
			_StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            if(Module.ArgumentEngine.GetArgument(new Guid(0xd3f2f816, 0x6f6f, 0x478f, 0x8b, 0x4a, 0x01, 0x22, 0x0a, 0xd9, 0x6d, 0x35)).IsStartScript && _LowLow != null)
			    _LowLow.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x01df5b50, 0x825d, 0x4db8, 0x97, 0xa3, 0x61, 0x0b, 0x27, 0x2d, 0x99, 0xe2)).IsStartScript && _Value_UserName != null)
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
        /// The sender is not checked: a change to LowLow or to the user name sends the identical
        /// event.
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

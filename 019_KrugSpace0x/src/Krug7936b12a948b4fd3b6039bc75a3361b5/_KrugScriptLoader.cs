/*
 * Reports a change of the watched arguments to the alarm service as an event carrying the object's
 * path and a user-name-prefixed message. The load binds Low and the user-name argument by GUID,
 * subscribes this object on those flagged IsStartScript, and then creates the browser MySendEvent
 * needs. Every callback goes through OnAttributeChanged into MySendEvent. The stop path runs the
 * stop hook and then unsubscribes the same bindings.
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

namespace Krug7936b12a948b4fd3b6039bc75a3361b5
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        #region	Именованные переменные из скрипта
        private BoundValue _Low = null;
        /// <summary>
        /// Low can be read and written as a float; reading with no binding yields the Single of a
        /// new Single-typed AttributeValue, and writing with no binding does nothing.
        /// </summary>
        public float Low
        {
            get
            {
                 if(_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; 
				 else return _Low.GetValue().AsSingle;
            }
            set
            {
				 if(_Low != null) _Low.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Value_UserName = null;
        public string Value_UserName
        {
            // Supplies the prefix of the event text; with no binding it falls back to the String
            // value of a new String-typed AttributeValue.
            get
            {
                 if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; 
				 else return _Value_UserName.GetValue().AsString;
            }
        }
        #endregion
        #region	Пользовательские функции и код.
		
		/// <summary>
		/// Set by _StartUserCode once the subscriptions exist; MySendEvent depends on it for the
		/// current node.
		/// </summary>
		private ObjectModelBrowser browser;
		private void MySendEvent()
		{
            try
			{
				ObjectTreeNode node = browser.Node;
				// Events go out only when the node's parent is not a folder.
				if (!node.Parent.IsFolder)
				{
					string objPath = node.FullName;
					// Example: a user name of Valve7 gives text beginning "Valve7. "; the node's
					// full name is the object path, and 500 with AlarmTypeCode.Analog is passed
					// unchanged.
					AlarmServiceHelper.SendSimpleEvent(Client, objPath, AlarmTypeCode.Analog, 500, String.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
				}
			}
			catch (Exception exc)
			{
				// Exceptions end here as a Trace line with the time and the script's full name, so
				// they do not reach OnAttributeChanged's catch.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
			}
		}
		#endregion
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x1ab11a4d, 0xf1a5, 0x49f7, 0xae, 0x64, 0xa9, 0x6b, 0xf8, 0x30, 0x01, 0x07));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x87625f0f, 0x4653, 0x4e42, 0xa2, 0xc3, 0xd6, 0x44, 0x15, 0xc8, 0x33, 0x00));
            // Only a bound argument with IsStartScript set gets this object advised.
            if(Module.ArgumentEngine.GetArgument(new Guid(0x1ab11a4d, 0xf1a5, 0x49f7, 0xae, 0x64, 0xa9, 0x6b, 0xf8, 0x30, 0x01, 0x07)).IsStartScript && _Low != null)
			    _Low.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x87625f0f, 0x4653, 0x4e42, 0xa2, 0xc3, 0xd6, 0x44, 0x15, 0xc8, 0x33, 0x00)).IsStartScript && _Value_UserName != null)
			    _Value_UserName.Advise(this);
			_StartUserCode();
        }
        public void _Stop()
        {
            // The stop hook runs before unsubscribing, and each unadvise repeats the test from the
            // load.
            _StopUserCode();
            if(Module.ArgumentEngine.GetArgument(new Guid(0x1ab11a4d, 0xf1a5, 0x49f7, 0xae, 0x64, 0xa9, 0x6b, 0xf8, 0x30, 0x01, 0x07)).IsStartScript && _Low != null)
			    _Low.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid(0x87625f0f, 0x4653, 0x4e42, 0xa2, 0xc3, 0xd6, 0x44, 0x15, 0xc8, 0x33, 0x00)).IsStartScript && _Value_UserName != null)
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
        /// Any advised binding, Low or the user name, triggers the same event because the sender is
        /// ignored.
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

/*
 * Sends an alarm-service event reporting a changed parameter description whenever a subscribed
 * bound argument changes. _KrugScriptLoad looks up Value_UserName and Description by fixed GUIDs
 * and subscribes to those marked IsStartScript. Then _StartUserCode creates the ObjectModelBrowser
 * that MySendEvent uses to find the owning tree node. The message text is built from the current
 * Value_UserName. The value of Description is not read here.
 */
using System;
using System.Diagnostics;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;

using Krug.ObjectModel;

using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug912e63b732be460ca499b3b1fd77cacb
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region Properties

		private ScriptDescriptor	Client;
		private ScriptModule		Module;
		private BoundValue			_Value_UserName;
		private BoundValue			_Description;
		/// <summary>
		/// Created once in _StartUserCode. If that creation throws, browser stays null, and each
		/// MySendEvent call then fails inside its own try and is written to Trace.
		/// </summary>
		ObjectModelBrowser			browser;
		public String Value_UserName
		{
			get
			{
				if(_Value_UserName == null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if(_Value_UserName != null)_Value_UserName.SetValue(new AttributeValue(value));
			}
		}

		public String Description
		{
			get
			{
				if(_Description == null)return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Description.GetValue().AsString;
			}
		}

		#endregion
		#region User's properties and methods
		private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node_owner = browser.Node;  //Получаем ссылку на объект, который создал данный объект калькуляции  
                // No event is sent when the owner node's parent is a folder.
                if (!node_owner.Parent.IsFolder)
                {
                    String path = node_owner.FullName; //Получаем полный путь к объекту
                    // Uses the five-argument overload with the constants 3 and 500. The text is
                    // built from Value_UserName at send time; for example, "P1" gives "P1.
                    // Изменено описание параметра."
                    AlarmServiceHelper.SendSimpleEvent(Client, path, 3, 500, $"{Value_UserName}. Изменено описание параметра."); 
                }
            }
            catch (Exception exception)
            {
                // Failures go to Trace with a timestamp and the script's full name, not to the
                // caller.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exception.Message));
            }
        }
		#endregion
		#region Interface IStandartScript implementation

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			Client = (ScriptDescriptor)module.Client;
			// The GUIDs here must match those in the IsStartScript checks and in _Stop, or the
			// subscriptions and unsubscriptions will target different arguments.
			_Value_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
			_Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));
			
			// Only arguments flagged IsStartScript subscribe this object.
			if(Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if(_Value_UserName != null)_Value_UserName.Advise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if(_Description != null)_Description.Advise((IValueChangedCallback)this);
			
			_StartUserCode();
		}


		public void _Stop()
		{
			_StopUserCode();
			
			if(Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript)
				if(_Value_UserName != null)_Value_UserName.Unadvise((IValueChangedCallback)this);
			if(Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript)
				if(_Description != null)_Description.Unadvise((IValueChangedCallback)this);
		}

		/// <summary>
		/// Runs after the subscriptions are set up. The browser is built from Client, so
		/// _KrugScriptLoad must already have assigned Client.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		/// <summary>
		/// Every subscribed change sends one event, and the sender is ignored.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch(Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}
		#endregion
	}
}

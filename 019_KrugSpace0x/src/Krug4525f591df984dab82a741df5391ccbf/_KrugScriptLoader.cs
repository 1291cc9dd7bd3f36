/*
 * Sends an alarm-service event whenever the bound Low value or the user-name argument changes.
 * _KrugScriptLoad resolves both bound values from the module's argument engine. It subscribes this
 * object to those flagged as start-script arguments, then creates an object-model browser. Each
 * notification reaches OnAttributeChanged, which calls MySendEvent to report Value_UserName
 * against the browser's node. _Stop runs the empty user stop step and then removes the same
 * subscriptions.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Krug.Tools;
using Binding = Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Tag;
using Krug.Tools.Trend;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Data;
using Krug.ObjectModel.Trees;
using Krug.VisualControls;
using Krug.VisualControls.Charts;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.AlarmServiceInterfaces;


namespace Krug4525f591df984dab82a741df5391ccbf
{
    /// <summary>
    /// As a MarshalByRefObject, this instance is reached by reference when the host calls it across
    /// AppDomains.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Binding.IValueChangedCallback, IStandartScript
    {		
		ScriptDescriptor Client;
		ScriptModule Module;

		private Binding.BoundValue _Low;
		/// <summary>
		/// Low is marked IsScriptValue=true and has a setter, though this file never writes it.
		/// </summary>
		[ArgumentValueAttribute("1ab11a4d-f1a5-49f7-ae64-a96bf8300107", IsScriptValue=true)]
		public float Low
		{
			// Without a bound value, reading returns the default of a new Float AttributeValue.
			get { return (_Low != null)  ? _Low.GetValue().AsSingle : new AttributeValue( AttributeValue.TypeCode.Float ).AsSingle; }
			// The assignment is discarded when Low is unbound.
			set { if (_Low != null)  _Low.SetValue(new AttributeValue(value)); }
		}

		private Binding.BoundValue _Value_UserName;
		[ArgumentValueAttribute("87625f0f-4653-4e42-a2c3-d64415c83300", IsScriptValue=false)]
		public string Value_UserName
		{
			get { return  (_Value_UserName != null)  ? _Value_UserName.GetValue().AsString : new AttributeValue( AttributeValue.TypeCode.String ).AsString; }
		}

		/// <summary>
		/// Set in _StartUserCode. If creation fails, it remains null, and MySendEvent's catch
		/// traces the resulting exception.
		/// </summary>
		ObjectModelBrowser browser;
		void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
				// An event goes out only when the node's parent is not a folder.
				if (!(node.Parent).IsFolder)
				{
					string source = node.FullName;
					// The node's full name is the source. Value_UserName leads the fixed message
					// text.
					AlarmServiceHelper.SendSimpleEvent(Client, source, AlarmServicePriority.High, 500,
						string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{ Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message)); }
		}					
				
		public void _KrugScriptLoad(ScriptModule module)
		{ 
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// This Guid equals the string in Low's ArgumentValueAttribute. The attribute, this
			// lookup and the GetArgument calls must be changed together.
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x1ab11a4d, 0xf1a5, 0x49f7, 0xae, 0x64, 0xa9, 0x6b, 0xf8, 0x30, 0x01, 0x07));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x87625f0f, 0x4653, 0x4e42, 0xa2, 0xc3, 0xd6, 0x44, 0x15, 0xc8, 0x33, 0x00));
			// Only bound values whose argument has IsStartScript set are subscribed.
			if (Module.ArgumentEngine.GetArgument(new Guid(0x1ab11a4d, 0xf1a5, 0x49f7, 0xae, 0x64, 0xa9, 0x6b, 0xf8, 0x30, 0x01, 0x07)).IsStartScript && _Low != null) _Low.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x87625f0f, 0x4653, 0x4e42, 0xa2, 0xc3, 0xd6, 0x44, 0x15, 0xc8, 0x33, 0x00)).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			_StartUserCode();
		}	

		public void _Stop() 
		{ 
			_StopUserCode();
			// These repeat the load checks, so only the subscriptions made at load are removed.
			if (Module.ArgumentEngine.GetArgument(new Guid(0x1ab11a4d, 0xf1a5, 0x49f7, 0xae, 0x64, 0xa9, 0x6b, 0xf8, 0x30, 0x01, 0x07)).IsStartScript && _Low != null) _Low.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x87625f0f, 0x4653, 0x4e42, 0xa2, 0xc3, 0xd6, 0x44, 0x15, 0xc8, 0x33, 0x00)).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
		}

		void _StartUserCode()
		{
			try { browser = ObjectModelBrowser.CreateOnClient(Client); }
			catch(Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
		}

		void _StopUserCode()
		{
			try
			{
			}
			catch(Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
		}
								
        public void OnAttributeChanged(Binding.BoundValue sender)
        {
            try 
			{
					// Whichever subscribed value changed, the same event is sent; the sender is
					// unused.
					MySendEvent();
			}
			catch(Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
        }
    }
}

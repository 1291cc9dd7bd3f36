/*
 * Sends an alarm-service event whenever the bound LowLow value or the user-name argument changes.
 * _KrugScriptLoad resolves both bound values from the module's argument engine. It subscribes this
 * object to each one that is flagged as a start-script argument, then creates an object-model
 * browser. Every change notification reaches OnAttributeChanged, which calls MySendEvent to report
 * Value_UserName against the browser's node. _Stop runs the empty user stop step and then removes
 * the same subscriptions.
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


namespace Krug0085637ac15e4beba280fe65b8337705
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a host in another AppDomain call this object by
    /// reference; the two interfaces are the change-callback and script-lifecycle contracts that
    /// the host drives.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Binding.IValueChangedCallback, IStandartScript
    {		
		ScriptDescriptor Client;
		ScriptModule Module;

		private Binding.BoundValue _LowLow;
		[ArgumentValueAttribute("d3f2f816-6f6f-478f-8b4a-01220ad96d35", IsScriptValue=false)]
		public float LowLow
		{
			// An unbound argument does not throw here; the getter returns the default of a freshly
			// made Float AttributeValue.
			get { return (_LowLow != null)  ? _LowLow.GetValue().AsSingle : new AttributeValue( AttributeValue.TypeCode.Float ).AsSingle; }
		}

		private Binding.BoundValue _Value_UserName;
		[ArgumentValueAttribute("01df5b50-825d-4db8-97a3-610b272d99e2", IsScriptValue=false)]
		public string Value_UserName
		{
			get { return  (_Value_UserName != null)  ? _Value_UserName.GetValue().AsString : new AttributeValue( AttributeValue.TypeCode.String ).AsString; }
			// When the argument is unbound, the assignment is silently dropped.
			set { if (_Value_UserName != null)  _Value_UserName.SetValue(new AttributeValue(value)); }
		}

		/// <summary>
		/// Assigned in _StartUserCode. If creation fails there, it stays null, and MySendEvent then
		/// throws on browser.Node and traces the message through its own catch.
		/// </summary>
		ObjectModelBrowser browser;
		void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
				// An event is sent only when the node's parent is not a folder; otherwise the
				// change passes without any report.
				if (!(node.Parent).IsFolder)
				{
					string source = node.FullName;
					// The event source is the node's full name, and the text is the current
					// Value_UserName followed by a fixed message.
					AlarmServiceHelper.SendSimpleEvent(Client, source, AlarmServicePriority.High, 500,
						string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{ Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message)); }
		}					
				
		public void _KrugScriptLoad(ScriptModule module)
		{ 
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// This Guid holds the same value as the string in LowLow's ArgumentValueAttribute.
			// That string, these constructors and the GetArgument calls here and in _Stop must all
			// change together.
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0xd3f2f816, 0x6f6f, 0x478f, 0x8b, 0x4a, 0x01, 0x22, 0x0a, 0xd9, 0x6d, 0x35));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x01df5b50, 0x825d, 0x4db8, 0x97, 0xa3, 0x61, 0x0b, 0x27, 0x2d, 0x99, 0xe2));
			// A value is subscribed only when its argument is marked IsStartScript and the bound
			// value exists.
			if (Module.ArgumentEngine.GetArgument(new Guid(0xd3f2f816, 0x6f6f, 0x478f, 0x8b, 0x4a, 0x01, 0x22, 0x0a, 0xd9, 0x6d, 0x35)).IsStartScript && _LowLow != null) _LowLow.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x01df5b50, 0x825d, 0x4db8, 0x97, 0xa3, 0x61, 0x0b, 0x27, 0x2d, 0x99, 0xe2)).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			_StartUserCode();
		}	

		public void _Stop() 
		{ 
			_StopUserCode();
			// These repeat the checks made at load, so only the subscriptions created there are
			// removed.
			if (Module.ArgumentEngine.GetArgument(new Guid(0xd3f2f816, 0x6f6f, 0x478f, 0x8b, 0x4a, 0x01, 0x22, 0x0a, 0xd9, 0x6d, 0x35)).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x01df5b50, 0x825d, 0x4db8, 0x97, 0xa3, 0x61, 0x0b, 0x27, 0x2d, 0x99, 0xe2)).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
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
					// The sender is not inspected, so a change to either subscribed value sends
					// the same event.
					MySendEvent();
			}
			catch(Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
        }
    }
}

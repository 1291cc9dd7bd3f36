/*
 * Sends an alarm-service event whenever the bound HiHi value or the user-name argument changes.
 * _KrugScriptLoad resolves both bound values from the module's argument engine. It advises this
 * object on those marked as start-script arguments, then creates an object-model browser. Change
 * notifications reach OnAttributeChanged, which calls MySendEvent to report Value_UserName against
 * the browser's node. _Stop runs the empty user stop step first, then removes the same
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


namespace Krug24c0b589ae7946538e952bc4d77aa686
{
    /// <summary>
    /// MarshalByRefObject makes the host hold this object by reference when it calls across
    /// AppDomains.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Binding.IValueChangedCallback, IStandartScript
    {		
		ScriptDescriptor Client;
		ScriptModule Module;

		private Binding.BoundValue _HiHi;
		/// <summary>
		/// HiHi is marked IsScriptValue=true and has a setter, but nothing in this file assigns it.
		/// </summary>
		[ArgumentValueAttribute("1ac45af6-b9c8-480a-8bc1-fbf524c43be1", IsScriptValue=true)]
		public float HiHi
		{
			// An unbound HiHi reads as the default of a new Float AttributeValue.
			get { return (_HiHi != null)  ? _HiHi.GetValue().AsSingle : new AttributeValue( AttributeValue.TypeCode.Float ).AsSingle; }
			// Assignments are ignored when no bound value exists.
			set { if (_HiHi != null)  _HiHi.SetValue(new AttributeValue(value)); }
		}

		private Binding.BoundValue _Value_UserName;
		[ArgumentValueAttribute("a80c582c-e70d-4792-88a2-97ddd46dfa0f", IsScriptValue=false)]
		public string Value_UserName
		{
			get { return  (_Value_UserName != null)  ? _Value_UserName.GetValue().AsString : new AttributeValue( AttributeValue.TypeCode.String ).AsString; }
		}

		/// <summary>
		/// Assigned in _StartUserCode. A failed creation leaves it null, and the resulting
		/// exception in MySendEvent is traced there.
		/// </summary>
		ObjectModelBrowser browser;
		void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
				// Only nodes whose parent is not a folder raise an event.
				if (!(node.Parent).IsFolder)
				{
					string source = node.FullName;
					// The source is the node's full name, and the text is Value_UserName followed
					// by a fixed message.
					AlarmServiceHelper.SendSimpleEvent(Client, source, AlarmServicePriority.High, 500,
						string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{ Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message)); }
		}					
				
		public void _KrugScriptLoad(ScriptModule module)
		{ 
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// This Guid equals the string on HiHi's ArgumentValueAttribute. It, the attribute and
			// the GetArgument calls must stay in step.
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x1ac45af6, 0xb9c8, 0x480a, 0x8b, 0xc1, 0xfb, 0xf5, 0x24, 0xc4, 0x3b, 0xe1));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0xa80c582c, 0xe70d, 0x4792, 0x88, 0xa2, 0x97, 0xdd, 0xd4, 0x6d, 0xfa, 0x0f));
			// Advise is called only for bound values whose argument is flagged IsStartScript.
			if (Module.ArgumentEngine.GetArgument(new Guid(0x1ac45af6, 0xb9c8, 0x480a, 0x8b, 0xc1, 0xfb, 0xf5, 0x24, 0xc4, 0x3b, 0xe1)).IsStartScript && _HiHi != null) _HiHi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0xa80c582c, 0xe70d, 0x4792, 0x88, 0xa2, 0x97, 0xdd, 0xd4, 0x6d, 0xfa, 0x0f)).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			_StartUserCode();
		}	

		public void _Stop() 
		{ 
			_StopUserCode();
			// These use the load-time conditions, so each Unadvise matches an earlier Advise.
			if (Module.ArgumentEngine.GetArgument(new Guid(0x1ac45af6, 0xb9c8, 0x480a, 0x8b, 0xc1, 0xfb, 0xf5, 0x24, 0xc4, 0x3b, 0xe1)).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0xa80c582c, 0xe70d, 0x4792, 0x88, 0xa2, 0x97, 0xdd, 0xd4, 0x6d, 0xfa, 0x0f)).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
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
					// The sender is not examined, so both subscribed values send the identical
					// event.
					MySendEvent();
			}
			catch(Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
        }
    }
}

/*
 * Sends an alarm-service event whenever the bound Hi value or the user-name argument changes.
 * _KrugScriptLoad resolves both bound values from the module's argument engine. It advises this
 * object on each one marked as a start-script argument, then creates an object-model browser. Each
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


namespace Krug21ffab42f2574bbc85660898e18a163f
{
    /// <summary>
    /// MarshalByRefObject lets the script host call this instance by reference across AppDomain
    /// boundaries.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Binding.IValueChangedCallback, IStandartScript
    {		
		ScriptDescriptor Client;
		ScriptModule Module;

		private Binding.BoundValue _Hi;
		[ArgumentValueAttribute("7034db88-d786-4ab4-82a4-8de0937accc4", IsScriptValue=false)]
		public float Hi
		{
			// When Hi is unbound, the getter falls back to the default of a new Float
			// AttributeValue.
			get { return (_Hi != null)  ? _Hi.GetValue().AsSingle : new AttributeValue( AttributeValue.TypeCode.Float ).AsSingle; }
		}

		private Binding.BoundValue _Value_UserName;
		[ArgumentValueAttribute("9681034f-4769-41c5-9e68-7ce1083ff179", IsScriptValue=false)]
		public string Value_UserName
		{
			get { return  (_Value_UserName != null)  ? _Value_UserName.GetValue().AsString : new AttributeValue( AttributeValue.TypeCode.String ).AsString; }
			// If the argument is unbound, the write does nothing.
			set { if (_Value_UserName != null)  _Value_UserName.SetValue(new AttributeValue(value)); }
		}

		/// <summary>
		/// Created in _StartUserCode. If that creation throws, it stays null, and MySendEvent's
		/// catch then traces the failure.
		/// </summary>
		ObjectModelBrowser browser;
		void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
				// Nodes whose parent is a folder produce no event.
				if (!(node.Parent).IsFolder)
				{
					string source = node.FullName;
					// The node's full name becomes the event source. The message is Value_UserName
					// followed by fixed text.
					AlarmServiceHelper.SendSimpleEvent(Client, source, AlarmServicePriority.High, 500,
						string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
				}
			}
			catch (Exception ex)
			{ Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message)); }
		}					
				
		public void _KrugScriptLoad(ScriptModule module)
		{ 
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// This Guid is the same value as the string on Hi's ArgumentValueAttribute. Changing
			// one requires changing the other and the GetArgument calls.
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x7034db88, 0xd786, 0x4ab4, 0x82, 0xa4, 0x8d, 0xe0, 0x93, 0x7a, 0xcc, 0xc4));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x9681034f, 0x4769, 0x41c5, 0x9e, 0x68, 0x7c, 0xe1, 0x08, 0x3f, 0xf1, 0x79));
			// Subscription requires both the IsStartScript flag on the argument and a non-null
			// bound value.
			if (Module.ArgumentEngine.GetArgument(new Guid(0x7034db88, 0xd786, 0x4ab4, 0x82, 0xa4, 0x8d, 0xe0, 0x93, 0x7a, 0xcc, 0xc4)).IsStartScript && _Hi != null) _Hi.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x9681034f, 0x4769, 0x41c5, 0x9e, 0x68, 0x7c, 0xe1, 0x08, 0x3f, 0xf1, 0x79)).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			_StartUserCode();
		}	

		public void _Stop() 
		{ 
			_StopUserCode();
			// These mirror the load-time checks, so exactly the subscriptions made there are
			// undone.
			if (Module.ArgumentEngine.GetArgument(new Guid(0x7034db88, 0xd786, 0x4ab4, 0x82, 0xa4, 0x8d, 0xe0, 0x93, 0x7a, 0xcc, 0xc4)).IsStartScript && _Hi != null) _Hi.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x9681034f, 0x4769, 0x41c5, 0x9e, 0x68, 0x7c, 0xe1, 0x08, 0x3f, 0xf1, 0x79)).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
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
					// Every advised change, regardless of sender, produces the same event.
					MySendEvent();
			}
			catch(Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
        }
    }
}

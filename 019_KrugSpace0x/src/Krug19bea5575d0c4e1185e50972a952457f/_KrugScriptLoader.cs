/*
 * Reports a change of the HiHi limit or the user name to the alarm service. Loading resolves both
 * bound values by GUID, advises those whose argument has IsStartScript set, and then creates an
 * ObjectModelBrowser for the script's client. Each reported change calls MySendEvent, which takes
 * the browser's node and sends a simple event under the node's full name, with the user name at
 * the start of the text. _Stop removes the subscriptions under the same conditions.
 */
using System;
using System.Diagnostics;

using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using s_p = Krug.ObjectModel.ScriptManaging.ScriptDescriptor;
namespace Krug19bea5575d0c4e1185e50972a952457f
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private s_p Client;
		private ScriptModule Module;
		private BoundValue _HiHi;
		public float HiHi
		{
			get
			{
				if(_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Real).AsSingle;
				else return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if(_HiHi != null) _HiHi.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _Value_UserName;
		public string Value_UserName
		{
			get
			{
				if(_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else return _Value_UserName.GetValue().AsString;
			}
		}
		private void MySendEvent()
		{
			try
			{
				// browser is null if creating it in _StartUserCode failed or has not happened yet;
				// the resulting exception, like any other here, ends in the catch below and is
				// only traced.
				ObjectTreeNode node = browser.Node;
				// An event is sent only for a node whose parent is not a folder; under a folder
				// parent the change passes silently.
				if(!node.Parent.IsFolder)
				{
					string path = node.FullName;
					AlarmServiceHelper.SendSimpleEvent((object)this.Client, path, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", this.Value_UserName));
				}
			}
			catch(Exception ee)
			{
				// The trace line holds the current time, the client's full name and the exception
				// message, without the stack.
				System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}",System.DateTime.Now, Client.FullName, ee.Message));
			}
		}
		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
			if(Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();
			if(Module.ArgumentEngine.GetArgument(new System.Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new System.Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
		}
		private ObjectModelBrowser browser;
		private void _StartUserCode()
		{
			try
			{
				// This runs after the Advise calls in _KrugScriptLoad, so a change reported before
				// this assignment finds no browser.
				browser = ObjectModelBrowser.CreateOnClient((object)Client);
			}
			catch(Exception ee)
			{
				Log.System.TraceData(TraceEventType.Warning,0, (object)ee);
			}
		}
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception ee)
			{
				Log.System.TraceData(TraceEventType.Warning,0, (object)ee);
			}
		}
		public void OnAttributeChanged(BoundValue sender)
		{
			// MySendEvent catches its own failures, so this handler only sees exceptions raised
			// while that trace line is being built.
			try {MySendEvent();}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

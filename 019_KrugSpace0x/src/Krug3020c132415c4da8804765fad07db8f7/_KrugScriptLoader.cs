using System;
using Krug.Tools;
using Krug.Tools.Logging;
using System.Diagnostics;
using System.Reflection;
using Krug.Tools.Binding;
using Krug.Tools.Execution;
using Krug.Tools.Persistence;
using Krug.Tools.Scripting;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Attributes;
using Krug.ObjectModel.CoreTypes;
using Krug.ObjectModel;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.AlarmServiceInterfaces.RaiseEvent;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.CoreTypes.Base.Classes;

namespace Krug3020c132415c4da8804765fad07db8f7
{
	public sealed class _KrugScriptLoader: MarshalByRefObject,IValueChangedCallback,IStandartScript
	{
		
		ScriptDescriptor Client=null;
		ScriptModule Module=null;
		BoundValue _Value_UserName=null;
		BoundValue _Low=null;
		
		public System.String Value_UserName
		{
			get
			{
				if(_Value_UserName==null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				else
					return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if(_Value_UserName!=null)
				_Value_UserName.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Single Low
		{
			get
			{
				if(_Low==null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Low.GetValue().AsSingle;
			}
		}
		
		ObjectModelBrowser browser;
		
		void MySendEvent()
		{
			try
			{
				ObjectTreeNode
					nodeContainer =
						(browser.Node as ObjectTreeNode);
										if (!nodeContainer.Parent.IsFolder)
                {
                  string source = nodeContainer.FullName;
                  AlarmServiceHelper.SendSimpleEvent(Client, source, SENEventClass.Information, 500, string.Format("{0}. Изменена нижняя предупредительная граница.",Value_UserName));
                }
			}
			catch(Exception er)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, er.Message));
			}
		}
		#region User code
		#endregion		
		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module=module;
			this.Client = (ScriptDescriptor)module.Client;
			_Value_UserName=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016"));
			_Low=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript) if (_Value_UserName!= null) _Value_UserName.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript) if (_Low!= null) _Low.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("7d6da843-2518-4bc0-9cce-6ff300ce2016")).IsStartScript) if (_Value_UserName!= null) _Value_UserName.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript) if (_Low!= null) _Low.Unadvise(this);
		}
		private void _StartUserCode()
		{
			try
			{
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception error)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, error);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception error)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, error);
			}
		}
		#region IValueChangedCallback Members
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception error)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, error);
			}
		}
		#endregion
	}
}

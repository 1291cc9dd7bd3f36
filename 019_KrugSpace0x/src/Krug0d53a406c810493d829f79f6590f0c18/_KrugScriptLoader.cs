/*
 * Posts an alarm-service event whenever the bound low-limit value or the user-name value changes
 * for this script's object. _KrugScriptLoad stores the module and its descriptor and looks up both
 * bound values by fixed Guid. It subscribes this object to each value whose argument is marked as
 * start-script, then creates an object-model browser for the descriptor. Each change notification
 * reaches OnAttributeChanged, which calls MySendEvent. _Stop reads Module, so it must run after
 * _KrugScriptLoad, and it unsubscribes under the same checks used when subscribing.
 */
using System;
using System.Diagnostics;
using KRUG = global::Krug;

namespace Krug0d53a406c810493d829f79f6590f0c18
{
public sealed class _KrugScriptLoader : MarshalByRefObject, global::Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
{
	private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
	private Krug.Tools.Scripting.ScriptModule Module;
	private Krug.Tools.Binding.BoundValue _Low;
	private Krug.Tools.Binding.BoundValue _Value_UserName;
	private Krug.ObjectModel.ObjectModelBrowser browser;

	/// <summary>
	/// When the argument is unbound, reads return the value of a fresh Single-typed AttributeValue
	/// and writes are dropped.
	/// </summary>
	public float Low
	{
		get { if(_Low==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _Low.GetValue().AsSingle; }
		set { if(_Low!=null) _Low.SetValue(new Krug.Tools.AttributeValue(value)); }
	}

	public String Value_UserName
	{
		get { if(_Value_UserName==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else return _Value_UserName.GetValue().AsString; }
	}



/// <summary>
/// Posts nothing when the browser node's parent is a folder. The text is Value_UserName followed by
/// a fixed Russian phrase about a changed lower warning limit. If the browser was never created,
/// browser is null and the access throws; the catch then writes the time, descriptor name and error
/// message to Trace.
/// </summary>
private void MySendEvent()
{
	try
	{
		Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
		if (node.Parent.IsFolder == false)
		{
			string objectName = node.FullName;
			Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
		}
	}
	catch (Exception exc)
	{
		Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exc.Message));
	}
}
	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
		_Low	   = Module.ArgumentEngine.GetBoundValue( new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
		_Value_UserName	   = Module.ArgumentEngine.GetBoundValue( new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
		// Subscription depends on IsStartScript, so the argument setup decides which values
		// trigger events.
		if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low!=null) _Low.Advise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName!=null) _Value_UserName.Advise(this);
		_StartUserCode();
	}

	public void _Stop()
	{
		_StopUserCode();
		if(Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low!=null) _Low.Unadvise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName!=null) _Value_UserName.Unadvise(this);
	}
	private void _StartUserCode()
	{
		try
		{
			browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
 		}
		catch (Exception exc)
		{
			global::Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exc);
		}
		}
	private void _StopUserCode()
	{
		try
		{
		}
		catch(Exception exception)
		{
			global::Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
		}
	}
	
	/// <summary>
	/// sender is ignored, so a change to either advised value posts the same event.
	/// </summary>
	public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
	{
		try
		{
			MySendEvent();
		}
		catch(Exception exception)
		{
			global::Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
		}
    }
}
}

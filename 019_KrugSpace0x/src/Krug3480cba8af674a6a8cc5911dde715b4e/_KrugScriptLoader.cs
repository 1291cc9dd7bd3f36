/*
 * Posts an alarm-service event when the bound HiHi limit or the user-name value changes for this
 * script's object. _KrugScriptLoad stores the module and its descriptor and resolves both bound
 * values by fixed Guid. It advises this object on each value whose argument is marked
 * start-script, then builds an object-model browser on the descriptor. Notifications flow through
 * OnAttributeChanged into MySendEvent. _Stop depends on Module being set by _KrugScriptLoad, and
 * it unadvises under the same checks used for advising.
 */
using System;
using System.Diagnostics;
using KRUG = global::Krug;

namespace Krug3480cba8af674a6a8cc5911dde715b4e
{
public sealed class _KrugScriptLoader : MarshalByRefObject, global::Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
{
	private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
	private Krug.Tools.Scripting.ScriptModule Module;
	private Krug.Tools.Binding.BoundValue _HiHi;
	private Krug.Tools.Binding.BoundValue _Value_UserName;
	private Krug.ObjectModel.ObjectModelBrowser browser;
	
	/// <summary>
	/// Unbound reads yield the value of a new Single-typed AttributeValue, and unbound writes do
	/// nothing.
	/// </summary>
	public float HiHi
	{
		get { if(_HiHi==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _HiHi.GetValue().AsSingle; }
		set { if(_HiHi!=null) _HiHi.SetValue(new Krug.Tools.AttributeValue(value)); }
	}

	public String Value_UserName
	{
		get { if(_Value_UserName==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else return _Value_UserName.GetValue().AsString; }
	}



/// <summary>
/// Events are sent only for nodes whose parent is not a folder. The text prefixes Value_UserName to
/// a fixed Russian phrase about a changed upper pre-emergency limit. When the browser was never
/// created, browser is null and the access throws; the catch writes the time, descriptor name and
/// error message to Trace.
/// </summary>
private void MySendEvent()
{
	try
	{
		Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
		if (node.Parent.IsFolder == false)
		{
			string objectName = node.FullName;
			Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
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
		_HiHi	   = Module.ArgumentEngine.GetBoundValue( new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
		_Value_UserName	   = Module.ArgumentEngine.GetBoundValue( new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
		// Advising depends on IsStartScript, so the argument setup decides which changes raise the
		// event.
		if(Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi!=null) _HiHi.Advise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName!=null) _Value_UserName.Advise(this);
		_StartUserCode();
	}
	public void _Stop()
	{
		_StopUserCode();
		if(Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi!=null) _HiHi.Unadvise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName!=null) _Value_UserName.Unadvise(this);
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
	/// Since sender is unused, a user-name change posts the same limit-change event as a HiHi
	/// change.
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

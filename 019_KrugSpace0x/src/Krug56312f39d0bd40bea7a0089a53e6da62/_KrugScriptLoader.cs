/*
 * Sends an alarm-service event whenever the bound LowLow limit or the user-name value changes for
 * this script's object. _KrugScriptLoad keeps the module and its descriptor and fetches both bound
 * values by fixed Guid. It advises this object on each value whose argument is marked
 * start-script, then creates an object-model browser on the descriptor. Change notifications
 * arrive at OnAttributeChanged, which delegates to MySendEvent. _Stop relies on Module from
 * _KrugScriptLoad and unadvises under the same checks used for advising.
 */
using System;
using System.Diagnostics;
using Kkrug = global::Krug;

namespace Krug56312f39d0bd40bea7a0089a53e6da62
{
public sealed class _KrugScriptLoader : MarshalByRefObject, global::Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
{
	private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
	private Krug.Tools.Scripting.ScriptModule Module;
	private Krug.Tools.Binding.BoundValue _LowLow;
	private Krug.Tools.Binding.BoundValue _Value_UserName;
	private Krug.ObjectModel.ObjectModelBrowser browser;

	/// <summary>
	/// LowLow is read-only here; when unbound, it returns the value of a fresh Single-typed
	/// AttributeValue.
	/// </summary>
	public float LowLow
	{
		get { if(_LowLow==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _LowLow.GetValue().AsSingle; }
	}

	public String Value_UserName
	{
		get { if(_Value_UserName==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else return _Value_UserName.GetValue().AsString; }
		// Writes are ignored when the user-name argument is unbound.
		set { if(_Value_UserName!=null) _Value_UserName.SetValue(new Krug.Tools.AttributeValue(value)); }
	}



/// <summary>
/// The node must have a non-folder parent for an event to go out. The text is Value_UserName
/// followed by a fixed Russian phrase about a changed lower pre-emergency limit. If browser
/// creation failed, browser is null and the access throws; the catch logs the time, descriptor name
/// and error message to Trace.
/// </summary>
private void MySendEvent()
{
	try
	{
		Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
		if (node.Parent.IsFolder == false)
		{
			string objectName = node.FullName;
			Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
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
		_LowLow	   = Module.ArgumentEngine.GetBoundValue( new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
		_Value_UserName	   = Module.ArgumentEngine.GetBoundValue( new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));
		// Only values whose argument is flagged IsStartScript get advised and so trigger events.
		if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow!=null) _LowLow.Advise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName!=null) _Value_UserName.Advise(this);
		_StartUserCode();
	}

	public void _Stop()
	{
		_StopUserCode();
		if(Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow!=null) _LowLow.Unadvise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName!=null) _Value_UserName.Unadvise(this);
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
	/// The sender argument is ignored, so both advised values produce the identical event.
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

/*
 * Raises an alarm-service event on each change of the bound Hi limit or the user-name value for
 * this script's object. _KrugScriptLoad saves the module and its descriptor and resolves both
 * bound values by fixed Guid. It subscribes this object to each value whose argument is marked
 * start-script, then creates an object-model browser on the descriptor. Each notification goes
 * through OnAttributeChanged to MySendEvent. _Stop uses Module, so it must come after
 * _KrugScriptLoad, and it unsubscribes under the same conditions used for subscribing.
 */
using System;
using System.Diagnostics;
using KRUG = global::Krug;

namespace Krug57125cc105324616a3fe55367d1ee56f
{
public sealed class _KrugScriptLoader : MarshalByRefObject, global::Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
{
	private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
	private Krug.Tools.Scripting.ScriptModule Module;
	private Krug.Tools.Binding.BoundValue _Hi;
	private Krug.Tools.Binding.BoundValue _Value_UserName;
	private Krug.ObjectModel.ObjectModelBrowser browser;
	
	/// <summary>
	/// Hi has only a getter; when the argument is unbound, it yields the value of a new
	/// Single-typed AttributeValue.
	/// </summary>
	public float Hi
	{
		get { if(_Hi==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _Hi.GetValue().AsSingle; }
	}

	public String Value_UserName
	{
		get { if(_Value_UserName==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; else return _Value_UserName.GetValue().AsString; }
		// This setter does nothing when the user-name argument is unbound.
		set { if(_Value_UserName!=null) _Value_UserName.SetValue(new Krug.Tools.AttributeValue(value)); }
	}	
	

/// <summary>
/// No event is posted when the browser node's parent is a folder. The text puts Value_UserName
/// before a fixed Russian phrase about a changed upper warning limit. A null browser, left that way
/// when creation failed, throws here; the catch writes the time, descriptor name and error message
/// to Trace.
/// </summary>
private void MySendEvent()
{
	try
	{
		Krug.ObjectModel.Trees.ObjectTreeNode node = browser.Node;
		if (node.Parent.IsFolder == false)
		{
			string objectName = node.FullName;
			Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, objectName, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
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
		_Hi	   = Module.ArgumentEngine.GetBoundValue( new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
		_Value_UserName	   = Module.ArgumentEngine.GetBoundValue( new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
		// IsStartScript on each argument decides whether that value is advised and so raises the
		// event.
		if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi!=null) _Hi.Advise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName!=null) _Value_UserName.Advise(this);
		_StartUserCode();
	}

	public void _Stop()
	{
		_StopUserCode();
		if(Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi!=null) _Hi.Unadvise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName!=null) _Value_UserName.Unadvise(this);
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
	/// Because sender is unused, a change to either advised value posts the same Hi-limit event.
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

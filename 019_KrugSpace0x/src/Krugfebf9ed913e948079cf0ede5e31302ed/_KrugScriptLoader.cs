/*
 * Notifies the alarm service that the high-high border changed, adding a user name read from a
 * second bound argument. _KrugScriptLoad resolves both arguments by GUID, advises this object on
 * each one flagged as start-script, and then creates an object-model browser for the client. When
 * a bound value changes, OnAttributeChanged calls MySendEvent, which finds the node through the
 * browser and sends the event. _Stop calls the empty stop hook before unadvising. The browser
 * field is the only state passed from startup to the callback.
 */
namespace Krugfebf9ed913e948079cf0ede5e31302ed
{

using System;
using Krug.ObjectModel.Scripting;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools;
using Krug.Tools.Binding;
using BoundAttribute=Krug.Tools.Binding.BoundValue;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.SignalsData;
using Krug.ObjectModel.SignalsData.Scripting;
using Krug.ObjectModel.DeviceSupport;
using Krug.ObjectModel.DeviceSupport.Scripting;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Reports;
using Krug.Tools.Scripting;
using Krug.ObjectModel.AlarmServiceInterfaces;
using System.Diagnostics;

 	
/// <summary>
/// The VariableGuid values must match the GUID literals in load and stop; otherwise a field stays
/// null and that argument is neither read nor advised.
/// </summary>
[KrugScript("HiHi")]
[KrugFriendlyScriptName("At the High-High border")]
[KrugClientMemberIDAttribute("c7d9e88b-f668-42d0-9677-0ea2fe8cf51a")]
[ScriptArgument(VariableName="HiHi", HelpDescription="HiHi", ReadTimeout=1000, WriteTimeout=1000, VariableType=AttributeValue.TypeCode.Single, VariableGuid="1ac45af6-b9c8-480a-8bc1-fbf524c43be1", IsInteractive=false, IsHistorical=false)]
[ScriptArgument(VariableName="Value_UserName", HelpDescription="Value_UserName", ReadTimeout=1000, WriteTimeout=1000, VariableType=AttributeValue.TypeCode.String, VariableGuid="a80c582c-e70d-4792-88a2-97ddd46dfa0f", IsInteractive=false, IsHistorical=false)]
public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
{
	/// <summary>
	/// Set during load; serves as the event source and appears in the trace line on failure.
	/// </summary>
	private ScriptDescriptor Client;
	private ScriptModule Module;
	/// <summary>
	/// Null when the engine has no binding for the GUID, which every accessor and Advise call
	/// checks for.
	/// </summary>
	private BoundValue _HiHi;
	private BoundValue _Value_UserName;

	/// <summary>
	/// When unbound, the getter returns the Single of an empty AttributeValue and the setter
	/// silently does nothing.
	/// </summary>
	public Single HiHi
	{
		get
		{
			if (_HiHi == null)
				return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
			else
				return _HiHi.GetValue().AsSingle;
		}
		set
		{
			if (_HiHi != null)
				_HiHi.SetValue(new AttributeValue(value));
		}
	}

	/// <summary>
	/// Getter only; it is read each time a message is built, so the event shows the user name
	/// current at send time.
	/// </summary>
	public String Value_UserName
	{
		get
		{
			if (_Value_UserName == null)
				return new AttributeValue(AttributeValue.TypeCode.String).AsString;
			else
				return _Value_UserName.GetValue().AsString;
		}
	}
	/// <summary>
	/// Null until CreateOnClient succeeds; if it never does, MySendEvent throws at browser.Node and
	/// the error is only traced.
	/// </summary>
	private Krug.ObjectModel.ObjectModelBrowser browser;	

    private void MySendEvent()
    {
        try
        {
            var node = browser.Node;
            // Events are sent only when the parent node is not a folder; an exception from a null
            // parent is caught below.
            if (!node.Parent.IsFolder)
            {

                string name = node.FullName;
                // The Russian message says the upper pre-alarm border was changed and is prefixed
                // with the user name.
                AlarmServiceHelper.SendSimpleEvent(Client, name, 3, 500, String.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));

            }
        }
        catch (Exception ex)
        {
            // Failures are traced with a timestamp and the descriptor name and are not passed on
            // to OnAttributeChanged.
            System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
        }
    }

	/// <summary>
	/// The cast to ArgumentEngineWithBoundValues throws for any other engine, so nothing is bound
	/// or advised in that case.
	/// </summary>
	public void _KrugScriptLoad(ScriptModule module)
	{
		Module = module;
		Client = (ScriptDescriptor)module.Client;
		ArgumentEngineWithBoundValues argEngBV = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
		_HiHi = argEngBV.GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
		_Value_UserName = argEngBV.GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
		// Only start-script arguments are advised; changes to other arguments send nothing.
		if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript)
		{
			if (_HiHi != null)
				_HiHi.Advise(this);
		}
		if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript)
		{
			if (_Value_UserName != null)
				_Value_UserName.Advise(this);
		}
		// Called after advising; it supplies the browser that MySendEvent reads.
		_StartUserCode();
	}

	/// <summary>
	/// Uses the same IsStartScript checks as load so that it unadvises the same bindings, assuming
	/// the flags have not changed.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();
		if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript)
		{
			if (_HiHi != null)
				_HiHi.Unadvise(this);
		}
		if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript)
		{
			if (_Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}
	}
	
	void _StartUserCode()
	{
        try
        {
            browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
        }
        catch(Exception ex)
        {
            Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
        }
	}

	void _StopUserCode()
	{
        try
        {

        }
        catch (Exception ex)
        {
            Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
        }
	}

	#region IValueChangedCallback Members

	/// <summary>
	/// The sender is ignored, so any advised change sends the same high-high event.
	/// </summary>
	public void OnAttributeChanged(BoundValue sender)
	{
		try
	    {
            MySendEvent(); 			
        }
		catch(Exception ex)
		{
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	}
	#endregion IValueChangedCallback Members
}
}

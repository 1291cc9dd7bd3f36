/*
 * Rewrites a rich-text client's text by passing it, with the UserName binding, through a string
 * transformation whenever Transformation_Text raises OnTransformation. Loading fetches the binding
 * by Guid, wraps the handler in an EventProxy, resolves both named event sources and subscribes.
 * Stopping unsubscribes through the same proxy and then clears the fields. Errors from the
 * transformation are logged as warnings and leave the text unchanged.
 */
using System;
using System.Reflection;
using Krug.Tools.Logging;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives.PrimitiveTable;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.History;
using Table = Krug.GraphicEngine.Primitives.PrimitiveTable.Table;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.CalcGraphs;
using Krug.Tools.Native.OS;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug9d97be71f3234ba9aff4b5ea9320cb4c
{
    public sealed class _KrugScriptLoader :  MarshalByRefObject, IStandartScript
    {
		private const AttributeValue.TypeCode StringTypeCode=(AttributeValue.TypeCode)10;
		private RtfText Client;
		private ScriptModule Module;private EventProxy _OnOnTransformationText_Proxy;private RtfText _primitive;private Krug.GraphicEngine.Transformation Transformation_Text;private BoundValue _UserName;
/// <summary>
/// With no binding, the getter returns the AsString of a default value built from StringTypeCode,
/// and the setter ignores the assignment.
/// </summary>
public string UserName
{
	get
	{
		if(_UserName==null) return new AttributeValue(StringTypeCode).AsString; else return _UserName.GetValue().AsString;
	}
	set
	{
		if(_UserName!=null) _UserName.SetValue(new AttributeValue(value));
	}
}
public void _KrugScriptLoad(ScriptModule module)
{
	// The casts through object require an RtfText client and an ArgumentEngineWithBoundValues
	// engine. A mismatch throws out of the load, since nothing here catches it.
	Module=module; Client=(RtfText)(object)module.Client;_UserName=((ArgumentEngineWithBoundValues)(object)Module.ArgumentEngine).GetBoundValue(new Guid("9913b770-2372-413d-84ff-f902a1343931"));
_OnOnTransformationText_Proxy=new EventProxy(new EventHandler(OnOnTransformationText));
_primitive=(RtfText)(object)Module.Client.GetEventSourceInstance("_primitive");Transformation_Text=(Krug.GraphicEngine.Transformation)(object)Module.Client.GetEventSourceInstance("Transformation_Text");Transformation_Text.OnTransformation+=new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
_StartUserCode();
}
public void _Stop()
{
	// _Stop assumes an earlier load; otherwise Transformation_Text is null and the -= throws
	// NullReferenceException. Detaching works because a fresh delegate to the same proxy's OnEvent
	// equals the one attached.
	_StopUserCode();Transformation_Text.OnTransformation-=new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
	_OnOnTransformationText_Proxy=null;_primitive=null;Transformation_Text=null;
}
private void OnOnTransformationText(object sender,EventArgs e)
{
	try
	{
		InOutValuePairCollection pairs=new InOutValuePairCollection();
		// Client.Text is both the input and the output, so each transformation starts from
		// whatever the previous one wrote.
		string text=AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_UserName,pairs,(IScriptModuleClient)Client,new Guid("717ab27e-4bc6-410a-9456-df586c4f59e2"));
		Client.Text=text.ToString();
	}
	catch(Exception _e)
	{
		Log.System.TraceData(TraceEventType.Warning,0,_e);
	}
}
private void _StartUserCode()
{
	try
	{
	}
	catch(Exception _e)
	{
		Log.System.TraceData(TraceEventType.Warning,0,_e);
	}
}
private void _StopUserCode()
{
	try
	{
	}
	catch(Exception _e)
	{
		Log.System.TraceData(TraceEventType.Warning,0,_e);
	}
}
	}
}

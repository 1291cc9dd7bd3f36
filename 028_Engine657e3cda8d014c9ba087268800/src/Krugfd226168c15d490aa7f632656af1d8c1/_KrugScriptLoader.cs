/*
 * Rewrites a rich-text client's text each time Transformation_Text raises OnTransformation. The
 * current text is passed with the MeasureUnit binding through a string transformation, and the
 * result is stored back. Loading fetches the binding by Guid, wraps the handler in an EventProxy,
 * resolves the named sources and subscribes; stopping detaches through that proxy and clears the
 * fields. Transformation errors are logged as warnings and the text stays as it was.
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

namespace Krugfd226168c15d490aa7f632656af1d8c1
{
    public sealed class _KrugScriptLoader :  MarshalByRefObject, IStandartScript
    {
		private const AttributeValue.TypeCode StringTypeCode=(AttributeValue.TypeCode)10;
		private RtfText Client;
		private ScriptModule Module;private EventProxy _OnOnTransformationText_Proxy;private RtfText _primitive;private Krug.GraphicEngine.Transformation Transformation_Text;private BoundValue _MeasureUnit;
/// <summary>
/// With no binding, the getter returns the AsString of a default value built from StringTypeCode
/// and the setter has no effect.
/// </summary>
public string MeasureUnit
{
	get
	{
		if(_MeasureUnit==null) return new AttributeValue(StringTypeCode).AsString; else return _MeasureUnit.GetValue().AsString;
	}
	set
	{
		if(_MeasureUnit!=null) _MeasureUnit.SetValue(new AttributeValue(value));
	}
}
public void _KrugScriptLoad(ScriptModule module)
{
	// The casts through object require an RtfText client and an ArgumentEngineWithBoundValues
	// engine; a mismatch throws out of the load. The Guid picks the MeasureUnit binding.
	Module=module; Client=(RtfText)(object)module.Client;_MeasureUnit=((ArgumentEngineWithBoundValues)(object)Module.ArgumentEngine).GetBoundValue(new Guid("4a202737-4c6c-4c16-bc35-abfe656e248d"));
_OnOnTransformationText_Proxy=new EventProxy(new EventHandler(OnOnTransformationText));
_primitive=(RtfText)(object)Module.Client.GetEventSourceInstance("_primitive");Transformation_Text=(Krug.GraphicEngine.Transformation)(object)Module.Client.GetEventSourceInstance("Transformation_Text");Transformation_Text.OnTransformation+=new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
_StartUserCode();
}
public void _Stop()
{
	// This must follow a load: both Transformation_Text and the proxy are needed for the -=, so
	// they are cleared only afterwards.
	_StopUserCode();Transformation_Text.OnTransformation-=new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
	_OnOnTransformationText_Proxy=null;_primitive=null;Transformation_Text=null;
}
private void OnOnTransformationText(object sender,EventArgs e)
{
	try
	{
		InOutValuePairCollection pairs=new InOutValuePairCollection();
		// Each call builds a fresh pair collection, so no pairs carry over between
		// transformations; the fixed Guid is passed unchanged every time.
		string text=AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_MeasureUnit,pairs,(IScriptModuleClient)Client,new Guid("abe0cb6c-0ddf-4f47-b941-cf5ad4707f82"));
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

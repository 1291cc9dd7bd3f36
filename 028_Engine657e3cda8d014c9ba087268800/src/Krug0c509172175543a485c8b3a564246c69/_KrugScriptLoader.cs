/*
 * Binds a rich-text client to two bound arguments and two event sources supplied by its
 * ScriptModule. It rewrites the text on each transformation and runs an input-field routine on
 * each reaction start. _KrugScriptLoad must run first: it stores the module and client, fetches
 * both bindings by Guid, wraps each handler in an EventProxy, resolves the named sources,
 * subscribes through the proxies and then calls _StartUserCode. _Stop reverses the subscriptions
 * with the same proxies before clearing the fields. Failures in the handlers and in startup are
 * logged as warnings and not rethrown.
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

namespace Krug0c509172175543a485c8b3a564246c69
{
    public sealed class _KrugScriptLoader :  MarshalByRefObject, IStandartScript
    {
		/// <summary>
		/// These type codes build a default AttributeValue when the matching binding is absent, so
		/// the properties below still return a value instead of throwing.
		/// </summary>
		private const AttributeValue.TypeCode SingleTypeCode=(AttributeValue.TypeCode)5;
		private const AttributeValue.TypeCode StringTypeCode=(AttributeValue.TypeCode)10;
		private RtfText Client;
		private ScriptModule Module;private EventProxy _OnOnTransformationText_Proxy;private EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;private RtfText _primitive;private Krug.GraphicEngine.Transformation Transformation_Text;private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933;private BoundValue _Hi;private BoundValue _Param_UserName;private ObjectModelBrowser browser;
/// <summary>
/// The getter reads through _Hi. With no binding it returns AsSingle of a default value built from
/// SingleTypeCode, and the setter drops the assignment without effect.
/// </summary>
public float Hi
{
	get
	{
		if(_Hi==null) return new AttributeValue(SingleTypeCode).AsSingle; else return _Hi.GetValue().AsSingle;
	}
	set
	{
		if(_Hi!=null) _Hi.SetValue(new AttributeValue(value));
	}
}
/// <summary>
/// Follows the same pattern for the string argument: with no binding, reads return a default and
/// writes are ignored.
/// </summary>
public string Param_UserName
{
	get
	{
		if(_Param_UserName==null) return new AttributeValue(StringTypeCode).AsString; else return _Param_UserName.GetValue().AsString;
	}
	set
	{
		if(_Param_UserName!=null) _Param_UserName.SetValue(new AttributeValue(value));
	}
}
public void _KrugScriptLoad(ScriptModule module)
{
	// Each cast goes through object, so Module.Client must be an RtfText and the argument engine
	// an ArgumentEngineWithBoundValues. Otherwise an InvalidCastException leaves this method,
	// because it has no try/catch. Each Guid selects one binding.
	Module=module; Client=(RtfText)(object)module.Client;_Hi=((ArgumentEngineWithBoundValues)(object)Module.ArgumentEngine).GetBoundValue(new Guid("6df3961b-b529-4933-8643-41bc0efa9e19"));_Param_UserName=((ArgumentEngineWithBoundValues)(object)Module.ArgumentEngine).GetBoundValue(new Guid("4fa85725-3126-4be5-8a0b-d17142f41159"));
_OnOnTransformationText_Proxy=new EventProxy(new EventHandler(OnOnTransformationText));
_OnReactiona14a85b171514523a0c4c496750cd933_Proxy=new EventProxy(new EventHandler(OnReactiona14a85b171514523a0c4c496750cd933));
// Handlers are attached through each proxy's OnEvent. _Stop can detach them only because a new
// delegate to the same proxy method compares equal to the one added here, so the proxy fields must
// not be replaced between load and stop.
_primitive=(RtfText)(object)Module.Client.GetEventSourceInstance("_primitive");Transformation_Text=(Krug.GraphicEngine.Transformation)(object)Module.Client.GetEventSourceInstance("Transformation_Text");Reactiona14a85b171514523a0c4c496750cd933=(Krug.GraphicEngine.Algorithms.Reactions.Reaction)(object)Module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");Transformation_Text.OnTransformation+=new EventHandler(_OnOnTransformationText_Proxy.OnEvent);Reactiona14a85b171514523a0c4c496750cd933.ReactionStart+=new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
_StartUserCode();
}
public void _Stop()
{
	// The user stop hook runs while the handlers are still subscribed. The sources are then
	// detached before the fields are nulled, because the -= needs both the sources and the
	// proxies.
	_StopUserCode();Transformation_Text.OnTransformation-=new EventHandler(_OnOnTransformationText_Proxy.OnEvent);Reactiona14a85b171514523a0c4c496750cd933.ReactionStart-=new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
	_OnOnTransformationText_Proxy=null;_OnReactiona14a85b171514523a0c4c496750cd933_Proxy=null;_primitive=null;Transformation_Text=null;Reactiona14a85b171514523a0c4c496750cd933=null;
}
/// <summary>
/// On each transformation, the current text, the _Hi binding, a new empty pair collection, the
/// client and a fixed Guid go to FunctionExpressionDiscret, and the result replaces Client.Text. If
/// that call throws, the text keeps its previous value.
/// </summary>
private void OnOnTransformationText(object sender,EventArgs e)
{
	try
	{
		InOutValuePairCollection pairs=new InOutValuePairCollection();
		string text=AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Hi,pairs,(IScriptModuleClient)Client,new Guid("a9a0f697-9ca5-4401-802e-ee28cd0ecf84"));
		Client.Text=text.ToString();
	}
	catch(Exception _e)
	{
		Log.System.TraceData(TraceEventType.Warning,0,_e);
	}
}
/// <summary>
/// Runs on each ReactionStart and passes only the client and a fixed Guid to the input-field
/// routine.
/// </summary>
private void OnReactiona14a85b171514523a0c4c496750cd933(object sender,EventArgs e)
{
	try
	{
		AlgorithmInputField.InputField.FunctionExpressionDiscret2((IScriptModuleClient)Client,new Guid("2e6e2255-7971-4213-a024-d40e90d19986"));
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
		// Creates the browser once per load. If creation fails, browser stays null and the failure
		// is only logged.
		browser=ObjectModelBrowser.CreateOnClient(Client);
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

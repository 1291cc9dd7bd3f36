/*
 * Drives a rich-text client from two bound arguments, HiHi and Param_UserName, and two event
 * sources named in its ScriptModule. OnTransformation rewrites the text through a string
 * transformation that uses HiHi, and ReactionStart runs an input-field routine on the client.
 * _KrugScriptLoad wires the bindings, proxies and subscriptions and then creates an
 * ObjectModelBrowser. _Stop must come after a load: it runs the stop hook, detaches both handlers
 * through the same proxies and clears the references. Exceptions in the handlers and hooks are
 * logged as warnings, not rethrown.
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

namespace Krugd8746090a0a644c2923014fb9a40e023
{
    public sealed class _KrugScriptLoader :  MarshalByRefObject, IStandartScript
    {
		/// <summary>
		/// These type codes supply default values for the properties when a binding is missing.
		/// </summary>
		private const AttributeValue.TypeCode SingleTypeCode=(AttributeValue.TypeCode)5;
		private const AttributeValue.TypeCode StringTypeCode=(AttributeValue.TypeCode)10;
		private RtfText Client;
		private ScriptModule Module;private EventProxy _OnOnTransformationText_Proxy;private EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;private RtfText _primitive;private Krug.GraphicEngine.Transformation Transformation_Text;private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction733956c041684465894f0fa9a6c54ca0;private BoundValue _HiHi;private BoundValue _Param_UserName;private ObjectModelBrowser browser;
/// <summary>
/// When _HiHi is null, reads return AsSingle of a default value built from SingleTypeCode and
/// writes are dropped; otherwise both go through the binding.
/// </summary>
public float HiHi
{
	get
	{
		if(_HiHi==null) return new AttributeValue(SingleTypeCode).AsSingle; else return _HiHi.GetValue().AsSingle;
	}
	set
	{
		if(_HiHi!=null) _HiHi.SetValue(new AttributeValue(value));
	}
}
/// <summary>
/// Follows the same null-binding rule as HiHi, but for a string.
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
	// Each binding is fetched by its own Guid. The casts via object throw InvalidCastException if
	// the client or argument engine has another type, and the load does not catch it.
	Module=module; Client=(RtfText)(object)module.Client;_HiHi=((ArgumentEngineWithBoundValues)(object)Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));_Param_UserName=((ArgumentEngineWithBoundValues)(object)Module.ArgumentEngine).GetBoundValue(new Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));
_OnOnTransformationText_Proxy=new EventProxy(new EventHandler(OnOnTransformationText));
_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy=new EventProxy(new EventHandler(OnReaction733956c041684465894f0fa9a6c54ca0));
// The three sources are resolved by name before subscribing, so a name that resolves to null fails
// at the += with NullReferenceException.
_primitive=(RtfText)(object)Module.Client.GetEventSourceInstance("_primitive");Transformation_Text=(Krug.GraphicEngine.Transformation)(object)Module.Client.GetEventSourceInstance("Transformation_Text");Reaction733956c041684465894f0fa9a6c54ca0=(Krug.GraphicEngine.Algorithms.Reactions.Reaction)(object)Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");Transformation_Text.OnTransformation+=new EventHandler(_OnOnTransformationText_Proxy.OnEvent);Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart+=new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
_StartUserCode();
}
public void _Stop()
{
	// Unsubscribing relies on delegate equality: a new EventHandler over the same proxy's OnEvent
	// removes the one added at load.
	_StopUserCode();Transformation_Text.OnTransformation-=new EventHandler(_OnOnTransformationText_Proxy.OnEvent);Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart-=new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
	_OnOnTransformationText_Proxy=null;_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy=null;_primitive=null;Transformation_Text=null;Reaction733956c041684465894f0fa9a6c54ca0=null;
}
/// <summary>
/// On each transformation, the current text, the _HiHi binding, an empty pair collection, the
/// client and a fixed Guid go to FunctionExpressionDiscret. The result is written back to
/// Client.Text, and on an exception the old text remains.
/// </summary>
private void OnOnTransformationText(object sender,EventArgs e)
{
	try
	{
		InOutValuePairCollection pairs=new InOutValuePairCollection();
		string text=AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_HiHi,pairs,(IScriptModuleClient)Client,new Guid("bd8f0ab0-70ac-4473-93c6-be1ce044e552"));
		Client.Text=text.ToString();
	}
	catch(Exception _e)
	{
		Log.System.TraceData(TraceEventType.Warning,0,_e);
	}
}
/// <summary>
/// Called once per ReactionStart, with the client and a fixed Guid as the only inputs.
/// </summary>
private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender,EventArgs e)
{
	try
	{
		AlgorithmInputField.InputField.FunctionExpressionDiscret2((IScriptModuleClient)Client,new Guid("a374d62a-d507-4dbc-88a5-2737707dc7cf"));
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
		// If this throws, browser stays null and the load still completes, because the exception
		// is logged here.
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

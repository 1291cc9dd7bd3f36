/*
 * Builds a name-keyed table of factory delegates; each factory creates a script loader for one
 * module. A loader gets its module through _KrugScriptLoad, keeps the module's client primitive,
 * and may fetch bound arguments by GUID and subscribe to a transformation event through an
 * EventProxy. In the loaders that subscribe, every transformation event multiplies three bound
 * float arguments, divides by 1000 and writes the result as text to the client. _KrugScriptLoad
 * must run before _Stop, because _Stop detaches from objects that only the load step fills in.
 */
namespace Enginef20611e4bb3945f09671d9c8874d0ab5
{
public static class ScriptAssembly 
{
	/// <summary>
	/// Maps a module name to a delegate that returns a new loader instance as object, so the caller
	/// decides when a loader is created and casts it.
	/// </summary>
	public static readonly System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories;

	/// <summary>
	/// A static constructor runs once, before the first use of ScriptAssembly, so the table is full
	/// before any lookup.
	/// </summary>
	static ScriptAssembly()
	{
        ModuleFactories = new System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>();
		// Assignment through the indexer replaces the value under a repeated key instead of
		// throwing, so a later line with the same name would win.
		ModuleFactories["Krug932c610d293144619d572ea4feed7d3b"] = delegate() { return new Krug932c610d293144619d572ea4feed7d3b._KrugScriptLoader(); };
		ModuleFactories["Krug9a616b8e6ba1407caf85d3ca0e2a10ba"] = delegate() { return new Krug9a616b8e6ba1407caf85d3ca0e2a10ba._KrugScriptLoader(); };
		ModuleFactories["Krugecf442c13102475f96887eb3db56b5c6"] = delegate() { return new Krugecf442c13102475f96887eb3db56b5c6._KrugScriptLoader(); };
		ModuleFactories["Krug9a5de5f69fe34b81a81bf0f14d69d7e7"] = delegate() { return new Krug9a5de5f69fe34b81a81bf0f14d69d7e7._KrugScriptLoader(); };
		ModuleFactories["Bradara"] = delegate() { return new Bradara._KrugScriptLoader(); };
		ModuleFactories["Garbetra"] = delegate() { return new Garbetra._KrugScriptLoader(); };
		ModuleFactories["Calvitor"] = delegate() { return new Calvitor._KrugScriptLoader(); };
		ModuleFactories["Mivovik"] = delegate() { return new Mivovik._KrugScriptLoader(); };
		ModuleFactories["Jalviria"] = delegate() { return new Jalviria._KrugScriptLoader(); };
		ModuleFactories["Obdebex"] = delegate() { return new Obdebex._KrugScriptLoader(); };
		ModuleFactories["Mellenix"] = delegate() { return new Mellenix._KrugScriptLoader(); };
		ModuleFactories["Cydalix"] = delegate() { return new Cydalix._KrugScriptLoader(); };
		ModuleFactories["Krugaded65f2e74e4b94b87ad5788569fa73"] = delegate() { return new Krugaded65f2e74e4b94b87ad5788569fa73._KrugScriptLoader(); };
		ModuleFactories["Krug8d982438f7cb4b0aa2a2f745884e995d"] = delegate() { return new Krug8d982438f7cb4b0aa2a2f745884e995d._KrugScriptLoader(); };
		ModuleFactories["Krug6337ac139fbf4cb4afab6bf1b068993a"] = delegate() { return new Krug6337ac139fbf4cb4afab6bf1b068993a._KrugScriptLoader(); };
		ModuleFactories["Krugfe1fd67e7d0545bd8a79b2da783b5957"] = delegate() { return new Krugfe1fd67e7d0545bd8a79b2da783b5957._KrugScriptLoader(); };
		ModuleFactories["Krugee93a68e073a4eb083e031b179f51830"] = delegate() { return new Krugee93a68e073a4eb083e031b179f51830._KrugScriptLoader(); };
		ModuleFactories["Krug7fdf392effc84c489185d233f2249ba5"] = delegate() { return new Krug7fdf392effc84c489185d233f2249ba5._KrugScriptLoader(); };
		ModuleFactories["Krug1e513f8ff581407aada05c09e591368c"] = delegate() { return new Krug1e513f8ff581407aada05c09e591368c._KrugScriptLoader(); };
		ModuleFactories["Krug10e8e90fdc6243fe86709f303d6bc6d6"] = delegate() { return new Krug10e8e90fdc6243fe86709f303d6bc6d6._KrugScriptLoader(); };
		ModuleFactories["Krugc744c30160a54dc68bff45f89aa612e4"] = delegate() { return new Krugc744c30160a54dc68bff45f89aa612e4._KrugScriptLoader(); };
		ModuleFactories["Krug615c7a608aae442d93f534b30acc6760"] = delegate() { return new Krug615c7a608aae442d93f534b30acc6760._KrugScriptLoader(); };
		ModuleFactories["Krug85a34f12750b4c59b9d8a5d93221f10e"] = delegate() { return new Krug85a34f12750b4c59b9d8a5d93221f10e._KrugScriptLoader(); };
		ModuleFactories["Krugd52af867f2984da6a8abdc63e4502430"] = delegate() { return new Krugd52af867f2984da6a8abdc63e4502430._KrugScriptLoader(); };
		ModuleFactories["Krug53a9096f501e4766a69b6b273beb8153"] = delegate() { return new Krug53a9096f501e4766a69b6b273beb8153._KrugScriptLoader(); };
		ModuleFactories["Krug6b488be5edd14f238ac97c12e798d096"] = delegate() { return new Krug6b488be5edd14f238ac97c12e798d096._KrugScriptLoader(); };
	}
} }
namespace Krug932c610d293144619d572ea4feed7d3b
{
/// <summary>
/// This loader subscribes to nothing. Loading stores the module and client, looks up the
/// "_primitive" event source and runs the user-code hook.
/// </summary>
public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
{

	private Krug.GraphicEngine.Primitives.PrimitiveTable.Table Client;
	private Krug.Tools.Scripting.ScriptModule Module;

	private Krug.GraphicEngine.Primitives.PrimitiveTable.Table _primitive;

	/// <summary>
	/// The cast throws InvalidCastException if the module's client is not a PrimitiveTable.Table,
	/// and then _StartUserCode is never reached.
	/// </summary>
	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		Client = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)module.Client;
		_primitive = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table) Module.Client.GetEventSourceInstance("_primitive"); 
		_StartUserCode();
	}

	/// <summary>
	/// User stop code runs first, while _primitive is still set, and only then is the reference
	/// cleared.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();
		_primitive = null;
	}


	private  void _StartUserCode()
	{
		// The try body is empty. Any exception that user code placed here would be logged as a
		// warning and not passed on to the caller.
		try{
		
		}
		catch(System.Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		}
	}
	private  void _StopUserCode()
	{
		try{
	
		}
		catch(System.Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		}
	}
}
}
namespace Krug9a616b8e6ba1407caf85d3ca0e2a10ba
{
/// <summary>
/// Shows a calculated value on an RtfText client and refreshes it each time Transformation_Text
/// raises OnTransformation.
/// </summary>
public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
{
	/// <summary>
	/// When the argument is unbound, the getter returns the AsSingle of a fresh Single-typed
	/// AttributeValue, so reading never throws for a missing binding.
	/// </summary>
	public float Value{
		get {if(_Value == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _Value.GetValue().AsSingle;}
		// Setting an unbound argument does nothing and raises no error, so the value is silently
		// dropped.
		set { if(_Value != null) _Value.SetValue(new Krug.Tools.AttributeValue(value));}
	}
	public float ku{
		get {if(_ku == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ku.GetValue().AsSingle;}
		set { if(_ku != null) _ku.SetValue(new Krug.Tools.AttributeValue(value));}
	}
	public float ki{
		get {if(_ki == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ki.GetValue().AsSingle;}
		set { if(_ki != null) _ki.SetValue(new Krug.Tools.AttributeValue(value));}
	}

	private Krug.GraphicEngine.Primitives.RtfText Client;
	private Krug.Tools.Scripting.ScriptModule Module;
	/// <summary>
	/// The handler is wrapped in this proxy, and the proxy's OnEvent is what gets subscribed, so
	/// _Stop needs this same instance to unsubscribe.
	/// </summary>
	private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;

	private Krug.GraphicEngine.Primitives.RtfText _primitive;
	private Krug.GraphicEngine.Transformation Transformation_Text;
	private Krug.Tools.Binding.BoundValue _Value;
	private Krug.Tools.Binding.BoundValue _ku;
	private Krug.Tools.Binding.BoundValue _ki;

	/// <summary>
	/// Bound values and the proxy are set before the event is subscribed, so a transformation event
	/// raised right after subscription finds its arguments in place.
	/// </summary>
	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
		// If the module's ArgumentEngine is not an ArgumentEngineWithBoundValues, this cast throws
		// and loading stops before any subscription.
		_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e7f0c13f-aa4d-4a35-9914-0108d2bddee5"));
		_ku = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("05d6ad94-f15c-4bef-934d-213bf3ecb6ac"));
		_ki = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("f140d645-8e8c-4cbd-9a61-0a8103844beb"));
		_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationText));
		_primitive = (Krug.GraphicEngine.Primitives.RtfText) Module.Client.GetEventSourceInstance("_primitive"); 
		Transformation_Text = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_Text"); 
		// The event source is cast without a null check. If "Transformation_Text" does not
		// resolve, this line throws NullReferenceException.
		Transformation_Text.OnTransformation += new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		_StartUserCode();
	}

	/// <summary>
	/// Calling _Stop before _KrugScriptLoad, or twice, hits a null Transformation_Text on the
	/// unsubscribe line and throws.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();
		// A new delegate can remove the earlier one because delegates compare equal when both
		// target and method match. That only works while _OnOnTransformationText_Proxy still holds
		// the subscribed instance, which is why it is cleared afterwards.
		Transformation_Text.OnTransformation -= new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		_OnOnTransformationText_Proxy = null;
		_primitive = null;
		Transformation_Text = null;
	}

	/// <summary>
	/// Runs on every transformation event and rewrites the client text from the current bound
	/// values, so it shows the values as they are when the event fires.
	/// </summary>
	private void OnOnTransformationText(object sender, System.EventArgs e)
{
try{
// Example: ki 2, ku 3 and Value 500 give 2*3*500 = 3000, divided by 1000 is 3, shown as "3.000".
// The format rounds to three decimals, and the separator follows the current culture.
Client.Text = ((float)(ki * ku *Value / 1000f)).ToString("0.000");
 }
 catch (System.Exception ex )
 {
 // If an argument read or the text update throws, the error is logged as a warning and the client
 // keeps its previous text.
 Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex );
 }
}

	private  void _StartUserCode()
	{
		try{
		
		}
		catch(System.Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		}
	}
	private  void _StopUserCode()
	{
		try{
	
		}
		catch(System.Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		}
	}
}
}
namespace Krugecf442c13102475f96887eb3db56b5c6
{
/// <summary>
/// Same pattern as the loader above: the _Value GUID is the same, but ki and ku are read through
/// different GUIDs.
/// </summary>
public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
{
	public float Value{
		get {if(_Value == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _Value.GetValue().AsSingle;}
		set { if(_Value != null) _Value.SetValue(new Krug.Tools.AttributeValue(value));}
	}
	public float ki{
		get {if(_ki == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ki.GetValue().AsSingle;}
		set { if(_ki != null) _ki.SetValue(new Krug.Tools.AttributeValue(value));}
	}
	public float ku{
		get {if(_ku == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ku.GetValue().AsSingle;}
		set { if(_ku != null) _ku.SetValue(new Krug.Tools.AttributeValue(value));}
	}

	private Krug.GraphicEngine.Primitives.RtfText Client;
	private Krug.Tools.Scripting.ScriptModule Module;
	private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;

	private Krug.GraphicEngine.Primitives.RtfText _primitive;
	private Krug.GraphicEngine.Transformation Transformation_Text;
	private Krug.Tools.Binding.BoundValue _Value;
	private Krug.Tools.Binding.BoundValue _ki;
	private Krug.Tools.Binding.BoundValue _ku;

	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
		_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e7f0c13f-aa4d-4a35-9914-0108d2bddee5"));
		// Each GUID names one argument in the module's argument engine. An unknown GUID leaves the
		// field null, and the property then uses its fallback.
		_ki = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("3d64fd18-40d6-4e39-a875-4fedf5f0b629"));
		_ku = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("4d28c8f9-681a-475a-a648-6f3fd24ab498"));
		_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationText));
		_primitive = (Krug.GraphicEngine.Primitives.RtfText) Module.Client.GetEventSourceInstance("_primitive"); 
		Transformation_Text = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_Text"); 
		// Subscribing the proxy's OnEvent instead of the handler itself means the event source
		// keeps a reference to the proxy only.
		Transformation_Text.OnTransformation += new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		_StartUserCode();
	}

	public void _Stop()
	{
		_StopUserCode();
		// Unsubscribing comes after _StopUserCode, so stop code still runs while events can
		// arrive.
		Transformation_Text.OnTransformation -= new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		_OnOnTransformationText_Proxy = null;
		_primitive = null;
		Transformation_Text = null;
	}

	private void OnOnTransformationText(object sender, System.EventArgs e)
{
try{
// ki*ku*Value is computed in float before the division, so very large inputs can overflow to
// infinity, and then the infinity symbol is shown instead of digits.
Client.Text = ((float)(ki * ku *Value / 1000f)).ToString("0.000");
 }
 catch (System.Exception ex )
 {
 Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex );
 }
}

	private  void _StartUserCode()
	{
		try{
		
		}
		catch(System.Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		}
	}
	private  void _StopUserCode()
	{
		try{
	
		}
		catch(System.Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		}
	}
}
}
namespace Krug9a5de5f69fe34b81a81bf0f14d69d7e7
{
/// <summary>
/// A third loader with the same flow, reading ki and ku from yet another pair of argument GUIDs
/// while sharing the Value GUID.
/// </summary>
public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
{
	public float Value{
		get {if(_Value == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _Value.GetValue().AsSingle;}
		set { if(_Value != null) _Value.SetValue(new Krug.Tools.AttributeValue(value));}
	}
	public float ki{
		get {if(_ki == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ki.GetValue().AsSingle;}
		set { if(_ki != null) _ki.SetValue(new Krug.Tools.AttributeValue(value));}
	}
	public float ku{
		get {if(_ku == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _ku.GetValue().AsSingle;}
		set { if(_ku != null) _ku.SetValue(new Krug.Tools.AttributeValue(value));}
	}

	private Krug.GraphicEngine.Primitives.RtfText Client;
	private Krug.Tools.Scripting.ScriptModule Module;
	private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;

	private Krug.GraphicEngine.Primitives.RtfText _primitive;
	private Krug.GraphicEngine.Transformation Transformation_Text;
	private Krug.Tools.Binding.BoundValue _Value;
	private Krug.Tools.Binding.BoundValue _ki;
	private Krug.Tools.Binding.BoundValue _ku;

	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
		_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e7f0c13f-aa4d-4a35-9914-0108d2bddee5"));
		// The order of these lookups does not matter, because each binding is fetched on its own
		// by its GUID.
		_ki = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("8eccf2fd-b146-430f-b465-f69aad83ba1e"));
		_ku = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("834249d2-83ac-4377-b2ef-4a0ee559fe5b"));
		_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(OnOnTransformationText));
		_primitive = (Krug.GraphicEngine.Primitives.RtfText) Module.Client.GetEventSourceInstance("_primitive"); 
		Transformation_Text = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_Text"); 
		Transformation_Text.OnTransformation += new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		_StartUserCode();
	}

	public void _Stop()
	{
		_StopUserCode();
		// After this line the proxy no longer receives OnTransformation events, so the handler
		// stops running.
		Transformation_Text.OnTransformation -= new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		_OnOnTransformationText_Proxy = null;
		_primitive = null;
		Transformation_Text = null;
	}

	private void OnOnTransformationText(object sender, System.EventArgs e)
{
try{
// The properties are read fresh on each call, so changes to the bound values show up at the next
// transformation event.
Client.Text = ((float)(ki * ku *Value / 1000f)).ToString("0.000");
 }
 catch (System.Exception ex )
 {
 Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex );
 }
}

	private  void _StartUserCode()
	{
		try{
		
		}
		catch(System.Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		}
	}
	/// <summary>
	/// Runs first inside _Stop, before the event subscription is removed.
	/// </summary>
	private  void _StopUserCode()
	{
		try{
	
		}
		catch(System.Exception e)
		{
			Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		}
	}
}
}

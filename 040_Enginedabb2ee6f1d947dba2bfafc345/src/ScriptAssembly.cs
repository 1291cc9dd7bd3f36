/*
 * Registers factory delegates that build per-module script loaders in a shared dictionary, and
 * defines the loaders that attach behaviour to a rich-text graphic primitive. A host picks a
 * factory by module key, creates a loader and calls _KrugScriptLoad with a ScriptModule. The
 * loader then binds argument values by GUID, resolves named event sources on the module's client,
 * subscribes handlers through EventProxy instances and finally runs its start code. On each
 * transformation event, a loader rewrites the client's text through FunctionExpressionDiscret
 * using one bound value. Loaders with a reaction also run the input-field routine and send an
 * alarm-service event naming the object and the user. _Stop runs the stop code, then detaches the
 * same handlers and clears the references set during load.
 */
#define TRACE

namespace Enginedabb2ee6f1d947dba2bfafc345ba0c82
{
  public static class ScriptAssembly
  {
    /// <summary>
    /// Maps a module key to a delegate that returns a new loader typed as object. The field is
    /// readonly but the dictionary is not, so entries can still be added or replaced after the
    /// static constructor has run. Reading a key that is absent through the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public static readonly System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>> ModuleFactories = new System.Collections.Generic.Dictionary<string, Krug.Tools.CreateAction<object>>();
    /// <summary>
    /// All static field initializers run before this body, including the _loaderFactory fields
    /// declared further down. Every stored value is therefore a non-null delegate, even though
    /// those fields appear later in the class. Indexer assignment overwrites an existing key
    /// instead of throwing as Add would, so a repeated key would keep only the last factory.
    /// </summary>
    static ScriptAssembly()
    {
      ModuleFactories["Krugd857f47f691845dcbeacb50b0d43e240"] = _loaderFactory1;
      ModuleFactories["Krug82dc35b39e484a7d9fd2642b68144a80"] = _loaderFactory2;
      ModuleFactories["Krug867409068b604807a553c4152505f480"] = _loaderFactory3;
      ModuleFactories["Krug432c30c02138437487c3ee566f4ed12e"] = _loaderFactory4;
      ModuleFactories["Krug1fce7e7f4c3e4ca3a904545b08913066"] = _loaderFactory5;
      ModuleFactories["Krug662cf48b68c44791a598f7b2c90601a1"] = _loaderFactory6;
      ModuleFactories["Kruga6efa599570e4a479038f3f89311191a"] = _loaderFactory7;
      ModuleFactories["Krug3448884b637b4c129272452901730224"] = _loaderFactory8;
    }
    /// <summary>
    /// Each CreateLoaderN builds a fresh instance on every call, so two lookups of the same key
    /// yield two independent loaders, each with its own bindings and subscriptions.
    /// </summary>
    private static object CreateLoader1()
    {
      return new Krugd857f47f691845dcbeacb50b0d43e240._KrugScriptLoader();
    }
    private static object CreateLoader2()
    {
      return new Krug82dc35b39e484a7d9fd2642b68144a80._KrugScriptLoader();
    }
    private static object CreateLoader3()
    {
      return new Krug867409068b604807a553c4152505f480._KrugScriptLoader();
    }
    private static object CreateLoader4()
    {
      return new Krug432c30c02138437487c3ee566f4ed12e._KrugScriptLoader();
    }
    private static object CreateLoader5()
    {
      return new Krug1fce7e7f4c3e4ca3a904545b08913066._KrugScriptLoader();
    }
    private static object CreateLoader6()
    {
      return new Krug662cf48b68c44791a598f7b2c90601a1._KrugScriptLoader();
    }
    private static object CreateLoader7()
    {
      return new Kruga6efa599570e4a479038f3f89311191a._KrugScriptLoader();
    }
    private static object CreateLoader8()
    {
      return new Krug3448884b637b4c129272452901730224._KrugScriptLoader();
    }
    /// <summary>
    /// Each delegate is created once by these initializers, in textual order, ahead of the static
    /// constructor body, so the dictionary holds the same delegate instance for the life of the
    /// type.
    /// </summary>
    private static Krug.Tools.CreateAction<object> _loaderFactory1 = new Krug.Tools.CreateAction<object>(CreateLoader1);
    private static Krug.Tools.CreateAction<object> _loaderFactory2 = new Krug.Tools.CreateAction<object>(CreateLoader2);
    private static Krug.Tools.CreateAction<object> _loaderFactory3 = new Krug.Tools.CreateAction<object>(CreateLoader3);
    private static Krug.Tools.CreateAction<object> _loaderFactory4 = new Krug.Tools.CreateAction<object>(CreateLoader4);
    private static Krug.Tools.CreateAction<object> _loaderFactory5 = new Krug.Tools.CreateAction<object>(CreateLoader5);
    private static Krug.Tools.CreateAction<object> _loaderFactory6 = new Krug.Tools.CreateAction<object>(CreateLoader6);
    private static Krug.Tools.CreateAction<object> _loaderFactory7 = new Krug.Tools.CreateAction<object>(CreateLoader7);
    private static Krug.Tools.CreateAction<object> _loaderFactory8 = new Krug.Tools.CreateAction<object>(CreateLoader8);
  }
}

namespace Krugd857f47f691845dcbeacb50b0d43e240
{
  /// <summary>
  /// Loader that reads one string argument through a binding and reformats the primitive's text
  /// whenever its transformation fires. Deriving from MarshalByRefObject means a caller in another
  /// application domain reaches an instance through a proxy rather than a copy.
  /// </summary>
  public sealed class _KrugScriptLoader:System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
  {
    /// <summary>
    /// Set from module.Client during load; the text this loader reads and the text it writes both
    /// belong to this primitive.
    /// </summary>
    private Krug.GraphicEngine.Primitives.RtfText Client;
    public string MeasureUnit {
      // With no binding, the getter returns the AsString of a fresh AttributeValue built from type
      // code 10, so it never dereferences the null field.
      get { if(_MeasureUnit == null) return (new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10)).AsString; else return _MeasureUnit.GetValue().AsString ;
      }
      // An unbound setter does nothing, so writes are dropped until a binding exists.
      set { if(_MeasureUnit != null) _MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value)); }
    }
    private Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Order matters here. Arguments are bound and the proxy is built before the subscription, and
    /// the subscription is made before _StartUserCode, so the handler can run as soon as the event
    /// fires afterwards. The cast of ArgumentEngine throws InvalidCastException for any other
    /// engine type, which leaves the loader partly set up.
    /// </summary>
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      Module = module;
      Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
      // The MeasureUnit property checks this field for null before use; the transformation handler
      // passes it on without that check.
      _MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x4a202737, 0x4c6c, 0x4c16, 0xbc, 0x35, 0xab, 0xfe, 0x65, 0x6e, 0x24, 0x8d));
      _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
      _primitive = (Krug.GraphicEngine.Primitives.RtfText)module.Client.GetEventSourceInstance("_primitive");
      Transformation_Text = (Krug.GraphicEngine.Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
      // The handler is attached via the proxy's OnEvent rather than directly. Detaching later
      // needs the same proxy instance, which is why the proxy is kept in a field.
      Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
      _StartUserCode();
    }
    /// <summary>
    /// Requires a completed _KrugScriptLoad, because it dereferences Transformation_Text and the
    /// proxy that load sets and this method clears. The user stop code runs first, while the
    /// subscription is still active.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();
      Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
      // The null assignment must come after the -=: removing a handler compares target and method,
      // so the proxy has to exist to build a matching delegate.
      _OnOnTransformationText_Proxy = null;
      _primitive = null;
      Transformation_Text = null;
    }
    private Krug.Tools.Binding.BoundValue _MeasureUnit;
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
    private Krug.GraphicEngine.Primitives.RtfText _primitive;
    private Krug.GraphicEngine.Transformation Transformation_Text;
    /// <summary>
    /// Each transformation builds an empty InOutValuePairCollection. It passes that collection, the
    /// current text, the MeasureUnit binding, the client and a constant GUID to
    /// FunctionExpressionDiscret, then writes the returned string back to Client.Text.
    /// </summary>
    private void OnOnTransformationText(System.Object sender, System.EventArgs e)
    {
      try
      {
        //---------- On Node_ID - "OnTransformationText"----------^^
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection I_o_pair = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        // The binding object is passed, not the MeasureUnit property, so the property's fallback
        // for an unbound value does not apply here; each loader passes its own constant GUID.
        string output = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_MeasureUnit,I_o_pair,Client,new System.Guid(0xabe0cb6c, 0x0ddf, 0x4f47, 0xb9, 0x41, 0xcf, 0x5a, 0xd4, 0x70, 0x7f, 0x82));
        // If FunctionExpressionDiscret returned null, ToString throws; the catch logs the
        // exception and the text stays as it was.
        Client.Text = output.ToString();
      }
      catch(System.Exception exc)
      {
        // Failures are logged at Warning level with event id 0 and not rethrown, so the source
        // that raised the transformation never sees the exception.
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    private void _StartUserCode()
    {
      try
      {
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    private void _StopUserCode()
    {
      try
      {
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
  }
}

namespace Krug82dc35b39e484a7d9fd2642b68144a80
{
  /// <summary>
  /// Loader for a primitive edited through an input field. Besides reformatting text with the HiHi
  /// binding, it answers each reaction start by running the input-field routine and reporting the
  /// change to the alarm service, with the user name argument in the message.
  /// </summary>
  public sealed class _KrugScriptLoader:System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
  {
    private Krug.GraphicEngine.Primitives.RtfText Client;
    /// <summary>
    /// Float argument; when unbound it falls back to the AsSingle of a new AttributeValue of type
    /// code 5, and the setter drops writes.
    /// </summary>
    public float HiHi {
      get { if(_HiHi == null) return (new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5)).AsSingle; else return _HiHi.GetValue().AsSingle ;
      }
      set { if(_HiHi != null) _HiHi.SetValue(new Krug.Tools.AttributeValue(value)); }
    }
    public string Param_UserName {
      get { if(_Param_UserName == null) return (new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10)).AsString; else return _Param_UserName.GetValue().AsString ;
      }
      set { if(_Param_UserName != null) _Param_UserName.SetValue(new Krug.Tools.AttributeValue(value)); }
    }
    private Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Reports a boundary change for the node the browser points at. The event is sent only when
    /// that node's parent is not a folder; otherwise nothing happens. The text is Param_UserName
    /// followed by a fixed Russian sentence saying the upper pre-alarm boundary was changed, so a
    /// user name "operator" gives "operator. Изменена верхняя предаварийная граница."
    /// </summary>
    private void MySendEvent()
    {
      try
      {
        // browser is assigned in _StartUserCode. If that call failed, this line throws and the
        // catch below reports the error.
        Krug.ObjectModel.Trees.ObjectTreeNode currentnode = browser.Node;
        if(!currentnode.Parent.IsFolder)
        {
          // The node's FullName becomes the object name passed to SendSimpleEvent, together with
          // the client, the two constant numbers and the message.
          string objnamef = currentnode.FullName;
          Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,objnamef,3,500,string.Format("{0}. Изменена верхняя предаварийная граница.",Param_UserName));
        }
      }
      catch(System.Exception er)
      {
        // Errors here go to System.Diagnostics.Trace with a local timestamp and the client's full
        // name, not to the Log used by the handlers. Trace.WriteLine is conditional on the TRACE
        // symbol, which the #define at the top of the file keeps compiled in.
        System.Diagnostics.Trace.WriteLine(System.DateTime.Now + " - " + Client.FullName + "::" + er.Message);
      }
    }
    /// <summary>
    /// Follows the same load sequence as the single-binding loader, but with a second binding and a
    /// second event source. Both proxies are built before either subscription, and _StartUserCode
    /// runs last, so browser stays unset until the very end of load.
    /// </summary>
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      Module = module;
      Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
      _HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x9a01eb4c, 0x4a16, 0x4dd5, 0xab, 0x48, 0x05, 0x38, 0xa0, 0x2e, 0xf8, 0x4e));
      _Param_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0xabfa0cca, 0x28cf, 0x4527, 0x9e, 0x9f, 0x98, 0xb1, 0x3b, 0x02, 0x1c, 0x6f));
      _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
      _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction733956c041684465894f0fa9a6c54ca0);
      _primitive = (Krug.GraphicEngine.Primitives.RtfText)module.Client.GetEventSourceInstance("_primitive");
      Transformation_Text = (Krug.GraphicEngine.Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
      // The hard cast throws InvalidCastException if the source returned under this name is not a
      // Reaction.
      Reaction733956c041684465894f0fa9a6c54ca0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
      Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
      Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
      _StartUserCode();
    }
    /// <summary>
    /// Both handlers are removed through their stored proxies. Each removal must come before the
    /// matching null assignment below.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();
      Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
      Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent;
      _OnOnTransformationText_Proxy = null;
      _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
      _primitive = null;
      Transformation_Text = null;
      Reaction733956c041684465894f0fa9a6c54ca0 = null;
    }
    private Krug.Tools.Binding.BoundValue _HiHi;
    private Krug.Tools.Binding.BoundValue _Param_UserName;
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
    private Krug.GraphicEngine.Primitives.RtfText _primitive;
    private Krug.GraphicEngine.Transformation Transformation_Text;
    private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction733956c041684465894f0fa9a6c54ca0;
    private void OnOnTransformationText(System.Object sender, System.EventArgs e)
    {
      try
      {
        //---------- On Node_ID - "OnTransformationText"----------^^
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection I_o_pair = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        string output = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_HiHi,I_o_pair,Client,new System.Guid(0xbd8f0ab0, 0x70ac, 0x4473, 0x93, 0xc6, 0xbe, 0x1c, 0xe0, 0x44, 0xe5, 0x52));
        Client.Text = output.ToString();
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    /// <summary>
    /// Written by _StartUserCode and read by MySendEvent; _Stop leaves it in place.
    /// </summary>
    private Krug.ObjectModel.ObjectModelBrowser browser;
    /// <summary>
    /// On each reaction start, runs FunctionExpressionDiscret2 with the client and a constant GUID,
    /// then sends the alarm event.
    /// </summary>
    private void OnReaction733956c041684465894f0fa9a6c54ca0(System.Object sender, System.EventArgs e)
    {
      try
      {
        //---------- On Node_ID - "Reaction733956c041684465894f0fa9a6c54ca0"----------^^
        Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client,new System.Guid(0xa374d62a, 0xd507, 0x4dbc, 0x88, 0xa5, 0x27, 0x37, 0x70, 0x7d, 0xc7, 0xcf));
        // Reached only when the input-field call returns normally; if that call throws, the catch
        // logs the exception and no alarm event is sent.
        MySendEvent();
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    /// <summary>
    /// Creates the object-model browser for this client. A failure is logged and leaves browser
    /// null, after which every MySendEvent fails inside its own try and writes a trace line.
    /// </summary>
    private void _StartUserCode()
    {
      try
      {
        browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    private void _StopUserCode()
    {
      try
      {
        //Окончание сценария - срабатывание по остановке модуля
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
  }
}

namespace Krug867409068b604807a553c4152505f480
{
  /// <summary>
  /// Same structure as the HiHi loader but bound to Hi; its alarm text names the upper warning
  /// boundary instead.
  /// </summary>
  public sealed class _KrugScriptLoader:System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
  {
    private Krug.GraphicEngine.Primitives.RtfText Client;
    public float Hi {
      get { if(_Hi == null) return (new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5)).AsSingle; else return _Hi.GetValue().AsSingle ;
      }
      set { if(_Hi != null) _Hi.SetValue(new Krug.Tools.AttributeValue(value)); }
    }
    public string Param_UserName {
      get { if(_Param_UserName == null) return (new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10)).AsString; else return _Param_UserName.GetValue().AsString ;
      }
      set { if(_Param_UserName != null) _Param_UserName.SetValue(new Krug.Tools.AttributeValue(value)); }
    }
    private Krug.Tools.Scripting.ScriptModule Module;
    private void MySendEvent()
    {
      try
      {
        Krug.ObjectModel.Trees.ObjectTreeNode currentnode = browser.Node;
        // A node with no parent raises NullReferenceException here, which the catch turns into a
        // trace line instead of an alarm.
        if(!currentnode.Parent.IsFolder)
        {
          string objnamef = currentnode.FullName;
          // With Param_UserName unbound, the prefix is the AsString of the type-code-10 default,
          // and the sentence after it is unchanged.
          Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,objnamef,3,500,string.Format("{0}. Изменена верхняя предупредительная граница.",Param_UserName));
        }
      }
      catch(System.Exception er)
      {
        System.Diagnostics.Trace.WriteLine(System.DateTime.Now + " - " + Client.FullName + "::" + er.Message);
      }
    }
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      Module = module;
      Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
      // Two independent GUID lookups; only the properties check the results for null.
      _Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x6df3961b, 0xb529, 0x4933, 0x86, 0x43, 0x41, 0xbc, 0x0e, 0xfa, 0x9e, 0x19));
      _Param_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x4fa85725, 0x3126, 0x4be5, 0x8a, 0x0b, 0xd1, 0x71, 0x42, 0xf4, 0x11, 0x59));
      _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
      _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactiona14a85b171514523a0c4c496750cd933);
      _primitive = (Krug.GraphicEngine.Primitives.RtfText)module.Client.GetEventSourceInstance("_primitive");
      Transformation_Text = (Krug.GraphicEngine.Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
      Reactiona14a85b171514523a0c4c496750cd933 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");
      Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
      Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
      _StartUserCode();
    }
    public void _Stop()
    {
      _StopUserCode();
      // Unsubscribing uses the same proxy instances created in load, so it matches the earlier +=.
      Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
      Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= _OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent;
      _OnOnTransformationText_Proxy = null;
      _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
      _primitive = null;
      Transformation_Text = null;
      Reactiona14a85b171514523a0c4c496750cd933 = null;
    }
    private Krug.Tools.Binding.BoundValue _Hi;
    private Krug.Tools.Binding.BoundValue _Param_UserName;
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
    private Krug.GraphicEngine.Primitives.RtfText _primitive;
    private Krug.GraphicEngine.Transformation Transformation_Text;
    private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933;
    private void OnOnTransformationText(System.Object sender, System.EventArgs e)
    {
      try
      {
        //---------- On Node_ID - "OnTransformationText"----------^^
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection I_o_pair = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        // _Hi is the value source for the rewrite, so the displayed text follows this binding.
        string output = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Hi,I_o_pair,Client,new System.Guid(0xa9a0f697, 0x9ca5, 0x4401, 0x80, 0x2e, 0xee, 0x28, 0xcd, 0x0e, 0xcf, 0x84));
        Client.Text = output.ToString();
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    private Krug.ObjectModel.ObjectModelBrowser browser;
    /// <summary>
    /// Runs the input-field routine first and then MySendEvent; an exception in either is logged
    /// here at Warning level.
    /// </summary>
    private void OnReactiona14a85b171514523a0c4c496750cd933(System.Object sender, System.EventArgs e)
    {
      try
      {
        //---------- On Node_ID - "Reactiona14a85b171514523a0c4c496750cd933"----------^^
        Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client,new System.Guid(0x2e6e2255, 0x7971, 0x4213, 0xa0, 0x24, 0xd4, 0x0e, 0x90, 0xd1, 0x99, 0x86));
        MySendEvent();
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    private void _StartUserCode()
    {
      try
      {
        // Runs after both subscriptions, so a reaction that fires during load would find browser
        // still unset.
        browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    private void _StopUserCode()
    {
      try
      {
        //Окончание сценария - срабатывание по остановке модуля
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
  }
}

namespace Krug432c30c02138437487c3ee566f4ed12e
{
  /// <summary>
  /// Loader bound to Low that reports a change of the lower warning boundary. Apart from GUIDs,
  /// member names and the message, it repeats the Hi loader.
  /// </summary>
  public sealed class _KrugScriptLoader:System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
  {
    private Krug.GraphicEngine.Primitives.RtfText Client;
    public float Low {
      get { if(_Low == null) return (new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)5)).AsSingle; else return _Low.GetValue().AsSingle ;
      }
      set { if(_Low != null) _Low.SetValue(new Krug.Tools.AttributeValue(value)); }
    }
    public string Param_UserName {
      get { if(_Param_UserName == null) return (new Krug.Tools.AttributeValue((Krug.Tools.AttributeValue.TypeCode)10)).AsString; else return _Param_UserName.GetValue().AsString ;
      }
      set { if(_Param_UserName != null) _Param_UserName.SetValue(new Krug.Tools.AttributeValue(value)); }
    }
    private Krug.Tools.Scripting.ScriptModule Module;
    private void MySendEvent()
    {
      try
      {
        Krug.ObjectModel.Trees.ObjectTreeNode currentnode = browser.Node;
        // The folder test gates the send: for a node whose parent is a folder, MySendEvent returns
        // without any event or trace.
        if(!currentnode.Parent.IsFolder)
        {
          string objnamef = currentnode.FullName;
          // The message names the lower warning boundary, prefixed by the user name and a period.
          Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,objnamef,3,500,string.Format("{0}. Изменена нижняя предупредительная граница.",Param_UserName));
        }
      }
      catch(System.Exception er)
      {
        System.Diagnostics.Trace.WriteLine(System.DateTime.Now + " - " + Client.FullName + "::" + er.Message);
      }
    }
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      Module = module;
      Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
      // The Low and Param_UserName bindings come from separate GUIDs on the same engine, each cast
      // to ArgumentEngineWithBoundValues.
      _Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x328ee32e, 0x4b3c, 0x4339, 0xbd, 0xbc, 0xaa, 0x01, 0x2b, 0xe4, 0xc4, 0x6d));
      _Param_UserName = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid(0x6ec84b5c, 0x331a, 0x49a8, 0x8f, 0xfb, 0x36, 0x36, 0x2b, 0xdc, 0xe6, 0x59));
      _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
      _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReaction188817be4bb04962a6f2b1fa86a2c76d);
      _primitive = (Krug.GraphicEngine.Primitives.RtfText)module.Client.GetEventSourceInstance("_primitive");
      Transformation_Text = (Krug.GraphicEngine.Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
      // The reaction's name is generated, and its identity suffix also appears in the proxy field
      // and the handler name.
      Reaction188817be4bb04962a6f2b1fa86a2c76d = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)module.Client.GetEventSourceInstance("Reaction188817be4bb04962a6f2b1fa86a2c76d");
      Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
      Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart += _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent;
      _StartUserCode();
    }
    public void _Stop()
    {
      // Stop code runs before both unsubscriptions, while the handlers are still attached.
      _StopUserCode();
      Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
      Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart -= _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent;
      _OnOnTransformationText_Proxy = null;
      _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = null;
      _primitive = null;
      Transformation_Text = null;
      Reaction188817be4bb04962a6f2b1fa86a2c76d = null;
    }
    private Krug.Tools.Binding.BoundValue _Low;
    private Krug.Tools.Binding.BoundValue _Param_UserName;
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
    private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy;
    private Krug.GraphicEngine.Primitives.RtfText _primitive;
    private Krug.GraphicEngine.Transformation Transformation_Text;
    private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction188817be4bb04962a6f2b1fa86a2c76d;
    private void OnOnTransformationText(System.Object sender, System.EventArgs e)
    {
      try
      {
        //---------- On Node_ID - "OnTransformationText"----------^^
        Krug.GraphicEngine.Algorithms.InOutValuePairCollection I_o_pair = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
        // _Low feeds the text rewrite, so the displayed text reflects the lower boundary's
        // binding.
        string output = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Low,I_o_pair,Client,new System.Guid(0xb2f37bd7, 0xbc9f, 0x42bd, 0x85, 0xb9, 0x14, 0x1e, 0x36, 0x6d, 0x39, 0x1c));
        Client.Text = output.ToString();
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    private Krug.ObjectModel.ObjectModelBrowser browser;
    private void OnReaction188817be4bb04962a6f2b1fa86a2c76d(System.Object sender, System.EventArgs e)
    {
      try
      {
        //---------- On Node_ID - "Reaction188817be4bb04962a6f2b1fa86a2c76d"----------^^
        Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client,new System.Guid(0xea0e65b7, 0xfab8, 0x4b52, 0x9d, 0x80, 0x7a, 0xc9, 0xb9, 0x1f, 0xf5, 0x01));
        // MySendEvent catches its own errors, so a failure while sending never reaches this
        // handler's catch.
        MySendEvent();
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    private void _StartUserCode()
    {
      try
      {
        // If this fails, browser stays null and the loader still handles transformations; only the
        // alarm reporting fails.
        browser = Krug.ObjectModel.ObjectModelBrowser.CreateOnClient(Client);
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
    private void _StopUserCode()
    {
      try
      {
        //Окончание сценария - срабатывание по остановке модуля
      }
      catch(System.Exception exc)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
      }
    }
  }
}

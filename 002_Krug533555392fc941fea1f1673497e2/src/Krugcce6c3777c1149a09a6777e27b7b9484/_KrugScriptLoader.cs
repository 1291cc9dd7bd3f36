/*
 * Drives a rich-text primitive from a bound date value and sends an alarm-service event when a
 * reaction starts. Loading stores the module and casts its client to RtfText. It then fetches the
 * bound value by a fixed GUID, wraps each handler in an EventProxy, resolves the transformation
 * and the reaction by name, subscribes the proxies, and finally creates an object-model browser on
 * the client. A transformation rewrites Client.Text through the bound value, and a reaction start
 * runs an input-field algorithm and then sends an event named after the browsed node's parent.
 * Stopping unsubscribes before clearing, and defining TRACE keeps the Trace.WriteLine call in
 * MySendEvent compiled in.
 */
#define TRACE
namespace Krugcce6c3777c1149a09a6777e27b7b9484
{
 using System;
 using System.Diagnostics;
 
 using System.Runtime.InteropServices;
 
 using System.Windows.Forms;
 
 using Krug.Tools.Logging;
 using Krug.Tools.Scripting;
 using Krug.ObjectModel;
 
 using Krug.Tools;
 using Krug.Tools.Loggers;
 using Krug.Tools.Binding;
 using Krug.Tools.Persistency;
 using Krug.Tools.Scripting.Arguments;
 
 using Krug.ObjectModel.Events;
 using Krug.ObjectModel.Commands;
 using Krug.ObjectModel.Services;
 using Krug.ObjectModel.AlarmServiceInterfaces;
 using Krug.ObjectModel.Trees;
 
 using Krug.GraphicEngine.Library;
 using Krug.GraphicEngine.Pages;
 using Krug.GraphicEngine.Primitives;
 using Krug.GraphicEngine.Primitives.PrimitiveTable;
 using Krug.GraphicEngine.DataSources;
 using Krug.GraphicEngine.Algorithms;
 using Krug.GraphicEngine.Algorithms.ClearPage;
 using Krug.GraphicEngine.Algorithms.DesignerAlgorithms;
 using Krug.GraphicEngine.Algorithms.PageEvents;
 using Krug.GraphicEngine.Algorithms.Reactions;
 using Krug.GraphicEngine.Algorithms.TimeImpulse;
 using Krug.GraphicEngine.Algorithms.TimeClock;
 using Krug.GraphicEngine.Algorithms.DateRange;
 using Krug.GraphicEngine.Algorithms.VariableDateRange;
 using Krug.GraphicEngine.Algorithms.VariableCalendar;
 using Krug.GraphicEngine.Algorithms.VariableTailCalendar;
 using Krug.GraphicEngine.Algorithms.VariableRange;
 using Krug.GraphicEngine.Algorithms.VariableColorSplash;
 using Krug.GraphicEngine.Algorithms.VariableCylindricalCircle;
 using Krug.GraphicEngine.Algorithms.VariableFrame;
 using Krug.GraphicEngine.Algorithms.VariableHorisontalBar;
 using Krug.GraphicEngine.Algorithms.VariableHorisontalPodlojka;
 using Krug.GraphicEngine.Algorithms.VariableMoveByVariable;
 using Krug.GraphicEngine.Algorithms.VariableOffsetXImpulse;
 using Krug.GraphicEngine.Algorithms.VariableOffsetYImpulse;
 using Krug.GraphicEngine.Algorithms.VariableReverseHorisontalBar;
 using Krug.GraphicEngine.Algorithms.VariableReverseVerticalBar;
 using Krug.GraphicEngine.Algorithms.VariableSquare;
 using Krug.GraphicEngine.Algorithms.VariableString;
 using Krug.GraphicEngine.Algorithms.VariableRotation;
 using Krug.GraphicEngine.Algorithms.CommandMix;
 using Krug.GraphicEngine.Algorithms.CommandSet;
 using Krug.GraphicEngine.Algorithms.Tricks;
 using Krug.GraphicEngine.Algorithms.RangeTransformation;
 using Krug.GraphicEngine.Algorithms.ReferenceVariable;
 using Krug.GraphicEngine.Algorithms.VariableArea;
 using Krug.GraphicEngine.Algorithms.VariableTextContent;
 using Krug.GraphicEngine.Algorithms.VariableTrend;
 using Krug.GraphicEngine.Algorithms.VariableHorisontalFill;
 using Krug.GraphicEngine.Algorithms.VariableVerticalFill;
 using Krug.GraphicEngine.Algorithms.VariableBackground;
 using Krug.GraphicEngine.Algorithms.VariableForeground;
 using Krug.GraphicEngine.Algorithms.VariableText;
 using Krug.GraphicEngine.Algorithms.VariableFilenamePicture;
 using Krug.GraphicEngine.Algorithms.VariableContainerData;
 using Krug.GraphicEngine.Algorithms.VariableDataTable;
 using Krug.GraphicEngine.Algorithms.Actions;
 using Krug.GraphicEngine.Algorithms.Events;
 using Krug.GraphicEngine.Algorithms.Page;
 using Krug.GraphicEngine.Algorithms.ChangeState;
 using Krug.GraphicEngine.Algorithms.TimingVariableString;
 using Krug.GraphicEngine.Algorithms.ObjectState;
 /// <summary>
 /// MarshalByRefObject makes cross-domain callers work on this instance through a proxy rather than
 /// a copy.
 /// </summary>
 public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
 {
  /// <summary>
  /// Module.Client cast to RtfText. Both handlers read or write its Text, and it is passed as the
  /// sender to the alarm service.
  /// </summary>
  private Krug.GraphicEngine.Primitives.RtfText Client;
  private ScriptModule Module;
  
//{{_KrugCodeGenerator_UC_ScriptVariablesDeclaration
  private ObjectModelBrowser browser;
//}}_KrugCodeGenerator_UC_ScriptVariablesDeclaration

//{{_KrugCodeGenerator_UC_ScriptPropertiesDeclaration
  public DateTime Value1
  {
    // With no bound value, a fresh DateTime-typed AttributeValue supplies the result instead of
    // throwing. Otherwise the bound value is read again on every get.
    get { return (_Value1==null) ? new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime : _Value1.GetValue().AsDateTime; }
    // When nothing is bound, the assignment is dropped without error.
    set { if (_Value1 != null) _Value1.SetValue(new AttributeValue(value)); }
  }
//}}_KrugCodeGenerator_UC_ScriptPropertiesDeclaration

  private void MySendEvent()
  {
   // A null browser, node or parent throws inside this block. That exception goes to the Trace
   // line below, not to the system log.
   try
   {
    // The node held by the browser created in _StartUserCode. If the reaction fires before that
    // creation succeeds, this line throws and is caught below.
    ObjectTreeNode node = browser.Node;
    
    // An event is sent only when the parent is not a folder; under a folder nothing happens.
    if(!node.Parent.IsFolder)
    {
	    //имя источника события
	    string sourcename = node.Parent.FullName;
	    
	    // The client is the sender, the parent's full name is the source, and the message text is
	    // fixed.
	    AlarmServiceHelper.SendSimpleEvent(Client, sourcename, 3, 500, "Изменена дата очередной поверки.");
    }
   }
   catch (Exception e)
   {
    // Writes the current time, the client's full name and the exception message, in the form
    // "{time} - {name}::{message}".
    Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
   }
  }
  //
  // Event proxies
  //
  //{{_KrugCodeGenerator_UC_EventsProxy
  private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
  /// <summary>
  /// Each proxy wraps one handler. The events subscribe to the proxy's OnEvent, never to the
  /// handler directly.
  /// </summary>
  private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction4e676e8500014c0d9bc820c85c9ee6f1_Proxy;
//}}_KrugCodeGenerator_UC_EventsProxy

  //
  // Script variables
  //
  //{{_KrugCodeGenerator_UC_SripVariablesDeclaration
  private RtfText _primitive;
  /// <summary>
  /// Resolved by name in _KrugScriptLoad, its OnTransformation event drives OnOnTransformationText,
  /// and it is set to null in _Stop.
  /// </summary>
  private Krug.GraphicEngine.Transformation Transformation_Text;
  /// <summary>
  /// Its ReactionStart event drives the reaction handler. It is resolved and cleared together with
  /// Transformation_Text.
  /// </summary>
  private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction4e676e8500014c0d9bc820c85c9ee6f1;
//}}_KrugCodeGenerator_UC_SripVariablesDeclaration

  //
  // Bound values
  //

  private Krug.Tools.Binding.BoundValue _Value1;


  /// <summary>
  /// The order matters: the module and client come first, then the bound value, then the proxies,
  /// then the named sources, then the subscriptions, and last the start hook.
  /// </summary>
  public void _KrugScriptLoad(ScriptModule module)
  {
   // preliminary code
   Module = module;
   // A client of another type throws InvalidCastException here, and nothing below runs.
   Client = (Krug.GraphicEngine.Primitives.RtfText)Module.Client;

   //{{_KrugCodeGenerator_UC_BoundValuesInitialization
   _Value1=((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("1df422d4-4ca8-4549-8f17-86b0e2067547"));
   //}}_KrugCodeGenerator_UC_BoundValuesInitialization

   // scripting event handlers initialization
   //{{_KrugCodeGenerator_UC_EventHandlersInitialization
   _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnOnTransformationText));
   // Both proxies must exist before the subscriptions below use their OnEvent methods.
   _OnReaction4e676e8500014c0d9bc820c85c9ee6f1_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnReaction4e676e8500014c0d9bc820c85c9ee6f1));
   //}}_KrugCodeGenerator_UC_EventHandlersInitialization

   // scripting variables initialization
   //{{_KrugCodeGenerator_UC_VariablesInitialization
   _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
   // A name that resolves to null leaves this field null, and the subscription below then throws
   // out of _KrugScriptLoad.
   Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
   Reaction4e676e8500014c0d9bc820c85c9ee6f1 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction4e676e8500014c0d9bc820c85c9ee6f1");
   //}}_KrugCodeGenerator_UC_VariablesInitialization

   // add event handlers
   //{{_KrugCodeGenerator_UC_AddEventHandlers
   Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
   // From this point either event can call its handler, even though the browser is not yet
   // created.
   Reaction4e676e8500014c0d9bc820c85c9ee6f1.ReactionStart += new EventHandler(_OnReaction4e676e8500014c0d9bc820c85c9ee6f1_Proxy.OnEvent);
   //}}_KrugCodeGenerator_UC_AddEventHandlers

   // user code
   _StartUserCode();
  }
  
  /// <summary>
  /// The stop hook runs first. The handlers are then removed while the proxies still exist, and
  /// only after that are the fields cleared.
  /// </summary>
  public void _Stop()
  {
   // user code
   _StopUserCode();

   //{{_KrugCodeGenerator_UC_RemoveEventHandlers
   Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
   // A new delegate with the same proxy target and method compares equal to the one added at load,
   // so this removes that subscription. It must run before the proxies are set to null below.
   Reaction4e676e8500014c0d9bc820c85c9ee6f1.ReactionStart -= new EventHandler(_OnReaction4e676e8500014c0d9bc820c85c9ee6f1_Proxy.OnEvent);
   //}}_KrugCodeGenerator_UC_RemoveEventHandlers

   // nulizing event handlers

   //{{_KrugCodeGenerator_UC_EventHandlersFinalization
   _OnOnTransformationText_Proxy=null;
   // After the events are detached, nothing else calls the proxies.
   _OnReaction4e676e8500014c0d9bc820c85c9ee6f1_Proxy=null;
   //}}_KrugCodeGenerator_UC_EventHandlersFinalization

   // nulizing variables
   //{{_KrugCodeGenerator_UC_VariablesFinalization
   _primitive=null;
   // The source references are cleared last. A second _Stop would then throw at the removal lines
   // above.
   Transformation_Text=null;
   Reaction4e676e8500014c0d9bc820c85c9ee6f1=null;
   //}}_KrugCodeGenerator_UC_VariablesFinalization
  }
  
  //
  // Events
  //
  private void OnOnTransformationText(object sender, EventArgs e)
  {
   // Handles OnTransformation. Any failure is logged, and the text is left as it was.
   try
   {
    //{{START_KrugCodeGenerator_id00c6352665004187b31206aa550b3db9:TransformToAntialiasedCommand
InOutValuePairCollection id00c6352665004187b31206aa550b3db9_inOutVPs=new InOutValuePairCollection();
 // The current text, the bound date value, a fresh in/out pair collection and a fixed GUID go into
 // the algorithm.
 string id00c6352665004187b31206aa550b3db9 = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Value1, id00c6352665004187b31206aa550b3db9_inOutVPs, (IScriptModuleClient)Client, new Guid("23881d2c-b519-41cf-aebb-42bb313a3e15"));
// Runs only if the call above returned. A null result throws on ToString and is caught below.
Client.Text = id00c6352665004187b31206aa550b3db9.ToString();
//}}END_KrugCodeGenerator_id00c6352665004187b31206aa550b3db9
   }
   catch (Exception ex)
   {
    // Logs at Warning level with event id 0, passing the exception as data.
    Log.System.TraceData(TraceEventType.Warning, 0, ex);
   }
  }
  
  
  /// <summary>
  /// Handles ReactionStart by running the input-field algorithm for a fixed GUID and then sending
  /// the alarm event.
  /// </summary>
  private void OnReaction4e676e8500014c0d9bc820c85c9ee6f1(object sender, EventArgs e)
  {
   // Both steps share one try, so if the input-field algorithm throws, MySendEvent is skipped.
   try
   {
    //{{START_KrugCodeGenerator_id34f08a4d6aa94e669939f166133531e2:FunctionExpressionDiscret2
Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2((Krug.Tools.Scripting.IScriptModuleClient)Client, new System.Guid("33103a70-c0e1-4008-9550-4fe6d90671fb"));
//}}END_KrugCodeGenerator_id34f08a4d6aa94e669939f166133531e2
    MySendEvent();
   }
   catch (Exception ex)
   {
    // Fully qualified, but this is the same system log and Warning level as the other handlers.
    Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
   }
  }
  
//{{_KrugCodeGenerator_UC_EndProxies

//}}_KrugCodeGenerator_UC_EndProxies
  //
  // User code
  //

  private void _StartUserCode()
  {
   // Runs after the subscriptions. If creating the browser throws, browser stays null and each
   // later MySendEvent fails into its own trace output.
   try
   {
    //ваш код инициализации
    browser = ObjectModelBrowser.CreateOnClient(Client);


   }
   catch (Exception e)
    {
     // Logs at Warning level; the load still completes with all handlers attached.
     Log.System.TraceData(TraceEventType.Warning, 0, e);
    }
  }
  
  
  /// <summary>
  /// Runs at the start of _Stop, while the handlers are still attached.
  /// </summary>
  private void _StopUserCode()
  {
   try
   {

   }
   catch (Exception e)
    {
     // Logs at Warning level, and _Stop then goes on to detach and clear.
     Log.System.TraceData(TraceEventType.Warning, 0, e);
    }
  }
  //{{_KrugCodeGenerator_UC_UserDefinedMethods
//}}_KrugCodeGenerator_UC_UserDefinedMethods
 }
}

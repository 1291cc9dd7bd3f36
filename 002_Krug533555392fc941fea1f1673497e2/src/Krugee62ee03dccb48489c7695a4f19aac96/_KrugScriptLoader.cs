/*
 * Drives a rich-text primitive from a bound single-precision value. Loading stores the module and
 * casts its client to RtfText. It then fetches the bound value by a fixed GUID, wraps both
 * handlers in EventProxy objects, resolves the transformation and the reaction by name, subscribes
 * the proxies, and runs the start hook. A transformation passes the current text and the bound
 * value through a string algorithm and writes the result back to Client.Text. A reaction start
 * runs an input-field algorithm for a fixed GUID. Stopping runs the stop hook, removes the
 * subscriptions while the proxies still exist, and then clears proxies and sources.
 */
namespace Krugee62ee03dccb48489c7695a4f19aac96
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
 /// Deriving from MarshalByRefObject lets the host drive this instance through a proxy across an
 /// application domain boundary.
 /// </summary>
 public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
 {
  /// <summary>
  /// Module.Client cast to RtfText. The transformation handler reads and rewrites its Text, and
  /// both handlers pass it to the algorithms.
  /// </summary>
  private Krug.GraphicEngine.Primitives.RtfText Client;
  /// <summary>
  /// Stored first in _KrugScriptLoad, because every lookup after it goes through
  /// Module.ArgumentEngine or Module.Client.
  /// </summary>
  private ScriptModule Module;
  
//{{_KrugCodeGenerator_UC_ScriptPropertiesDeclaration
  public float Value2
  {
    // With no bound value, a fresh Single-typed AttributeValue supplies the result. Otherwise each
    // get reads the bound value again.
    get { return (_Value2==null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value2.GetValue().AsSingle; }
    // When nothing is bound, the assignment is ignored instead of throwing.
    set { if (_Value2 != null) _Value2.SetValue(new AttributeValue(value)); }
  }
//}}_KrugCodeGenerator_UC_ScriptPropertiesDeclaration

  //
  // Event proxies
  //
  //{{_KrugCodeGenerator_UC_EventsProxy
  private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
  /// <summary>
  /// Each proxy wraps one handler, and the events are subscribed to the proxy's OnEvent rather than
  /// to the handler.
  /// </summary>
  private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction396fc6039fa246da8ca99c81976d5a33_Proxy;
//}}_KrugCodeGenerator_UC_EventsProxy

  //
  // Script variables
  //
  //{{_KrugCodeGenerator_UC_SripVariablesDeclaration
  private RtfText _primitive;
  /// <summary>
  /// Its OnTransformation event drives OnOnTransformationText. It is resolved by name at load and
  /// cleared at stop.
  /// </summary>
  private Krug.GraphicEngine.Transformation Transformation_Text;
  /// <summary>
  /// Its ReactionStart event drives the reaction handler and has the same lifetime as
  /// Transformation_Text.
  /// </summary>
  private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction396fc6039fa246da8ca99c81976d5a33;
//}}_KrugCodeGenerator_UC_SripVariablesDeclaration

  //
  // Bound values
  //

  private Krug.Tools.Binding.BoundValue _Value2;


  /// <summary>
  /// The order matters: the client, then the bound value, proxies, named sources and subscriptions,
  /// and last the start hook.
  /// </summary>
  public void _KrugScriptLoad(ScriptModule module)
  {
   // preliminary code
   Module = module;
   // A client of another type throws InvalidCastException, so no handler is attached.
   Client = (Krug.GraphicEngine.Primitives.RtfText)Module.Client;

   //{{_KrugCodeGenerator_UC_BoundValuesInitialization
   _Value2=((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("999dcaf8-bdb3-4f11-a5b1-051aec63134f"));
   //}}_KrugCodeGenerator_UC_BoundValuesInitialization

   // scripting event handlers initialization
   //{{_KrugCodeGenerator_UC_EventHandlersInitialization
   _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnOnTransformationText));
   // The proxies are created before the subscriptions below, which use their OnEvent methods.
   _OnReaction396fc6039fa246da8ca99c81976d5a33_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new EventHandler(OnReaction396fc6039fa246da8ca99c81976d5a33));
   //}}_KrugCodeGenerator_UC_EventHandlersInitialization

   // scripting variables initialization
   //{{_KrugCodeGenerator_UC_VariablesInitialization
   _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
   // A name that resolves to null leaves the field null, and the subscription below then throws
   // out of _KrugScriptLoad.
   Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
   Reaction396fc6039fa246da8ca99c81976d5a33 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction396fc6039fa246da8ca99c81976d5a33");
   //}}_KrugCodeGenerator_UC_VariablesInitialization

   // add event handlers
   //{{_KrugCodeGenerator_UC_AddEventHandlers
   Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
   // Once this runs, either event can invoke its handler.
   Reaction396fc6039fa246da8ca99c81976d5a33.ReactionStart += new EventHandler(_OnReaction396fc6039fa246da8ca99c81976d5a33_Proxy.OnEvent);
   //}}_KrugCodeGenerator_UC_AddEventHandlers

   // user code
   _StartUserCode();
  }
  
  /// <summary>
  /// The handlers are removed while the proxies still exist, and only then are the references set
  /// to null.
  /// </summary>
  public void _Stop()
  {
   // user code
   _StopUserCode();

   //{{_KrugCodeGenerator_UC_RemoveEventHandlers
   Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
   // A new delegate with the same proxy and method compares equal to the one added at load, so
   // this removes it. It must precede the nulling of the proxies below.
   Reaction396fc6039fa246da8ca99c81976d5a33.ReactionStart -= new EventHandler(_OnReaction396fc6039fa246da8ca99c81976d5a33_Proxy.OnEvent);
   //}}_KrugCodeGenerator_UC_RemoveEventHandlers

   // nulizing event handlers

   //{{_KrugCodeGenerator_UC_EventHandlersFinalization
   _OnOnTransformationText_Proxy=null;
   // After the events are detached, the proxies are no longer reachable from the sources.
   _OnReaction396fc6039fa246da8ca99c81976d5a33_Proxy=null;
   //}}_KrugCodeGenerator_UC_EventHandlersFinalization

   // nulizing variables
   //{{_KrugCodeGenerator_UC_VariablesFinalization
   _primitive=null;
   // Cleared last. A second _Stop would throw at the removal lines because these are already null.
   Transformation_Text=null;
   Reaction396fc6039fa246da8ca99c81976d5a33=null;
   //}}_KrugCodeGenerator_UC_VariablesFinalization
  }
  
  //
  // Events
  //
  private void OnOnTransformationText(object sender, EventArgs e)
  {
   // Any failure is logged, and Client.Text is left unchanged.
   try
   {
    //{{START_KrugCodeGenerator_id02143d34d50d4b24ba55c073e7b8da59:TransformToAntialiasedCommand
InOutValuePairCollection id02143d34d50d4b24ba55c073e7b8da59_inOutVPs=new InOutValuePairCollection();
 // The current text, the bound float value, a fresh in/out pair collection and a fixed GUID go
 // into the algorithm, and its string result replaces the text.
 string id02143d34d50d4b24ba55c073e7b8da59 = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Value2, id02143d34d50d4b24ba55c073e7b8da59_inOutVPs, (IScriptModuleClient)Client, new Guid("94aa7a8d-893b-4679-8b39-dc0efae6bb5b"));
// Reached only if the algorithm returned. A null result throws on ToString and is caught below.
Client.Text = id02143d34d50d4b24ba55c073e7b8da59.ToString();
//}}END_KrugCodeGenerator_id02143d34d50d4b24ba55c073e7b8da59
   }
   catch (Exception ex)
   {
    // Logs the exception at Warning level with event id 0.
    Log.System.TraceData(TraceEventType.Warning, 0, ex);
   }
  }
  
  
  /// <summary>
  /// Handles ReactionStart with a single call to the input-field algorithm; nothing else is done
  /// here.
  /// </summary>
  private void OnReaction396fc6039fa246da8ca99c81976d5a33(object sender, EventArgs e)
  {
   // A failure in the input-field algorithm is caught below and never reaches the reaction source.
   try
   {
    //{{START_KrugCodeGenerator_idd9b3b2a99b5b471987325ae0710f21fe:FunctionExpressionDiscret2
Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2((Krug.Tools.Scripting.IScriptModuleClient)Client, new System.Guid("8fe0c229-7865-4fbb-857b-78c2a33e4227"));
//}}END_KrugCodeGenerator_idd9b3b2a99b5b471987325ae0710f21fe
   }
   catch (Exception ex)
   {
    // Same system log and Warning level as the transformation handler, written with fully
    // qualified names.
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
   // Runs after the event subscriptions, so the handlers can already fire while this hook is
   // executing.
   try
   {


   }
   catch (Exception e)
    {
     // Logs at Warning level, and the load completes with the handlers attached.
     Log.System.TraceData(TraceEventType.Warning, 0, e);
    }
  }
  
  
  /// <summary>
  /// Called at the start of _Stop, while the subscriptions are still in place.
  /// </summary>
  private void _StopUserCode()
  {
   try
   {

   }
   catch (Exception e)
    {
     // Logs at Warning level, and _Stop continues with detaching and clearing.
     Log.System.TraceData(TraceEventType.Warning, 0, e);
    }
  }
  //{{_KrugCodeGenerator_UC_UserDefinedMethods
//}}_KrugCodeGenerator_UC_UserDefinedMethods
 }
}

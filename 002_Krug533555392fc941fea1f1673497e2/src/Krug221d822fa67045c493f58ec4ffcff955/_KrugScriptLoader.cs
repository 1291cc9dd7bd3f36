/*
 * Attaches a script module to a table primitive. On load it stores the module, casts the module's
 * client to Table, resolves the event source named "_primitive", and then runs the start hook. On
 * stop it runs the stop hook and drops the primitive reference. Both hooks catch every exception
 * and write it to the system log as a warning, so a failure inside them never reaches the host.
 */
namespace Krug221d822fa67045c493f58ec4ffcff955
{
 using System;
 using System.Diagnostics;
 
 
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
 /// Deriving from MarshalByRefObject lets the host call this loader through a proxy across an
 /// application domain boundary instead of receiving a copy.
 /// </summary>
 public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
 {
  /// <summary>
  /// Module.Client kept under its concrete Table type, set only in _KrugScriptLoad.
  /// </summary>
  private Krug.GraphicEngine.Primitives.PrimitiveTable.Table Client;
  /// <summary>
  /// The module passed to _KrugScriptLoad; later calls to Module.Client depend on it being stored
  /// first.
  /// </summary>
  private ScriptModule Module;

  /// <summary>
  /// Module must be assigned first because both lookups below go through Module.Client. A client
  /// that is not a Table makes the cast throw InvalidCastException before the start hook runs.
  /// </summary>
  public void _KrugScriptLoad(ScriptModule module)
  {
   // preliminary code
   Module = module;
   Client = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)Module.Client;
   // The explicit cast lets a null result through as null, but an object of another type throws.
   _primitive = (Krug.GraphicEngine.Primitives.PrimitiveTable.Table)Module.Client.GetEventSourceInstance("_primitive");
   // user code
   _StartUserCode();
  }
  
  /// <summary>
  /// The stop hook runs before _primitive is cleared, so it can still use that reference.
  /// </summary>
  public void _Stop()
  {
   // user code
   _StopUserCode();
_primitive = null;

  }
  
  /// <summary>
  /// Called as the last step of _KrugScriptLoad, when Module, Client and _primitive are already
  /// set.
  /// </summary>
  private void _StartUserCode()
  {
   try
   {


   }
   catch (Exception e)
    {
     // Logs at Warning level with event id 0 and passes the exception object itself as trace data.
     Log.System.TraceData(TraceEventType.Warning, 0, e);
    }
  }
  
  
  /// <summary>
  /// Called as the first step of _Stop, before any field is cleared.
  /// </summary>
  private void _StopUserCode()
  {
   try
   {

   }
   catch (Exception e)
    {
     // Same logging as the start hook, so a stop failure does not prevent _primitive from being
     // cleared afterwards.
     Log.System.TraceData(TraceEventType.Warning, 0, e);
    }
  }

  //
  // Script variables
  //
 
  //{{_KrugCodeGenerator_UC_SripVariablesDeclaration
  private Krug.GraphicEngine.Primitives.PrimitiveTable.Table _primitive;
  //}}_KrugCodeGenerator_UC_SripVariablesDeclaration
 }
}

/*
 * A minimal script for a rectangle primitive. Load stores the module, casts its client to
 * Rectangle, fetches the source named "_primitive" and then runs the start hook. _Stop runs the
 * stop hook and clears that one reference. No bound values or events are hooked, so nothing here
 * reacts to changes after load.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.Binding;
using Krug.ObjectModel.ScadaGraphicsBehaviors;
using Krug.ObjectModel.Library;
using Krug.ObjectModel.Visuals;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.IO.FileManager;
using Krug.SCADA.Core.Desktops;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.ControlUtilities;
using Krug.Tools.Logging;
using System.Diagnostics;

namespace Krug69be8e359c064fe884fe54b634f0105b
{
  public sealed class _KrugScriptLoader: System.MarshalByRefObject, IStandartScript
  {
    Rectangle Client;
    ScriptModule Module;
    ////values

    ////handler
    
    ////event providers
    
    ////event proxies
    
    ////reactions

    ////transformations

    ////integral constants

    ////primitives
    Rectangle _primitive;

    public void _KrugScriptLoad(ScriptModule module)
    {
      this.Module = module;
      // Throws InvalidCastException if the client is not a Rectangle, before the start hook runs.
      this.Client = (Rectangle)module.Client;
      ////bound values

      ////proxies initialize
      
      ////primitives
      _primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");
      ////Events subscription

      _StartUserCode();
    }

    /// <summary>
    /// Clears only _primitive; Client and Module stay set.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();

      ////Events unsubscription

      ////proxies release
      
      ////primitives
      _primitive = null;
    }
    /// <summary>
    /// Any exception inside this hook is logged as a warning instead of escaping from load.
    /// </summary>
    private void _StartUserCode()
    {
      try
      {
      }
      catch (Exception e) 
      {
        Log.System.TraceData(TraceEventType.Warning, 0, e);
      }
    }

    private void _StopUserCode()
    {
      try
      {
      }
      catch (Exception e) 
      {
        Log.System.TraceData(TraceEventType.Warning, 0, e);
      }
    }
  }
}

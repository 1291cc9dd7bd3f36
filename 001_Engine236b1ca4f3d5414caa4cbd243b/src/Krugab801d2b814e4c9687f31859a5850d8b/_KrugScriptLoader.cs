/*
 * A rectangle script with no bindings or subscriptions. Load keeps the module, casts its client to
 * Rectangle, resolves "_primitive" by name and calls the start hook. _Stop calls the stop hook and
 * then drops the primitive reference. Because no event is hooked, the script does nothing between
 * load and stop.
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

namespace Krugab801d2b814e4c9687f31859a5850d8b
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
      // A client of any other type throws InvalidCastException here, so the primitive is not
      // fetched.
      this.Client = (Rectangle)module.Client;
      ////bound values

      ////proxies initialize
      
      ////primitives
      _primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");
      ////Events subscription

      _StartUserCode();
    }

    /// <summary>
    /// Leaves Client and Module assigned and resets only _primitive.
    /// </summary>
    public void _Stop()
    {
      _StopUserCode();

      ////Events unsubscription

      ////proxies release
      
      ////primitives
      _primitive = null;
    }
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

    /// <summary>
    /// Any exception inside this hook is logged as a warning, and _Stop still clears _primitive
    /// afterwards.
    /// </summary>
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

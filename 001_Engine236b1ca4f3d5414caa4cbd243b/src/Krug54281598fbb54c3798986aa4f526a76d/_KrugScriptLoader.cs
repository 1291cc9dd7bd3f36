/*
 * Keeps an RtfText primitive's text in step with two bound string values. Load binds Name and
 * MeasureUnit, finds the Transformation_Text source and hooks it through an EventProxy. Each
 * transformation rewrites the text, and _Stop unhooks the source, then clears the proxy and source
 * references. Handler exceptions are logged as warnings rather than thrown.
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

namespace Krug54281598fbb54c3798986aa4f526a76d
{
  public sealed class _KrugScriptLoader: System.MarshalByRefObject, IStandartScript
  {
    RtfText Client;
    ScriptModule Module;
    ////event proxies
    Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;

    ////event providers
    
    ////event handlers
    
    ////bound values
    Krug.Tools.Binding.BoundValue _Name;
    Krug.Tools.Binding.BoundValue _MeasureUnit;
    ////events subscriptions
    Krug.GraphicEngine.Transformation Transformation_Text;

    ////events definitions
    
    ////transformations

    ////algorithm constants
    
    ////algorithm primitives
    RtfText _primitive;
    
    ////properties
    public string Name {
      // Without a binding, Name falls back to the default of a new String AttributeValue instead
      // of dereferencing null. MeasureUnit follows the same rule.
      get {
        if (_Name == null)
          return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
        else
          return _Name.GetValue().AsString;
      }
      // Setting a value that has no binding does nothing.
      set {
        if (_Name != null)
          _Name.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }
    public string MeasureUnit {
      get {
        if (_MeasureUnit == null)
          return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
        else
          return _MeasureUnit.GetValue().AsString;
      }
      set {
        if (_MeasureUnit != null)
          _MeasureUnit.SetValue(new Krug.Tools.AttributeValue(value));
      }
    }

    public void _KrugScriptLoad(ScriptModule module)
    {
      this.Module = module;
      // Throws InvalidCastException if the client is not RtfText, before anything is hooked.
      this.Client = (RtfText)module.Client;
      ////bound values
      _Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9c5b2c5d-4b41-4082-8d16-d5e12a63f7da"));
      _MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("0d615699-acc4-4924-8216-b75f01a86d34"));
      ////proxies initialize
      _OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);

      ////primitives
      _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
      // A null lookup here shows up as a NullReferenceException at the subscription below.
      Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
      ////Events subscription
      Transformation_Text.OnTransformation += new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);

      _StartUserCode();
    }

    /// <summary>
    /// Must follow a completed load. The proxy is read during unsubscription, so it is set to null
    /// only afterwards.
    /// </summary>
    public void _Stop() {
      _StopUserCode();
      ////Events unsubscription
      Transformation_Text.OnTransformation -= new System.EventHandler(_OnOnTransformationText_Proxy.OnEvent);
      ////proxies release
      _OnOnTransformationText_Proxy = null;
      ////primitives
      _primitive = null;
      Transformation_Text = null;
    }

    private void OnOnTransformationText(object sender, System.EventArgs e) {
      try
      {
        // The text is rebuilt on every transformation. For example, Name "A" and MeasureUnit "B"
        // give "A, B", and a null part concatenates as empty, so a null Name gives ", B".
        Client.Text = Name + ", " + MeasureUnit;
      }
      catch (Exception ex) 
      {
        Log.System.TraceData(TraceEventType.Warning, 0, ex);
      }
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

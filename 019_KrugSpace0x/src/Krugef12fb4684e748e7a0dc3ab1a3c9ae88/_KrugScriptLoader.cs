/*
 * Binds text and Single attributes by argument id and derives four limit values around a nominal
 * value from percentages. _KrugScriptLoad resolves each bound value, subscribes to those flagged
 * IsStartScript, and then runs start code, which calls SetName. _Stop runs the stop code and
 * removes the same subscriptions. SetLimits uses ChangeOnPercent to compute HiHi, Hi, Low and
 * LowLow and writes them through the property setters, so each result lands in its bound value.
 * Every property falls back to a type default on read and drops writes when its bound value was
 * not found.
 */
namespace Krugef12fb4684e748e7a0dc3ab1a3c9ae88
{
  using System;
  using Krug.ObjectModel;
  using Krug.ObjectModel.ScriptManaging;
  using Krug.Tools;
  using Krug.Tools.Binding;
  using Krug.Tools.Logging;
  using Krug.Tools.Scripting;
  using Krug.Tools.Scripting.Arguments;
  
  
  public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
  {
    
    private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    
    /// <summary>
    /// Kept from load so _Stop can look the arguments up again to decide which subscriptions to
    /// remove.
    /// </summary>
    private Krug.Tools.Scripting.ScriptModule Module;
    
    private Krug.Tools.Binding.BoundValue _Name;
    
    private Krug.Tools.Binding.BoundValue _MeasureUnit;
    
    private Krug.Tools.Binding.BoundValue _Description;
    
    /// <summary>
    /// Bound values for the four limits that SetLimits writes. Any of them may be null when its
    /// argument id was not found, and the matching limit is then neither read nor stored.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _HiHi;
    
    private Krug.Tools.Binding.BoundValue _Hi;
    
    private Krug.Tools.Binding.BoundValue _Low;
    
    private Krug.Tools.Binding.BoundValue _LowLow;
    
    private Krug.Tools.Binding.BoundValue _kI;
    
    private Krug.Tools.Binding.BoundValue _kU;
    
    /// <summary>
    /// Each property here follows one pattern. The getter reads the bound value, or returns the
    /// default of an AttributeValue of that type code when none was found at load. The setter wraps
    /// the value in a new AttributeValue and stores it only when a bound value exists; otherwise
    /// the write is lost without error.
    /// </summary>
    public System.String Name
    {
      get
      {
        if ((this._Name == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        }
        return this._Name.GetValue().AsString;
      }
      set
      {
        if ((this._Name != null))
        {
          this._Name.SetValue(new AttributeValue(value));
        }
      }
    }
    
    public System.String MeasureUnit
    {
      get
      {
        if ((this._MeasureUnit == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        }
        return this._MeasureUnit.GetValue().AsString;
      }
      set
      {
        if ((this._MeasureUnit != null))
        {
          this._MeasureUnit.SetValue(new AttributeValue(value));
        }
      }
    }
    
    public System.String Description
    {
      get
      {
        if ((this._Description == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.String).AsString;
        }
        return this._Description.GetValue().AsString;
      }
      set
      {
        if ((this._Description != null))
        {
          this._Description.SetValue(new AttributeValue(value));
        }
      }
    }
    
    public System.Single HiHi
    {
      get
      {
        if ((this._HiHi == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        }
        return this._HiHi.GetValue().AsSingle;
      }
      set
      {
        // With no bound value, the SetLimits result for this limit is discarded while the other
        // limits are still written.
        if ((this._HiHi != null))
        {
          this._HiHi.SetValue(new AttributeValue(value));
        }
      }
    }
    
    public System.Single Hi
    {
      get
      {
        if ((this._Hi == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        }
        return this._Hi.GetValue().AsSingle;
      }
      set
      {
        if ((this._Hi != null))
        {
          this._Hi.SetValue(new AttributeValue(value));
        }
      }
    }
    
    public System.Single Low
    {
      get
      {
        if ((this._Low == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        }
        return this._Low.GetValue().AsSingle;
      }
      set
      {
        if ((this._Low != null))
        {
          this._Low.SetValue(new AttributeValue(value));
        }
      }
    }
    
    public System.Single LowLow
    {
      get
      {
        if ((this._LowLow == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        }
        return this._LowLow.GetValue().AsSingle;
      }
      set
      {
        if ((this._LowLow != null))
        {
          this._LowLow.SetValue(new AttributeValue(value));
        }
      }
    }
    
    public System.Single kI
    {
      get
      {
        if ((this._kI == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        }
        return this._kI.GetValue().AsSingle;
      }
      set
      {
        if ((this._kI != null))
        {
          this._kI.SetValue(new AttributeValue(value));
        }
      }
    }
    
    public System.Single kU
    {
      get
      {
        if ((this._kU == null))
        {
          return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
        }
        return this._kU.GetValue().AsSingle;
      }
      set
      {
        if ((this._kU != null))
        {
          this._kU.SetValue(new AttributeValue(value));
        }
      }
    }
    
    /// <summary>
    /// Returns value moved by percent of itself, value ± percent·value/100. For value 100 and
    /// percent 10 it gives 110, or 90 when substract is true. Percent 0 returns value unchanged, a
    /// negative percent moves the other way, and value 0 stays 0 for any percent. Arithmetic is in
    /// Single, so results carry float rounding.
    /// </summary>
    public System.Single ChangeOnPercent(System.Single value, System.Single percent, Boolean substract)
    {
      if (substract)
      {
        // percent * value is computed before the division by 100, so a very large product
        // overflows to infinity in Single even when the final quotient would fit.
        return (value - ((percent * value) 
              / 100));
      }
      return (value + ((percent * value) 
            / 100));
    }
    
    /// <summary>
    /// Computes four limits symmetrically around nominal_value and scales each by coef. With
    /// nominal 220, warning 5, alarm 10 and coef 1 the results are HiHi 242, Hi 231, Low 209 and
    /// LowLow 198, and coef 2 doubles each. The order HiHi ≥ Hi ≥ Low ≥ LowLow holds when
    /// nominal_value·coef is positive and alarm_percent ≥ warning_percent ≥ 0. It reverses when
    /// nominal_value·coef is negative: nominal -220 with coef 1 gives HiHi -242, below LowLow -198.
    /// </summary>
    public void SetLimits(System.Single nominal_value, System.Single warning_percent, System.Single alarm_percent, System.Single coef)
    {
      // Writes go in the order HiHi, Hi, Low, LowLow, each through its setter, so a missing bound
      // value skips only that one limit.
      this.HiHi = (coef * this.ChangeOnPercent(nominal_value, alarm_percent, false));
      this.Hi = (coef * this.ChangeOnPercent(nominal_value, warning_percent, false));
      this.Low = (coef * this.ChangeOnPercent(nominal_value, warning_percent, true));
      this.LowLow = (coef * this.ChangeOnPercent(nominal_value, alarm_percent, true));
    }
    
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      this.Module = module;
      this.Client = ((Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client));
      // Each argument id resolves to a bound value. A null result leaves that property on its
      // default and skips its subscription.
      this._Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
      this._MeasureUnit = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
      this._Description = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
      this._HiHi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
      this._Hi = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
      this._Low = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
      this._LowLow = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
      this._kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
      this._kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(this.Module.ArgumentEngine)).GetBoundValue(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20"));
      // Subscription happens only for arguments flagged IsStartScript, so changes to the other
      // arguments do not call OnAttributeChanged.
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && (this._Name != null)))
      {
        this._Name.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && (this._MeasureUnit != null)))
      {
        this._MeasureUnit.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && (this._Description != null)))
      {
        this._Description.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && (this._HiHi != null)))
      {
        this._HiHi.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && (this._Hi != null)))
      {
        this._Hi.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && (this._Low != null)))
      {
        this._Low.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && (this._LowLow != null)))
      {
        this._LowLow.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && (this._kI != null)))
      {
        this._kI.Advise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && (this._kU != null)))
      {
        this._kU.Advise(this);
      }
      // Start code runs after all subscriptions are set, so SetName sees every bound value already
      // resolved.
      this._StartUserCode();
    }
    
    public void _Stop()
    {
      // Stop code runs before unsubscribing. Each Unadvise repeats the load-time test so it pairs
      // with an Advise made there, as long as the flag and the bound value are unchanged.
      this._StopUserCode();
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && (this._Name != null)))
      {
        this._Name.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && (this._MeasureUnit != null)))
      {
        this._MeasureUnit.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && (this._Description != null)))
      {
        this._Description.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && (this._HiHi != null)))
      {
        this._HiHi.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && (this._Hi != null)))
      {
        this._Hi.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && (this._Low != null)))
      {
        this._Low.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && (this._LowLow != null)))
      {
        this._LowLow.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && (this._kI != null)))
      {
        this._kI.Unadvise(this);
      }
      if ((this.Module.ArgumentEngine.GetArgument(new System.Guid("99347c52-5e01-48fa-971a-822420ee9c20")).IsStartScript && (this._kU != null)))
      {
        this._kU.Unadvise(this);
      }
    }
    
    private void _StartUserCode()
    {
      try
      {
        // Any exception from SetName is logged as a warning, and loading still completes.
        this.SetName();
      }
      catch (System.Exception E)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, E);
      }
    }
    
    private void _StopUserCode()
    {
      try
      {
      }
      catch (System.Exception E)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, E);
      }
    }
    
    public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
    {
      try
      {
      }
      catch (System.Exception E)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, E);
      }
    }
  }
}

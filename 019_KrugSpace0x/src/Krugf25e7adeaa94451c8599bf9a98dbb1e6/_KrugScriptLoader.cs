/*
 * Script that derives three integer angles, A, B and C, each from a pair of doubles: A from P1 and
 * Q1 with offset 0, B from P2 and Q2 with offset 120, and C from P3 and Q3 with offset 240.
 * _KrugScriptLoad resolves nine bound values from the module's argument engine by fixed GUIDs and
 * subscribes this object to those flagged IsStartScript. It then runs _StartUserCode, which
 * computes all three outputs once. After that, OnAttributeChanged recomputes only the output whose
 * P or Q input raised the notification, matching on the sender's Name. SetAngle holds the shared
 * formula: the arctangent of Q/P in degrees, truncated to int and added to the offset.
 */
using System;
using System.Reflection;
using Krug.Tools.Scripting;

namespace Krugf25e7adeaa94451c8599bf9a98dbb1e6
{
  public sealed class _KrugScriptLoader:MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript 
  {private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
   private Krug.Tools.Scripting.ScriptModule Module;
   /// <summary>
   /// Int32 bound output; when unresolved, reading returns a fresh Int32-typed AttributeValue's
   /// value and writes are ignored.
   /// </summary>
   public int A 
  {
   get 
   {
   if( _A == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Int32 ).AsInt32;
   else
     return _A.GetValue().AsInt32;
   } 
   set 
   {
   if( _A != null )
     _A.SetValue(new Krug.Tools.AttributeValue(value));
   } 
  }
   public int B 
  {
   get 
   {
   if( _B == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Int32 ).AsInt32;
   else
     return _B.GetValue().AsInt32;
   } 
   set 
   {
   if( _B != null )
     _B.SetValue(new Krug.Tools.AttributeValue(value));
   } 
  }
   public int C 
  {
   get 
   {
   if( _C == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Int32 ).AsInt32;
   else
     return _C.GetValue().AsInt32;
   } 
   set 
   {
   if( _C != null )
     _C.SetValue(new Krug.Tools.AttributeValue(value));
   } 
  }
   /// <summary>
   /// Read-only double input; returns a fresh Double-typed AttributeValue's value when its bound
   /// value was not resolved.
   /// </summary>
   public double P1 
  {
   get 
   {
   if( _P1 == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Double ).AsDouble;
   else
     return _P1.GetValue().AsDouble;
   } 
  }
   public double Q1 
  {
   get 
   {
   if( _Q1 == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Double ).AsDouble;
   else
     return _Q1.GetValue().AsDouble;
   } 
  }
   public double P2 
  {
   get 
   {
   if( _P2 == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Double ).AsDouble;
   else
     return _P2.GetValue().AsDouble;
   } 
  }
   public double Q2 
  {
   get 
   {
   if( _Q2 == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Double ).AsDouble;
   else
     return _Q2.GetValue().AsDouble;
   } 
  }
   public double P3 
  {
   get 
   {
   if( _P3 == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Double ).AsDouble;
   else
     return _P3.GetValue().AsDouble;
   } 
  }
   public double Q3 
  {
   get 
   {
   if( _Q3 == null )
     return new Krug.Tools.AttributeValue( Krug.Tools.AttributeValue.TypeCode.Double ).AsDouble;
   else
     return _Q3.GetValue().AsDouble;
   } 
  }
    /// <summary>
    /// Null until _KrugScriptLoad, and null afterwards for any GUID the engine cannot bind; the
    /// accessors above check for this.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _A = null;
    private Krug.Tools.Binding.BoundValue _B = null;
    private Krug.Tools.Binding.BoundValue _C = null;
    private Krug.Tools.Binding.BoundValue _P1 = null;
    private Krug.Tools.Binding.BoundValue _Q1 = null;
    private Krug.Tools.Binding.BoundValue _P2 = null;
    private Krug.Tools.Binding.BoundValue _Q2 = null;
    private Krug.Tools.Binding.BoundValue _P3 = null;
    private Krug.Tools.Binding.BoundValue _Q3 = null;

/// <summary>
/// Returns a0 plus the angle of the point (P, Q) from the P axis in whole degrees. Math.Atan yields
/// a value strictly between -90 and 90 degrees, so the result lies strictly between a0 - 90 and a0
/// + 90, and (P, Q) and (-P, -Q) give the same result.
/// </summary>
private int SetAngle (int a0, double P, double Q)
{
try
{
// When P is zero the division is skipped and the bare offset is returned, whatever Q is; for
// example, SetAngle(120, 0, 5) gives 120.
if (P!=0)
{
// The int cast truncates toward zero. Example: a0 120, P 1, Q 1 gives Atan(1) = 45 degrees, so
// 165; a0 0, P 2, Q -1 gives about -26.57 degrees, truncated to -26.
return (int)(Math.Atan(Q/P)*180/Math.PI)+a0;
} 
else
{
return a0;
}
}
catch (Exception)
{
// Any exception falls back to the offset alone.
return a0;
}
}
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
    {
      Module = module;
      Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client; 
   _A = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20178353-80dc-4b39-aa22-c2f42674899a"));
   _B = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b5f14b5e-5d54-4dbe-bad4-0d424825d7c2"));
   _C = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("02ec54ee-ea62-4ad9-94a0-df7768ba4cd9"));
   _P1 = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c640a2f3-75a8-4706-9001-a9113216818e"));
   _Q1 = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("46b27440-ccf8-4f96-9065-c8a0ed0aa73a"));
   _P2 = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5d584c18-1d8d-49fd-bc13-a448d2f551a7"));
   _Q2 = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("49d7c02f-95d8-4fb3-bf10-bf9fa7231022"));
   _P3 = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9472d349-bfab-45fa-8dbe-88ad8e7b68cb"));
   _Q3 = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("535527be-d16c-4d7d-93fb-2c1762d40b1b"));
      // Each argument is subscribed only when it is flagged IsStartScript and resolved; _Stop
      // tests the same conditions before unsubscribing.
      if( Module.ArgumentEngine.GetArgument(new Guid("20178353-80dc-4b39-aa22-c2f42674899a")).IsStartScript && _A != null)
        _A.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("b5f14b5e-5d54-4dbe-bad4-0d424825d7c2")).IsStartScript && _B != null)
        _B.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("02ec54ee-ea62-4ad9-94a0-df7768ba4cd9")).IsStartScript && _C != null)
        _C.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("c640a2f3-75a8-4706-9001-a9113216818e")).IsStartScript && _P1 != null)
        _P1.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("46b27440-ccf8-4f96-9065-c8a0ed0aa73a")).IsStartScript && _Q1 != null)
        _Q1.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("5d584c18-1d8d-49fd-bc13-a448d2f551a7")).IsStartScript && _P2 != null)
        _P2.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("49d7c02f-95d8-4fb3-bf10-bf9fa7231022")).IsStartScript && _Q2 != null)
        _Q2.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("9472d349-bfab-45fa-8dbe-88ad8e7b68cb")).IsStartScript && _P3 != null)
        _P3.Advise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("535527be-d16c-4d7d-93fb-2c1762d40b1b")).IsStartScript && _Q3 != null)
        _Q3.Advise(this);
      // Runs after the subscriptions are made, so the three outputs get a first value at load
      // instead of waiting for an input change.
      _StartUserCode();
   }
    public void _Stop()
    {
      // The stop hook runs before the subscriptions are removed.
      _StopUserCode();
      if( Module.ArgumentEngine.GetArgument(new Guid("20178353-80dc-4b39-aa22-c2f42674899a")).IsStartScript && _A != null )
        _A.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("b5f14b5e-5d54-4dbe-bad4-0d424825d7c2")).IsStartScript && _B != null )
        _B.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("02ec54ee-ea62-4ad9-94a0-df7768ba4cd9")).IsStartScript && _C != null )
        _C.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("c640a2f3-75a8-4706-9001-a9113216818e")).IsStartScript && _P1 != null )
        _P1.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("46b27440-ccf8-4f96-9065-c8a0ed0aa73a")).IsStartScript && _Q1 != null )
        _Q1.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("5d584c18-1d8d-49fd-bc13-a448d2f551a7")).IsStartScript && _P2 != null )
        _P2.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("49d7c02f-95d8-4fb3-bf10-bf9fa7231022")).IsStartScript && _Q2 != null )
        _Q2.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("9472d349-bfab-45fa-8dbe-88ad8e7b68cb")).IsStartScript && _P3 != null )
        _P3.Unadvise(this);
      if( Module.ArgumentEngine.GetArgument(new Guid("535527be-d16c-4d7d-93fb-2c1762d40b1b")).IsStartScript && _Q3 != null )
        _Q3.Unadvise(this);
   }
    private void _StartUserCode()
    {
      try
      {
// All three writes share one try, so an exception thrown by one assignment skips the remaining
// ones.
A = SetAngle(0, P1, Q1);
B = SetAngle(120, P2, Q2);
C = SetAngle(240, P3, Q3);
      }
      catch(Exception e)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
      }
   }
    private void _StopUserCode()
    {
      try
      {
      }
      catch(Exception e)
      {
        Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
      }
   }
   public  void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
   {
     try
     {
		// Dispatch by the sender's Name: a change to P2 or Q2 recomputes only B. A sender whose
		// name matches none of the six, such as A itself if it is advised, changes nothing, so
		// writing A, B or C does not trigger another recomputation.
		if (sender.Name=="P1" || sender.Name=="Q1") A = SetAngle(0, P1, Q1);
		if (sender.Name=="P2" || sender.Name=="Q2") B = SetAngle(120, P2, Q2);
		if (sender.Name=="P3" || sender.Name=="Q3") C = SetAngle(240, P3, Q3);
    }
     catch(Exception e)
     {
       Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0,e);
     }
    }
  }
}

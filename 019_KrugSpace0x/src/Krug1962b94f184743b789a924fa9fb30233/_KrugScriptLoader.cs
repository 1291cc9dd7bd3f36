/*
 * Keeps AbsValue equal to the product kI * kU * Value by recomputing it on each change
 * notification. _KrugScriptLoad stores the module and its descriptor and resolves four bound
 * values by fixed Guid. It subscribes this object to each value whose argument is marked as
 * start-script, then calls _StartUserCode. OnAttributeChanged reads the three inputs through their
 * properties and writes the result back through the AbsValue setter. _Stop reads Module, so it
 * must follow _KrugScriptLoad, and it unsubscribes under the same conditions used for subscribing.
 */
using System;
using System.Diagnostics;
using KRUG = global::Krug;

namespace Krug1962b94f184743b789a924fa9fb30233
{
public sealed class _KrugScriptLoader : MarshalByRefObject, global::Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
{
	private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
	private Krug.Tools.Scripting.ScriptModule Module;
	private Krug.Tools.Binding.BoundValue _Value;
	private Krug.Tools.Binding.BoundValue _AbsValue;
	private Krug.Tools.Binding.BoundValue _kI;
	private Krug.Tools.Binding.BoundValue _kU;




	/// <summary>
	/// Each input getter falls back to the value of a fresh Single-typed AttributeValue when its
	/// argument is unbound, so the product can still be computed.
	/// </summary>
	public float Value
	{
		get { if(_Value==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _Value.GetValue().AsSingle; }
	}

	public float AbsValue
	{
		get { if(_AbsValue==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _AbsValue.GetValue().AsSingle; }
		// When AbsValue is unbound, the computed result is discarded without error.
		set { if(_AbsValue!=null) _AbsValue.SetValue(new Krug.Tools.AttributeValue(value)); }
	}

	public float kI
	{
		get { if(_kI==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _kI.GetValue().AsSingle; }
	}
	
	public float kU
	{
		get { if(_kU==null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle; else return _kU.GetValue().AsSingle; }
	}
	
	public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
	{
		Module = module;
		Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
		_Value	   = Module.ArgumentEngine.GetBoundValue( new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
		_AbsValue	   = Module.ArgumentEngine.GetBoundValue( new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
		_kI	   = Module.ArgumentEngine.GetBoundValue( new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
		_kU	   = Module.ArgumentEngine.GetBoundValue( new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
		// Only arguments flagged IsStartScript are advised, so the argument configuration chooses
		// which of the four values cause a recompute.
		if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value!=null) _Value.Advise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue!=null) _AbsValue.Advise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI!=null) _kI.Advise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU!=null) _kU.Advise(this);
		_StartUserCode();
	}

	public void _Stop()
	{
		_StopUserCode();
		if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value!=null) _Value.Unadvise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue!=null) _AbsValue.Unadvise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI!=null) _kI.Unadvise(this);
		if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU!=null) _kU.Unadvise(this);
	}
	private void _StartUserCode()
	{
		try
		{
		}
		catch(Exception exception)
		{
			global::Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
		}
	}
	private void _StopUserCode()
	{
		try
		{
		}
		catch(Exception exception)
		{
			global::Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
		}
	}
	
	/// <summary>
	/// The sender is not consulted; every notification recomputes from current reads. For example,
	/// kI = 2, kU = 10 and Value = 1.5 give AbsValue = 30. An exception from any bound read or
	/// write is logged as a warning rather than passed to the caller.
	/// </summary>
	public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
	{
		try
		{
			AbsValue = kI * kU * Value;
		}
		catch(Exception exception)
		{
			global::Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, exception);
		}
    }
}
}

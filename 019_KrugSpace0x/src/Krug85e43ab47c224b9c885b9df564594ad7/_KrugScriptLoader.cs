/*
 * Maintains AbsValue as the product kI * kU * Value, recomputing it whenever an advised argument
 * changes. _KrugScriptLoad binds all four arguments by GUID and advises this object on every one
 * flagged as start-script. OnAttributeChanged then reads the three inputs through their getters
 * and writes the result through the AbsValue setter. The user start and stop hooks are empty, and
 * _Stop unadvises the same start-script set that load advised. No state is kept between
 * notifications other than the four bindings.
 */
namespace Krug85e43ab47c224b9c885b9df564594ad7
{

using System;
using Krug.ObjectModel.Scripting;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools;
using Krug.Tools.Binding;
using BoundAttribute=Krug.Tools.Binding.BoundValue;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.SignalsData;
using Krug.ObjectModel.SignalsData.Scripting;
using Krug.ObjectModel.DeviceSupport;
using Krug.ObjectModel.DeviceSupport.Scripting;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Reports;
using Krug.Tools.Scripting;
using System.Diagnostics;

 	
/// <summary>
/// The four VariableGuid values must match the literals in _KrugScriptLoad and _Stop; a mismatch
/// leaves a field null, so its getter yields an empty value and it drops out of the product.
/// </summary>
[KrugScript("Absolute")]
[KrugFriendlyScriptName("Current in absolute units")]
[KrugClientMemberIDAttribute("cb24de44-3474-433e-b971-bab7bfc57c51")]
[ScriptArgument(VariableName="kI", HelpDescription="Conversion factor for current", ReadTimeout=1000, WriteTimeout=1000, VariableType=AttributeValue.TypeCode.Single, VariableGuid="d350de04-39ac-43b3-8de3-5ee73b1af64d", IsInteractive=false, IsHistorical=false)]
[ScriptArgument(VariableName="kU", HelpDescription="Conversion factor for voltage", ReadTimeout=1000, WriteTimeout=1000, VariableType=AttributeValue.TypeCode.Single, VariableGuid="6e1473c6-04df-4047-84ec-200b93cd10ff", IsInteractive=false, IsHistorical=false)]
[ScriptArgument(VariableName="Value", HelpDescription="Value", ReadTimeout=1000, WriteTimeout=1000, VariableType=AttributeValue.TypeCode.Single, VariableGuid="b715b04d-21bb-4212-9394-c4cea9224c78", IsInteractive=false, IsHistorical=false)]
[ScriptArgument(VariableName="AbsValue", HelpDescription="AbsValue", ReadTimeout=1000, WriteTimeout=1000, VariableType=AttributeValue.TypeCode.Single, VariableGuid="8632e134-c37b-45c5-b2fc-349ddc54f5ae", IsInteractive=false, IsHistorical=false)]
public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
{
	/// <summary>
	/// Stored at load but not used by the calculation.
	/// </summary>
	private ScriptDescriptor Client;
	private ScriptModule Module;
	/// <summary>
	/// Each binding may be null when the argument engine has none for its GUID, and every getter,
	/// setter and Advise call guards against that.
	/// </summary>
	private BoundValue _Value;
	private BoundValue _AbsValue;
	private BoundValue _kI;
	private BoundValue _kU;

	/// <summary>
	/// Input to the product; when unbound it reads as the Single of an empty AttributeValue.
	/// </summary>
	public Single Value
	{
		get
		{
			if (_Value == null)
				return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
			else
				return _Value.GetValue().AsSingle;
		}
	}

	/// <summary>
	/// The only output: the setter writes the product to the bound value and does nothing when the
	/// binding is null.
	/// </summary>
	public Single AbsValue
	{
		get
		{
			if (_AbsValue == null)
				return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
			else
				return _AbsValue.GetValue().AsSingle;
		}
		set
		{
			if (_AbsValue != null)
				_AbsValue.SetValue(new AttributeValue(value));
		}
	}

	/// <summary>
	/// Factor for current, read fresh on every recalculation, so a change made elsewhere takes
	/// effect at the next notification.
	/// </summary>
	public Single kI
	{
		get
		{
			if (_kI == null)
				return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
			else
				return _kI.GetValue().AsSingle;
		}
	}

	/// <summary>
	/// Factor for voltage; like kI, it is read at each notification rather than cached.
	/// </summary>
	public Single kU
	{
		get
		{
			if (_kU == null)
				return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
			else
				return _kU.GetValue().AsSingle;
		}
	}

	/// <summary>
	/// The cast to ArgumentEngineWithBoundValues throws for any other engine type, in which case
	/// nothing is bound or advised.
	/// </summary>
	public void _KrugScriptLoad(ScriptModule module)
	{
		Module = module;
		Client = (ScriptDescriptor)module.Client;
		ArgumentEngineWithBoundValues argEngBV = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
		_Value = argEngBV.GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
		_AbsValue = argEngBV.GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
		_kI = argEngBV.GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
		_kU = argEngBV.GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
		// Only start-script arguments are advised, so only changes to those recompute AbsValue; a
		// change to a non-start-script factor waits for the next advised change.
		if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
		{
			if (_Value != null)
				_Value.Advise(this);
		}
		if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
		{
			if (_AbsValue != null)
				_AbsValue.Advise(this);
		}
		if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
		{
			if (_kI != null)
				_kI.Advise(this);
		}
		if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
		{
			if (_kU != null)
				_kU.Advise(this);
		}
		// Empty hook, kept so that load and stop follow the same shape.
		_StartUserCode();
	}

	/// <summary>
	/// Re-evaluates IsStartScript to unadvise exactly what load advised, provided the flags have
	/// not changed since then.
	/// </summary>
	public void _Stop()
	{
		_StopUserCode();
		if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
		{
			if (_Value != null)
				_Value.Unadvise(this);
		}
		if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
		{
			if (_AbsValue != null)
				_AbsValue.Unadvise(this);
		}
		if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
		{
			if (_kI != null)
				_kI.Unadvise(this);
		}
		if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
		{
			if (_kU != null)
				_kU.Unadvise(this);
		}
	}
	
	void _StartUserCode()
	{
	}

	void _StopUserCode()
	{
	}

	#region IValueChangedCallback Members

	/// <summary>
	/// The sender is ignored; any advised change recomputes the whole product from current values.
	/// </summary>
	public void OnAttributeChanged(BoundValue sender)
	{
		try
	    {
            // Single multiplication in the order kI*kU*Value; for example kI=2, kU=0.5 and
            // Value=10 give 2*0.5=1, then 1*10=10, which is written to AbsValue.
            AbsValue = kI*kU*Value; 			
        }
		catch(Exception ex)
		{
			// A failed read or write is logged as a warning and AbsValue keeps its previous value.
			Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
		}
	}
	#endregion IValueChangedCallback Members
}
}

/*
 * Keeps AbsValue equal to the product kI * kU * Value. Whenever an advised argument changes,
 * OnAttributeChanged reads the three Single inputs through their properties and writes the product
 * through the AbsValue setter. _KrugScriptLoad looks up the four bound values by GUID, subscribes
 * this object to those whose argument is a start-script argument, and runs the empty start hook.
 * _Stop runs the empty stop hook and then unsubscribes under the same checks. Errors during the
 * calculation are logged to Log.System as warnings and do not reach the host.
 */
#region Using directives
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.IndexedStore;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.SMS;
using Krug.Tools.Email;
using Krug.Tools.Logging;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Repository;
using Krug.ObjectModel.Osi;
using Krug.ObjectModel.Parameters;
using Krug.ObjectModel.Security;
using Krug.ObjectModel.Runtime;
using Krug.ObjectModel.Values;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Challenges;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.DataAccess;
using Krug.ObjectModel.Templates;
using Krug.ObjectModel.AlarmManaging;
using Krug.ObjectModel.TrendManaging;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.Groups;
#endregion using directives
#region Script Loader
namespace Krug329abc8a3362462c9f394121bb201f51 {
    /// <summary>
    /// Implements IValueChangedCallback so that bound values can call OnAttributeChanged. It
    /// derives from MarshalByRefObject so that the host can reach it by reference across
    /// application domains.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript {
    #region Script Source
    #endregion Script Source
    /// <summary>
    /// Assigned in _KrugScriptLoad by casting module.Client. No other method here reads it.
    /// </summary>
    private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
    private Krug.Tools.Scripting.ScriptModule Module;
    /// <summary>
    /// Input factor, exposed through a read-only property.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _Value;
    /// <summary>
    /// The only argument this script writes. If it is unbound, the computed product is discarded.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _AbsValue;
    /// <summary>
    /// A read-only Single factor like _kU; both are multiplied into AbsValue.
    /// </summary>
    private Krug.Tools.Binding.BoundValue _kI;
    private Krug.Tools.Binding.BoundValue _kU;
    #region Script Arguments
    public System.Single Value {
    	get {
    		// When unbound, the factor is the Single from a fresh typed AttributeValue, so the
    		// product can still be computed.
    		if (_Value == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
    		else return _Value.GetValue().AsSingle;
    	}
    }

    public System.Single AbsValue {
    	get {
    		// Readable as well as writable, but the recompute only writes it.
    		if (_AbsValue == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
    		else return _AbsValue.GetValue().AsSingle;
    	}
    	set {
    		// If no bound value exists, the write does nothing without notice.
    		if (_AbsValue != null) _AbsValue.SetValue(new Krug.Tools.AttributeValue(value));
    	}
    }

    public System.Single kI {
    	get {
    		// Same fallback as Value when unbound.
    		if (_kI == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
    		else return _kI.GetValue().AsSingle;
    	}
    }

    public System.Single kU {
    	get {
    		// Same fallback as Value when unbound.
    		if (_kU == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
    		else return _kU.GetValue().AsSingle;
    	}
    }
    #endregion Script Arguments

    // Подпрограммы скрипта
    
    // Конструктор скрипта
    public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
    	Module = module;
    	// The cast throws InvalidCastException before any value is bound if the client is not a
    	// ScriptDescriptor.
    	Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
    	// Each GUID must match the one used for the same argument in both the Advise and Unadvise
    	// blocks.
    	_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
    	_AbsValue = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
    	_kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
    	_kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
    	// Only start-script arguments subscribe. A change in any other argument leaves AbsValue
    	// stale until an advised one changes.
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Advise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Advise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Advise(this);
    	// The start hook runs after all four subscriptions.
    	_StartUserCode();
    }
    
    // Деструктор скрипта
    public void _Stop() {
    	// The empty stop hook runs first. Unsubscribing then repeats the load checks, so only
    	// values that passed them are unadvised.
    	_StopUserCode();
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Unadvise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Unadvise(this);
    	if (Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Unadvise(this);
    }
    
    private void _StartUserCode() {
    	// Empty, so no state is prepared at start.
    	try {
    //Здесь можно разместить код, выполняемый при запуске скрипта
    	}
    	catch(Exception ex) {
    		// Logs the exception to Log.System at Warning level with event id 0.
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    
    private void _StopUserCode() {
    	// Anything added here runs before the Unadvise calls in _Stop.
    	try {
    //Здесь можно разместить код, выполняемый при остановке скрипта
    	}
    	catch(Exception ex) {
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    
    // Подпрограмма SetValue-скрипта
    public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender) {
    	// Any advised argument triggers a full recompute, and sender is not consulted. Example: kI
    	// 2, kU 10 and Value 1.5 give AbsValue 30. In Single arithmetic, a product beyond the
    	// float range becomes Infinity and a NaN input gives NaN; either is written as is.
    	try {
    //Код, выполняемый при каждом запуске SetValue-скрипта
      AbsValue = kI * kU * Value;
    	}
    	catch(Exception ex) {
    		// If reading an input throws, control comes here before the write, so AbsValue is not
    		// touched by that call.
    		Log.System.TraceData(TraceEventType.Warning, 0, ex);
    	}
    }
    }
}
#endregion Script Loader

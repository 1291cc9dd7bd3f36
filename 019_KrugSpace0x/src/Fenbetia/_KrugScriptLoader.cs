/*
 * Recomputes one bound attribute, AbsValue, as the product of three other bound attributes
 * whenever a tracked attribute changes. _KrugScriptLoad looks up each attribute by GUID in the
 * module's argument engine and stores it in a BoundValue field. It then subscribes this object to
 * every attribute whose argument is flagged IsStartScript, and finally runs the start hook. _Stop
 * runs the stop hook and removes the same subscriptions, and OnAttributeChanged does the
 * calculation through the float properties.
 */
using System;
using System.Windows.Forms;

using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ViewObjects;




namespace Fenbetia
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{ 
		private ScriptDescriptor Client;
		private ScriptModule Module;

		private BoundValue _Value;

		public float Value
		{
			// If the attribute was not bound, the getter returns the Single view of a new
			// Single-typed AttributeValue rather than dereferencing null, so callers need no null
			// check.
			get { if (this._Value == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return this._Value.GetValue().AsSingle; }
		} 

		private BoundValue _AbsValue;

		public float AbsValue
		{
			get { if (this._AbsValue == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return this._AbsValue.GetValue().AsSingle; }
			// If the attribute is unbound, the write is dropped; otherwise the float is wrapped in
			// a new AttributeValue and pushed to the bound attribute.
			set { if (this._AbsValue != null)  this._AbsValue.SetValue(new AttributeValue(value)); }
		} 

		private BoundValue _kI;

		public float kI
		{
			get { if (this._kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return this._kI.GetValue().AsSingle; }
		} 

		private BoundValue _kU;

		public float kU
		{
			get { if (this._kU == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; return this._kU.GetValue().AsSingle; }
		} 

		 
	public void _KrugScriptLoad(ScriptModule module)
	{
		this.Module = module;
		this.Client = (ScriptDescriptor)module.Client;
		// Initialize members referring to bound attributes.
		this._Value = ((ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
		this._AbsValue = ((ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
		this._kI = ((ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
		this._kU = ((ArgumentEngineWithBoundValues)this.Module.ArgumentEngine).GetBoundValue(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
		// Kick off change tracking.
		if (this.Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
				if (this._Value != null)
					this._Value.Advise(this);
		// The argument's IsStartScript flag decides whether a subscription is made; a bound
		// attribute without the flag can still be read but never triggers OnAttributeChanged.
		if (this.Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
				if (this._AbsValue != null)
					this._AbsValue.Advise(this);
		if (this.Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
				if (this._kI != null)
					this._kI.Advise(this);
		if (this.Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
				if (this._kU != null)
					this._kU.Advise(this);
		this._StartUserCode();
	}

	
		public void _Stop()
		{
			// The stop hook runs before the subscriptions are removed, so callbacks can still
			// arrive while it executes. Module is only set by _KrugScriptLoad, so calling _Stop
			// before a load throws.
			this._StopUserCode();
				if (this.Module.ArgumentEngine.GetArgument(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript)
					if (this._Value != null)
					this._Value.Unadvise(this);
					if (this.Module.ArgumentEngine.GetArgument(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript)
					if (this._AbsValue != null)
					this._AbsValue.Unadvise(this);
					if (this.Module.ArgumentEngine.GetArgument(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript)
					if (this._kI != null)
					this._kI.Unadvise(this);
					if (this.Module.ArgumentEngine.GetArgument(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript)
					if (this._kU != null)
					this._kU.Unadvise(this);
			}

	
		private void _StartUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
				// Any exception from the start code is logged as a warning with event id 0 and
				// swallowed, so the load still completes.
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

	
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}

	


        public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
        {
		try
				{
	// Every change of a subscribed attribute recomputes the product from the current values,
	// whichever attribute changed. For example, kI = 2, kU = 0.5 and Value = 10 give AbsValue =
	// 10. An unbound input reads through its getter's fallback.
	AbsValue = kI * kU * Value;	
			
			}
			catch (Exception e)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
        }
	}
}

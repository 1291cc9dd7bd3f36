/*
 * Keeps AbsValue equal to the product kI × kU × Value. Loading resolves the four bound values by
 * argument GUID and subscribes this object to each one whose argument is a start-script argument.
 * Every change notification then recomputes the product and writes it to AbsValue. _Stop runs the
 * stop hook and releases the same subscriptions. Unbound inputs read as the default of a new Float
 * AttributeValue.
 */
namespace Welrevia
{
	using System;
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		#region $Value
		/// <summary>
		/// Read-only input; the getter reads the bound value as a single-precision float.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Value;
		public float Value
		{
			get	{ return _Value != null ? _Value.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle; }
		}
		#endregion
		#region $Value
		/// <summary>
		/// The only value written; the setter silently does nothing if no bound value was found for
		/// its argument.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _AbsValue;
		public float AbsValue
		{
			get	{ return _AbsValue != null ? _AbsValue.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle; }
			set	{ if(_AbsValue != null) _AbsValue.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		#endregion
		#region $Value
		private Krug.Tools.Binding.BoundValue _kI;
		public float kI
		{
			get	{ return _kI != null ? _kI.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle; }
		}
		#endregion
		#region $Value
		private Krug.Tools.Binding.BoundValue _kU;
		public float kU
		{
			get	{ return _kU != null ? _kU.GetValue().AsSingle : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle; }
		}
		#endregion
		#region $KrugObjects
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		#endregion // $KrugObjects
		#region IScriptLoader Methods
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)(module.Client);
			// All four fields must be set before the Advise checks below, which skip nulls.
			_Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kI = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			_kU = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new System.Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
			// Only start-script arguments are subscribed, so a change to an input whose argument
			// is not marked this way triggers no recompute until an advised value changes.
			if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
						// Mirrors the Advise conditions, so the subscriptions made at load are
						// removed after the stop hook has run.
						if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null) _Value.Unadvise(this);
						if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
						if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null) _kI.Unadvise(this);
						if(Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null) _kU.Unadvise(this);
		}
		#region $StartUserCode
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e as object);
			}
		}
		#endregion		
		#region $StopUserCode
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0, e as object);
			}
		}
		#endregion		
		#region IValueChangedCallback Methods
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
// Each input is read fresh through its bound value, and sender is ignored; for example, kI = 2, kU
// = 10 and Value = 1.5 give AbsValue = 30. A change to AbsValue itself, if advised, runs the same
// calculation.
AbsValue =kI *kU *Value ;			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,0, e as object);
			}
		}
		#endregion
		#endregion IScriptLoader Members
	}
}

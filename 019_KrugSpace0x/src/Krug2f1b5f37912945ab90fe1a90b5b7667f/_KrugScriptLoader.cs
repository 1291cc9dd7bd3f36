/*
 * Keeps AbsValue equal to kI times Value by recomputing it whenever an advised bound argument
 * changes. _KrugScriptLoad resolves the three bound values by fixed argument ids and subscribes
 * this object to each one flagged as start-script. OnAttributeChanged then reads kI and Value and
 * writes the product back. _Stop removes the same subscriptions, and the start and stop user-code
 * hooks do no work.
 */
using System;

namespace Krug2f1b5f37912945ab90fe1a90b5b7667f
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, Krug.Tools.Scripting.IStandartScript
	{
		private Krug.ObjectModel.ScriptManaging.ScriptDescriptor Client;
		private Krug.Tools.Scripting.ScriptModule				 Module;
		private Krug.Tools.Binding.BoundValue	_Value;
		private Krug.Tools.Binding.BoundValue	_AbsValue;
		private Krug.Tools.Binding.BoundValue	_kI;
						
		/// <summary>
		/// Read-only input; with no bound value it yields the Single default of a fresh
		/// AttributeValue, and that default then enters the product.
		/// </summary>
		public float Value
		{
			get
			{
				if(_Value == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				
				return _Value.GetValue().AsSingle;
			}
		}
		public float AbsValue
		{
			get
			{
				if(_AbsValue == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				
				return _AbsValue.GetValue().AsSingle;
			}
			// Writes are dropped when the argument has no bound value, so the recalculation then
			// has no effect.
			set
			{
				if(_AbsValue != null)
					_AbsValue.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		public float kI
		{
			get
			{
				if(_kI == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Single).AsSingle;
				
				return _kI.GetValue().AsSingle;
			}
		}
		
		#region IStandartScript members
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			Module = module;
			Client = (Krug.ObjectModel.ScriptManaging.ScriptDescriptor)module.Client;
			
			_Value	= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue	= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kI	= ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
			
			
						// Only start-script arguments with a resolved bound value are advised; a
						// null one is skipped.
						if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Advise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
				_kI.Advise(this);
			
			_StartUserCode();
		}
		
		public void _Stop()
		{
			_StopUserCode();
			
			// Uses the same checks as loading, so every Advise made there gets a matching
			// Unadvise.
			if(Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Unadvise(this);
			if(Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
				_kI.Unadvise(this);
		}
		#endregion
		
		private void _StartUserCode()
		{
			try
			{
				
			}
			catch(Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch(Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		
		/// <summary>
		/// The sender is ignored: a change in any advised argument triggers the same full
		/// recalculation.
		/// </summary>
		public void OnAttributeChanged(Krug.Tools.Binding.BoundValue sender)
		{
			try
			{
				// Example: kI 2.5 and Value 4 give AbsValue 10. Float arithmetic does not throw,
				// so a product too large for Single becomes infinity rather than reaching the
				// catch.
				AbsValue = kI * Value; //Расчет значения потребления

			}
			catch(Exception ex)
			{
				// Exceptions from reading or writing the bound values are logged as warnings and
				// are not rethrown to the caller.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
	}
}

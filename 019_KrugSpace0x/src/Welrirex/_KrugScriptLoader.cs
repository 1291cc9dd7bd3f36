/*
 * Keeps a derived value current: whenever a subscribed input changes, AbsValue is recomputed as kI
 * × kU × Value and written back through its bound value. _KrugScriptLoad resolves four bound
 * values by argument GUID and subscribes only to those whose argument is flagged IsStartScript.
 * _Stop removes the same subscriptions. Unlike the alarm scripts, it creates no browser and sends
 * no events, and its start and stop hooks contain no work.
 */
namespace Welrirex
{
	using System;
	using Krug.ObjectModel;
	using Krug.ObjectModel.Scripting;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.Reports;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.Tools;
	using Krug.Tools.Binding;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.Krug;
	using Krug.Tools.Scripting.Krug.Model;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
        private BoundValue _Value;
        /// <summary>
        /// Read-only input to the product. An unresolved binding yields the Single of a fresh
        /// Single-typed AttributeValue.
        /// </summary>
        public float Value
        { 
        	get 
        	{ 
        		if (_Value == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Value.GetValue().AsSingle;	
        	} 
        }
        private BoundValue _AbsValue;
        /// <summary>
        /// The only writable property and the computation's output. If its bound value was not
        /// found, the computed result is dropped silently.
        /// </summary>
        public float AbsValue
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
        private BoundValue _kI;
        /// <summary>
        /// First factor of the product. It is read fresh on every notification rather than cached.
        /// </summary>
        public float kI
        { 
        	get 
        	{ 
        		if (_kI == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _kI.GetValue().AsSingle;	
        	} 
        }
        private BoundValue _kU;
        /// <summary>
        /// Second factor, with the same fallback to a default Single when unbound.
        /// </summary>
        public float kU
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
		/// All four fields are assigned before any Advise call, so every input that
		/// OnAttributeChanged reads has already been resolved when subscriptions begin. Each GUID
		/// must match between GetBoundValue and GetArgument for the IsStartScript check to refer to
		/// the right argument.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
            _AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff"));
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
            	_Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
            	_AbsValue.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
            	_kI.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
            	_kU.Advise(this);
            _StartUserCode();
		}

		/// <summary>
		/// These conditions are identical to the load conditions, so each Unadvise matches an
		/// Advise made there.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
            	_Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
            	_AbsValue.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
            	_kI.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
            	_kU.Unadvise(this);
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
		
		/// <summary>
		/// The sender is ignored, and every notification recomputes from the current values of all
		/// three inputs. For example, kI 2, kU 10 and Value 1.5 give AbsValue 2 × 10 × 1.5 = 30. An
		/// unbound input contributes its default Single. An exception from a read or the write is
		/// logged as a warning and leaves AbsValue unchanged.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
                AbsValue = kI * kU * Value;
			}
			catch (Exception ex)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
	}
}

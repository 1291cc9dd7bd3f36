/*
 * Keeps AbsValue equal to kI times kU times Value by recomputing it on each change notification.
 * _KrugScriptLoad binds the four arguments by Guid, advises this object on those marked as start
 * arguments, and calls _StartUserCode; _Stop unadvises the same set. OnAttributeChanged does the
 * arithmetic through the properties, which read the bound values afresh on every access, so each
 * result uses the factors current at that call. No alarm event is sent here.
 */
using System;
using Krug.ObjectModel;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Configuration;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Designer;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Converters;
using Krug.Tools.Converters.Configuration;
using System.Diagnostics;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Krugedae541a19814d66bc5d870fd789e6f8
{
	/// <summary>
	/// Host callback target; MarshalByRefObject allows the host to call it by reference across
	/// application domains.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// Value, kI and kU are the inputs, and AbsValue receives the product; any of them is null
		/// when its Guid has no binding.
		/// </summary>
		private BoundValue _Value;
		private BoundValue _AbsValue;
		private BoundValue _kI;
		private BoundValue _kU;
			
		public float Value 
		{ 
			get
			{
				// An unbound input reads as the default of a new Single-typed AttributeValue, and
				// that default then enters the product.
				if( _Value == null )
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			}
		}

		public float AbsValue 
		{ 
			get
			{
				if( _AbsValue == null )
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _AbsValue.GetValue().AsSingle;
			}
			set
			{
				// If AbsValue is unbound, the computed product is discarded without error.
				if( _AbsValue != null )
					_AbsValue.SetValue(new AttributeValue(value));
			}
		}

		public float kI 
		{ 
			get
			{
				if( _kI == null )
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kI.GetValue().AsSingle;
			}
		}

		public float kU 
		{ 
			get
			{
				if( _kU == null )
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kU.GetValue().AsSingle;
			}
			set
			{
				if( _kU != null )
					_kU.SetValue(new AttributeValue(value));
			}
		}

		#region IStandartScript Members

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			#region Получили BoundValue для обращения к объектам, используемым как аргументы
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")); // Value
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")); // AbsValue
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")); // kI
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")); // kU
			#endregion			
			
			#region Подключаемся для получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			// Any of the four, AbsValue included, triggers recomputation if it is bound and marked
			// as a start argument.
			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Advise(this); // Value
			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Advise(this); // AbsValue
			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
				_kI.Advise(this); // kI
			if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
				_kU.Advise(this); // kU
			#endregion
			
			_StartUserCode();
		}

		public void _Stop()
		{		
			// User stop code runs first, then each advise is reversed under the same test used at
			// load.
			_StopUserCode();

			#region Отключаемся от получения изменений объектов, которые являются аргументами скрипта как аргумент для запуска скрипта ("Да")
			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Unadvise(this); // Value
			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Unadvise(this); // AbsValue
			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kI != null)
				_kI.Unadvise(this); // kI
			if (Module.ArgumentEngine.GetArgument(new Guid("6e1473c6-04df-4047-84ec-200b93cd10ff")).IsStartScript && _kU != null)
				_kU.Unadvise(this); // kU
			#endregion
		}
		
		private void _StartUserCode()
		{
		    // The try body holds no statements, so loading does no extra work here.
		    try
		    {
			}
			catch(Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
		    try
		    {
			}
			catch(Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
		    try
		    {
				// Example: kI = 2, kU = 10 and Value = 1.5 give (2 * 10) * 1.5 = 30, which is
				// written to AbsValue. This is single-precision float arithmetic, so overflow
				// produces infinity rather than an exception.
				this.AbsValue = (this.kI * this.kU) * this.Value;
			}
			catch(Exception ex)
			{
				// Exceptions from reading or writing the bound values are logged as warnings, and
				// that notification then has no effect.
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
	};	
};

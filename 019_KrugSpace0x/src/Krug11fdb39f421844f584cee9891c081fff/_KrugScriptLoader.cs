/*
 * Keeps AbsValue equal to kI multiplied by Value. _KrugScriptLoad resolves the three bound values
 * from the module's argument engine. It subscribes this object to each one whose argument is
 * flagged as a start-script argument. Any subscribed change reaches OnAttributeChanged, which
 * recomputes the product and writes it back. _Stop removes the same subscriptions after the user
 * stop hook. Both user hooks contain only an empty try block.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Krug.Tools;
using Binding = Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Tag;
using Krug.Tools.Trend;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Data;
using Krug.VisualControls;
using Krug.VisualControls.Charts;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.AlarmServiceInterfaces;


namespace Krug11fdb39f421844f584cee9891c081fff
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, Binding.IValueChangedCallback, IStandartScript
    {		
		ScriptDescriptor Client;
		ScriptModule Module;

		private Binding.BoundValue _Value;
		[ArgumentValueAttribute("b715b04d-21bb-4212-9394-c4cea9224c78", IsScriptValue=false)]
		public float Value
		{
			// When the argument is unbound, the getter returns the default of a new Float
			// AttributeValue rather than throwing.
			get { return (_Value != null)  ? _Value.GetValue().AsSingle : new AttributeValue( AttributeValue.TypeCode.Float ).AsSingle; }
		}

		private Binding.BoundValue _AbsValue;
		/// <summary>
		/// This is the only argument here marked IsScriptValue=true, and it is the one value this
		/// script writes.
		/// </summary>
		[ArgumentValueAttribute("8632e134-c37b-45c5-b2fc-349ddc54f5ae", IsScriptValue=true)]
		public float AbsValue
		{
			get { return (_AbsValue != null)  ? _AbsValue.GetValue().AsSingle : new AttributeValue( AttributeValue.TypeCode.Float ).AsSingle; }
			// Writes are dropped silently when AbsValue has no bound value.
			set { if (_AbsValue != null)  _AbsValue.SetValue(new AttributeValue(value)); }
		}

		private Binding.BoundValue _kI;
		[ArgumentValueAttribute("6e1473c6-04df-4047-84ec-200b93cd10ff", IsScriptValue=false)]
		public float kI
		{
			get { return (_kI != null)  ? _kI.GetValue().AsSingle : new AttributeValue( AttributeValue.TypeCode.Float ).AsSingle; }
		}
						
				
		public void _KrugScriptLoad(ScriptModule module)
		{ 
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// Each Guid equals the string in the matching ArgumentValueAttribute. The attribute,
			// these lookups and the GetArgument calls must be edited together.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0xb715b04d, 0x21bb, 0x4212, 0x93, 0x94, 0xc4, 0xce, 0xa9, 0x22, 0x4c, 0x78));
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x8632e134, 0xc37b, 0x45c5, 0xb2, 0xfc, 0x34, 0x9d, 0xdc, 0x54, 0xf5, 0xae));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(0x6e1473c6, 0x04df, 0x4047, 0x84, 0xec, 0x20, 0x0b, 0x93, 0xcd, 0x10, 0xff));
			// Only arguments flagged IsStartScript that are also bound are advised, so only those
			// trigger OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new Guid(0xb715b04d, 0x21bb, 0x4212, 0x93, 0x94, 0xc4, 0xce, 0xa9, 0x22, 0x4c, 0x78)).IsStartScript && _Value != null) _Value.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x8632e134, 0xc37b, 0x45c5, 0xb2, 0xfc, 0x34, 0x9d, 0xdc, 0x54, 0xf5, 0xae)).IsStartScript && _AbsValue != null) _AbsValue.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x6e1473c6, 0x04df, 0x4047, 0x84, 0xec, 0x20, 0x0b, 0x93, 0xcd, 0x10, 0xff)).IsStartScript && _kI != null) _kI.Advise(this);
			_StartUserCode();
		}	

		public void _Stop() 
		{ 
			_StopUserCode();
			// These use the same conditions as the Advise calls, so each removal matches a
			// subscription made at load.
			if (Module.ArgumentEngine.GetArgument(new Guid(0xb715b04d, 0x21bb, 0x4212, 0x93, 0x94, 0xc4, 0xce, 0xa9, 0x22, 0x4c, 0x78)).IsStartScript && _Value != null) _Value.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x8632e134, 0xc37b, 0x45c5, 0xb2, 0xfc, 0x34, 0x9d, 0xdc, 0x54, 0xf5, 0xae)).IsStartScript && _AbsValue != null) _AbsValue.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid(0x6e1473c6, 0x04df, 0x4047, 0x84, 0xec, 0x20, 0x0b, 0x93, 0xcd, 0x10, 0xff)).IsStartScript && _kI != null) _kI.Unadvise(this);
		}

		void _StartUserCode()
		{
			try
			{
			}
			catch(Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
		}

		void _StopUserCode()
		{
			try
			{
			}
			catch(Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
		}
								
        public void OnAttributeChanged(Binding.BoundValue sender)
        {
            // The sender is ignored. Any advised change, including a change to AbsValue when it is
            // advised, recomputes the whole product.
            try 
			{
					// Example: with kI = 2.5 and Value = 4, AbsValue becomes 10. An unbound input
					// contributes its getter's default. A failure while reading or writing is
					// logged as a warning.
					AbsValue = kI * Value;
			}
			catch(Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
        }
    }
}

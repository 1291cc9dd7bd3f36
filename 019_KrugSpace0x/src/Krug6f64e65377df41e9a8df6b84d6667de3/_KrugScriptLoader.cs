/*
 * Turns two running bound values, Ps and Qs, into per-notification increments N and NN. The
 * previous readings are kept in the bound values N1 and NN1, and a baseline marker is kept in
 * Flag. Loading resolves eight bound values by argument id and subscribes to those flagged
 * IsStartScript; the start code then clears Flag and records the current Ps and Qs as the
 * baseline. Each later change notification subtracts the stored reading from the current one, then
 * stores the current reading for the next call. All of this state lives in bound values rather
 * than fields, so it is read back through the properties on every use.
 */
namespace Krug6f64e65377df41e9a8df6b84d6667de3
{
 using Krug.Tools;
 using Krug.Tools.Scripting;
 using Krug.Tools.Scripting.Arguments;
 using Krug.Tools.Logging;
 using Krug.Tools.Binding;
 using Krug.Tools.Diagnostic;
 using Krug.ObjectModel;
 using Krug.ObjectModel.Server;
 using Krug.ObjectModel.Platform;
 using Krug.ObjectModel.Uac;
 using Krug.ObjectModel.Trend;
 using Krug.ObjectModel.History;
 using Krug.ObjectModel.Alarms;
 using Krug.ObjectModel.Security;
 using Krug.ObjectModel.PluginData;
 using Krug.ObjectModel.Licensing;
 using Krug.ObjectModel.Reports;
 using Krug.ObjectModel.ScriptManaging;
 using System;
 using System.Data;
 using System.Data.SqlClient;
 using System.Diagnostics;
 using System.ServiceModel;
 using Krug.ObjectModel.AlarmServiceInterfaces;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		/// <summary>
		/// These fields hold the resolved bound values; any of them may be null, in which case its
		/// property returns a default value and ignores writes.
		/// </summary>
		BoundValue _Ps;
		BoundValue _N1;
		BoundValue _NN1;
		BoundValue _Qs;
		BoundValue _поминутный;
		BoundValue _N;
		BoundValue _Flag;
		BoundValue _NN;
		
		public Single Ps {get {if (_Ps == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_Ps.GetValue()).AsSingle;}	set {
					if (_Ps != null) 
						_Ps.SetValue(new AttributeValue(value));
			}
    	}
		/// <summary>
		/// N1 and NN1 are Double while Ps and Qs are Single, so the Single readings widen to Double
		/// when stored.
		/// </summary>
		public Double N1 {get {if (_N1 == null) return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble; return (_N1.GetValue()).AsDouble;}	set {
					if (_N1 != null) 
						_N1.SetValue(new AttributeValue(value));
			}
    	}
		public Double NN1 {get {if (_NN1 == null) return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble; return (_NN1.GetValue()).AsDouble;}	set {
					if (_NN1 != null) 
						_NN1.SetValue(new AttributeValue(value));
			}
    	}
		public Single Qs {get {if (_Qs == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_Qs.GetValue()).AsSingle;}	set {
					if (_Qs != null) 
						_Qs.SetValue(new AttributeValue(value));
			}
    	}
		/// <summary>
		/// поминутный is get-only and has DateTime type; like every subscribed argument, a change
		/// to it runs the same callback.
		/// </summary>
		public DateTime поминутный {get {if (_поминутный == null) return new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime; return (_поминутный.GetValue()).AsDateTime;}		}
		public Double N {get {if (_N == null) return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble; return (_N.GetValue()).AsDouble;}	set {
					if (_N != null) 
						_N.SetValue(new AttributeValue(value));
			}
    	}
		/// <summary>
		/// Flag marks whether N1 and NN1 already hold a baseline; a value other than true forces
		/// OnAttributeChanged to take one before computing.
		/// </summary>
		public Boolean Flag {get {if (_Flag == null) return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean; return (_Flag.GetValue()).AsBoolean;}	set {
					if (_Flag != null) 
						_Flag.SetValue(new AttributeValue(value));
			}
    	}
		public Double NN {get {if (_NN == null) return new AttributeValue(AttributeValue.TypeCode.Double).AsDouble; return (_NN.GetValue()).AsDouble;}	set {
					if (_NN != null) 
						_NN.SetValue(new AttributeValue(value));
			}
    	}
        


		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// Each lookup uses an argument id, and the same ids are passed to GetArgument below so
			// each subscription check matches its bound value.
			_Ps = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("f4095462-bd2b-4ed5-9374-f9a50a3b247c"));
			_N1 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("6aef1d66-2199-4885-afba-efacf886cb7a"));
			_NN1 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("8678be01-1809-466a-ad3a-a7af760e6c16"));
			_Qs = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("0a9bcd73-e82c-4d96-8442-547fe2ee54de"));
			_поминутный = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("4f0e2ecf-6326-4458-b8dc-558d38255c33"));
			_N = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("d397e0ed-3ac5-4f8e-b609-fa88a38b93cd"));
			_Flag = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("f25153e7-5c8f-4239-a8e3-a078f84f015b"));
			_NN = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("d1201197-e577-4635-9ee8-67e519e38824"));
			// Only arguments flagged IsStartScript that also have a resolved bound value are
			// subscribed; the others never trigger OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new Guid("f4095462-bd2b-4ed5-9374-f9a50a3b247c")).IsStartScript && _Ps != null)  _Ps.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6aef1d66-2199-4885-afba-efacf886cb7a")).IsStartScript && _N1 != null)  _N1.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("8678be01-1809-466a-ad3a-a7af760e6c16")).IsStartScript && _NN1 != null)  _NN1.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("0a9bcd73-e82c-4d96-8442-547fe2ee54de")).IsStartScript && _Qs != null)  _Qs.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4f0e2ecf-6326-4458-b8dc-558d38255c33")).IsStartScript && _поминутный != null)  _поминутный.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d397e0ed-3ac5-4f8e-b609-fa88a38b93cd")).IsStartScript && _N != null)  _N.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("f25153e7-5c8f-4239-a8e3-a078f84f015b")).IsStartScript && _Flag != null)  _Flag.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d1201197-e577-4635-9ee8-67e519e38824")).IsStartScript && _NN != null)  _NN.Advise(this);
			 // This runs after the subscriptions are made, so the baseline taken there is current
			 // when notifications begin.
			 _StartUserCode();
		}

		public void _Stop()
		{
			 _StopUserCode();
			// Same conditions as in _KrugScriptLoad, so each Unadvise pairs with an Advise made
			// there.
			if (Module.ArgumentEngine.GetArgument(new Guid("f4095462-bd2b-4ed5-9374-f9a50a3b247c")).IsStartScript && _Ps != null)  _Ps.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6aef1d66-2199-4885-afba-efacf886cb7a")).IsStartScript && _N1 != null)  _N1.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("8678be01-1809-466a-ad3a-a7af760e6c16")).IsStartScript && _NN1 != null)  _NN1.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("0a9bcd73-e82c-4d96-8442-547fe2ee54de")).IsStartScript && _Qs != null)  _Qs.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("4f0e2ecf-6326-4458-b8dc-558d38255c33")).IsStartScript && _поминутный != null)  _поминутный.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d397e0ed-3ac5-4f8e-b609-fa88a38b93cd")).IsStartScript && _N != null)  _N.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("f25153e7-5c8f-4239-a8e3-a078f84f015b")).IsStartScript && _Flag != null)  _Flag.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d1201197-e577-4635-9ee8-67e519e38824")).IsStartScript && _NN != null)  _NN.Unadvise(this);
		}

		#region _KrugScriptLoad Members

		void _StartUserCode()
		{
			try
			{
#line hidden
// Clearing Flag makes the next callback re-baseline, and the N1 and NN1 writes here set the same
// baseline in advance.
Flag = false;
N1 = Ps;
NN1 = Qs;
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
#line hidden
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		#region IValueChangedCallback Members

		/// <summary>
		/// sender is ignored, so a change on any subscribed argument computes new increments from
		/// the current Ps and Qs. An exception is logged as a warning and swallowed, and the
		/// assignments after the failing step are skipped for that call.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
#line hidden
// While Flag is not true, the baseline is reset to the current readings, so N and NN come out as
// zero for that call provided Ps and Qs read the same both times.
if (((Flag) != (true)))
	{
		N1 = Ps;
		NN1 = Qs;
		Flag = true;   
	}
// Increment since the previous callback: with N1 = 100 and Ps = 103.5, N becomes 3.5. Order
// matters here, because moving the N1 update above this line would always make N zero.
N = (Ps-N1);
NN = (Qs-NN1);  
// Store the current readings as the baseline for the next notification; after the example above,
// N1 becomes 103.5.
N1 = Ps;
NN1 = Qs;
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
		#endregion
	}
}

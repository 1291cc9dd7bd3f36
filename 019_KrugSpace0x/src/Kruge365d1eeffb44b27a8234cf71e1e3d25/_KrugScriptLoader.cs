/*
 * Keeps three bound totals equal to the sums of three groups of three bound inputs: Psum from P1,
 * P2 and P3, Qsum from Q1, Q2 and Q3, and Ssum from S1, S2 and S3. Loading resolves twelve bound
 * values by argument id and subscribes to those whose argument is flagged IsStartScript. Every
 * change notification then recomputes all three sums from the current inputs. No state is kept
 * between notifications, so each result depends only on the inputs read in that call. _Stop
 * removes the subscriptions under the same conditions and reads Module, so it relies on
 * _KrugScriptLoad having run first.
 */
namespace Kruge365d1eeffb44b27a8234cf71e1e3d25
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
		/// <summary>
		/// Module is assigned in _KrugScriptLoad and read again in _Stop; calling _Stop on an
		/// instance that was never loaded dereferences a null Module.
		/// </summary>
		ScriptModule Module;

		/// <summary>
		/// These bound-value fields are null whenever GetBoundValue finds nothing for the id; the
		/// three sum fields are outputs and the other nine are inputs.
		/// </summary>
		BoundValue _Psum;
		BoundValue _Qsum;
		BoundValue _Ssum;
		BoundValue _P1;
		BoundValue _Q1;
		BoundValue _S1;
		BoundValue _P2;
		BoundValue _Q2;
		BoundValue _S2;
		BoundValue _P3;
		BoundValue _Q3;
		BoundValue _S3;
		
		/// <summary>
		/// Output properties read the bound value as Single, or a default Float AttributeValue's
		/// Single when unbound. Writing to an unbound output does nothing, so a missing output
		/// argument loses its sum without any error.
		/// </summary>
		public Single Psum {get {if (_Psum == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_Psum.GetValue()).AsSingle;}	set {
					if (_Psum != null) 
						_Psum.SetValue(new AttributeValue(value));
			}
    	}
		public Single Qsum {get {if (_Qsum == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_Qsum.GetValue()).AsSingle;}	set {
					if (_Qsum != null) 
						_Qsum.SetValue(new AttributeValue(value));
			}
    	}
		public Single Ssum {get {if (_Ssum == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_Ssum.GetValue()).AsSingle;}	set {
					if (_Ssum != null) 
						_Ssum.SetValue(new AttributeValue(value));
			}
    	}
		/// <summary>
		/// Input properties are read-only, and an unbound input contributes the default Float value
		/// to its sum instead of throwing.
		/// </summary>
		public Single P1 {get {if (_P1 == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_P1.GetValue()).AsSingle;}		}
		public Single Q1 {get {if (_Q1 == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_Q1.GetValue()).AsSingle;}		}
		public Single S1 {get {if (_S1 == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_S1.GetValue()).AsSingle;}		}
		public Single P2 {get {if (_P2 == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_P2.GetValue()).AsSingle;}		}
		public Single Q2 {get {if (_Q2 == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_Q2.GetValue()).AsSingle;}		}
		public Single S2 {get {if (_S2 == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_S2.GetValue()).AsSingle;}		}
		public Single P3 {get {if (_P3 == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_P3.GetValue()).AsSingle;}		}
		public Single Q3 {get {if (_Q3 == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_Q3.GetValue()).AsSingle;}		}
		public Single S3 {get {if (_S3 == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_S3.GetValue()).AsSingle;}		}
        


		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// All twelve ids are resolved before any subscription, so if Advise raises a
			// notification at once, OnAttributeChanged already finds every field set.
			_Psum = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("cc418e61-7894-4c1d-a9b5-b28da9804016"));
			_Qsum = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("ce737b8a-1767-448d-8958-0073fa0b8355"));
			_Ssum = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("07a9bb9a-dbc4-46a3-9c73-8903d17503e2"));
			_P1 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("624ec8e6-9c9f-461b-abf2-e68723b7ba2f"));
			_Q1 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("b2c38d57-2ef7-4074-9a0e-da4a6d982fea"));
			_S1 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("57f21fff-9344-49e0-9846-38d541eb0b80"));
			_P2 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("93471644-f10e-4ed9-8f71-c89958ef4008"));
			_Q2 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("c52ad98e-24ea-45d5-a822-7f27d9bda0a1"));
			_S2 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("a5f77448-260d-4b2d-92cf-8ab3ca552ad8"));
			_P3 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("69b428f5-4e32-46ba-8b68-e6e9327159d7"));
			_Q3 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("17a16a03-6195-4ec2-8a82-5c7e1e5bba6b"));
			_S3 = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("6b2070a3-59bc-4137-967b-d8732930a99d"));
			// Each subscription needs the argument's IsStartScript flag and a resolved bound
			// value. An input that is not subscribed still counts in the sums, but its own changes
			// do not refresh them until another subscribed value changes.
			if (Module.ArgumentEngine.GetArgument(new Guid("cc418e61-7894-4c1d-a9b5-b28da9804016")).IsStartScript && _Psum != null)  _Psum.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("ce737b8a-1767-448d-8958-0073fa0b8355")).IsStartScript && _Qsum != null)  _Qsum.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("07a9bb9a-dbc4-46a3-9c73-8903d17503e2")).IsStartScript && _Ssum != null)  _Ssum.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("624ec8e6-9c9f-461b-abf2-e68723b7ba2f")).IsStartScript && _P1 != null)  _P1.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b2c38d57-2ef7-4074-9a0e-da4a6d982fea")).IsStartScript && _Q1 != null)  _Q1.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("57f21fff-9344-49e0-9846-38d541eb0b80")).IsStartScript && _S1 != null)  _S1.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("93471644-f10e-4ed9-8f71-c89958ef4008")).IsStartScript && _P2 != null)  _P2.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c52ad98e-24ea-45d5-a822-7f27d9bda0a1")).IsStartScript && _Q2 != null)  _Q2.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("a5f77448-260d-4b2d-92cf-8ab3ca552ad8")).IsStartScript && _S2 != null)  _S2.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("69b428f5-4e32-46ba-8b68-e6e9327159d7")).IsStartScript && _P3 != null)  _P3.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("17a16a03-6195-4ec2-8a82-5c7e1e5bba6b")).IsStartScript && _Q3 != null)  _Q3.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6b2070a3-59bc-4137-967b-d8732930a99d")).IsStartScript && _S3 != null)  _S3.Advise(this);
			 // The start code body is empty, so no sums are computed at load, and the outputs keep
			 // whatever they held until the first notification.
			 _StartUserCode();
		}

		public void _Stop()
		{
			 // Stop code runs first, then unsubscribing under the same conditions as
			 // _KrugScriptLoad, so each Unadvise matches an Advise.
			 _StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("cc418e61-7894-4c1d-a9b5-b28da9804016")).IsStartScript && _Psum != null)  _Psum.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("ce737b8a-1767-448d-8958-0073fa0b8355")).IsStartScript && _Qsum != null)  _Qsum.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("07a9bb9a-dbc4-46a3-9c73-8903d17503e2")).IsStartScript && _Ssum != null)  _Ssum.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("624ec8e6-9c9f-461b-abf2-e68723b7ba2f")).IsStartScript && _P1 != null)  _P1.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b2c38d57-2ef7-4074-9a0e-da4a6d982fea")).IsStartScript && _Q1 != null)  _Q1.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("57f21fff-9344-49e0-9846-38d541eb0b80")).IsStartScript && _S1 != null)  _S1.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("93471644-f10e-4ed9-8f71-c89958ef4008")).IsStartScript && _P2 != null)  _P2.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("c52ad98e-24ea-45d5-a822-7f27d9bda0a1")).IsStartScript && _Q2 != null)  _Q2.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("a5f77448-260d-4b2d-92cf-8ab3ca552ad8")).IsStartScript && _S2 != null)  _S2.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("69b428f5-4e32-46ba-8b68-e6e9327159d7")).IsStartScript && _P3 != null)  _P3.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("17a16a03-6195-4ec2-8a82-5c7e1e5bba6b")).IsStartScript && _Q3 != null)  _Q3.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6b2070a3-59bc-4137-967b-d8732930a99d")).IsStartScript && _S3 != null)  _S3.Unadvise(this);
		}

		#region _KrugScriptLoad Members

		/// <summary>
		/// Any exception here is logged as a warning through Log.System and not rethrown, so
		/// loading still completes.
		/// </summary>
		void _StartUserCode()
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
		/// sender is ignored, so any subscribed change recomputes all three totals; a change in P2
		/// alone also rewrites Qsum and Ssum with their current sums. Exceptions are logged as
		/// warnings and swallowed, and sums assigned before the failure keep their new values.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
#line hidden
// Single addition runs left to right: P1 = 1.5, P2 = 2.0 and P3 = 0.5 give Psum = 4.0, with
// rounding at Single precision.
Psum = P1+P2+P3; 
Qsum = Q1+Q2+Q3; 
// Ssum is the plain sum of S1, S2 and S3, not computed from Psum and Qsum.
Ssum = S1+S2+S3;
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

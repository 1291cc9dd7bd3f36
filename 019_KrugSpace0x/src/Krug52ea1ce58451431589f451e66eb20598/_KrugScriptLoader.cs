/*
 * Divides two bound inputs by one thousand and writes the results to two bound outputs. On load it
 * resolves four bound values by argument id and subscribes itself to those whose argument is
 * flagged IsStartScript. From then on, every change notification recomputes A_Import from
 * P_Profile and R_Import from Q_Profile. _Stop removes the subscriptions under the same
 * conditions, and it reads the Module field set on load, so _KrugScriptLoad must run first.
 */
namespace Krug52ea1ce58451431589f451e66eb20598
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
		/// Each field stays null when GetBoundValue returns null for its id, and every property and
		/// subscription step below checks for that instead of failing.
		/// </summary>
		BoundValue _P_Profile;
		BoundValue _Q_Profile;
		BoundValue _A_Import;
		BoundValue _R_Import;
		
		/// <summary>
		/// Read-only input: when unbound it returns a fresh Float AttributeValue converted to
		/// Single rather than reading a bound value.
		/// </summary>
		public Single P_Profile {get {if (_P_Profile == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_P_Profile.GetValue()).AsSingle;}		}
		public Single Q_Profile {get {if (_Q_Profile == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_Q_Profile.GetValue()).AsSingle;}		}
		/// <summary>
		/// Writable output: a write to an unbound output is dropped without error.
		/// </summary>
		public Single A_Import {get {if (_A_Import == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_A_Import.GetValue()).AsSingle;}	set {
					if (_A_Import != null) 
						_A_Import.SetValue(new AttributeValue(value));
			}
    	}
		public Single R_Import {get {if (_R_Import == null) return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle; return (_R_Import.GetValue()).AsSingle;}	set {
					if (_R_Import != null) 
						_R_Import.SetValue(new AttributeValue(value));
			}
    	}
        


		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			// The ArgumentEngine is cast to ArgumentEngineWithBoundValues; if it is another type
			// the cast throws, and nothing in this method catches it.
			_P_Profile = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("9de8cebc-d00a-4659-80c7-1299e107a924"));
			_Q_Profile = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("12764c64-7ed5-4016-b035-65abb026fbea"));
			_A_Import = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("a11f0707-42e9-4375-bbba-30f38c81a9b8"));
			_R_Import = ((ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue(new Guid("2adb1e48-dc9e-4a15-81a4-6bfeac9644d3"));
			// Subscription needs both the argument's IsStartScript flag and a resolved bound
			// value, and only arguments passing both checks will raise OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new Guid("9de8cebc-d00a-4659-80c7-1299e107a924")).IsStartScript && _P_Profile != null)  _P_Profile.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("12764c64-7ed5-4016-b035-65abb026fbea")).IsStartScript && _Q_Profile != null)  _Q_Profile.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("a11f0707-42e9-4375-bbba-30f38c81a9b8")).IsStartScript && _A_Import != null)  _A_Import.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2adb1e48-dc9e-4a15-81a4-6bfeac9644d3")).IsStartScript && _R_Import != null)  _R_Import.Advise(this);
			 // Start code runs after the subscriptions are in place.
			 _StartUserCode();
		}

		public void _Stop()
		{
			 // Stop code runs before unsubscribing, and the conditions repeat those in
			 // _KrugScriptLoad so each Unadvise matches an earlier Advise.
			 _StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("9de8cebc-d00a-4659-80c7-1299e107a924")).IsStartScript && _P_Profile != null)  _P_Profile.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("12764c64-7ed5-4016-b035-65abb026fbea")).IsStartScript && _Q_Profile != null)  _Q_Profile.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("a11f0707-42e9-4375-bbba-30f38c81a9b8")).IsStartScript && _A_Import != null)  _A_Import.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("2adb1e48-dc9e-4a15-81a4-6bfeac9644d3")).IsStartScript && _R_Import != null)  _R_Import.Unadvise(this);
		}

		#region _KrugScriptLoad Members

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
		/// sender is not consulted, so a change on any subscribed argument recomputes both outputs
		/// from the current inputs. Exceptions are logged as warnings and swallowed, so an output
		/// not yet written in that call keeps its previous value.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
#line hidden
// The division runs in Single arithmetic; for example, P_Profile 2500 gives A_Import 2.5.
A_Import = P_Profile/1000;
R_Import = Q_Profile/1000;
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

/*
 * Binds two script arguments, Status and Quality, to bound values found by fixed GUIDs, and keeps
 * Status in step with Quality. Each argument flagged IsStartScript registers this object as a
 * change callback during load. On every callback Status is set true if Quality reads "GOOD" and
 * false otherwise. _KrugScriptLoad must run first, because it sets Module and the bound values
 * that _Stop and the properties use. _Stop removes the callbacks under the same conditions.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Binding;
using Krug.Tools.Reports;
using Krug.ObjectModel;
using Krug.ObjectModel.Trends;
using Krug.ObjectModel.ManualMeasurement;
using Krug.ObjectModel.BlockRegistration;
using Krug.ObjectModel.Authority;
using Krug.ObjectModel.Units;
using Krug.ObjectModel.History;
using Krug.ObjectModel.Alarms;
using Krug.ObjectModel.ReportsManaging;
using Krug.ObjectModel.CommandInterface;
using Krug.ObjectModel.Functions;
using Krug.ObjectModel.Groups;
using Krug.ObjectModel.Platform;
using Krug.ObjectModel.Reports;
using Krug.ObjectModel.Service;
using Krug.ObjectModel.System;
using Krug.ObjectModel.UserAlarms;
using Krug.ObjectModel.Variables;
using Krug.ObjectModel.Screen;
using Krug.ObjectModel.Environment;
using Krug.ObjectModel.StatementManaging;
using Krug.ObjectModel.ScriptManaging;

namespace Krug3ab7db2760234abd95a71348384b3928
{
	/// <summary>
	/// Deriving from MarshalByRefObject means a caller in another application domain works through
	/// a proxy to this instance rather than a copy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		private ScriptDescriptor Client;
		private ScriptModule Module;
		/// <summary>
		/// Both bound values stay null when the engine has no bound value for the GUID, and the
		/// properties below then fall back.
		/// </summary>
		private BoundValue _Status;
		private BoundValue _Quality;
		
		/// <summary>
		/// A null _Status makes the setter drop the write and the getter return the boolean of a
		/// newly built MbBoolean value.
		/// </summary>
		public Boolean Status { set { if (_Status != null) _Status.SetValue(new AttributeValue(value)); } get { return _Status == null ? new AttributeValue(AttributeValue.TypeCode.MbBoolean).AsBoolean : _Status.GetValue().AsBoolean; } }
		public String Quality { get { return _Quality == null ? new AttributeValue(AttributeValue.TypeCode.MbString).AsString : _Quality.GetValue().AsString; } }

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;
			
			// The engine must be an ArgumentEngineWithBoundValues, or the as-cast gives null and
			// this call throws.
			_Status = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("fe8667b1-604b-4dab-a42f-b9746a58c2bd"));
			_Quality = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("6535baf8-b240-47db-9b03-5290d7661264"));
			
			// The same GUID names both the argument and its bound value, and only start-script
			// arguments subscribe.
			if (Module.ArgumentEngine.GetArgument(new Guid("fe8667b1-604b-4dab-a42f-b9746a58c2bd")).IsStartScript && _Status != null) _Status.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6535baf8-b240-47db-9b03-5290d7661264")).IsStartScript && _Quality != null) _Quality.Advise(this);
			
			_StartUserCode();
		}

		public void _Stop()
		{
			// User stop code runs before unsubscribing, so any callback it triggers is still
			// delivered.
			_StopUserCode();
			
			if (Module.ArgumentEngine.GetArgument(new Guid("fe8667b1-604b-4dab-a42f-b9746a58c2bd")).IsStartScript && _Status != null) _Status.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("6535baf8-b240-47db-9b03-5290d7661264")).IsStartScript && _Quality != null) _Quality.Unadvise(this);
		}
		
		private void _StartUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
				
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// The sender is ignored, so Status is always recomputed from the current Quality,
		/// whichever value changed.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// The match is exact and case-sensitive, so "Good" or an empty string sets Status
				// to false.
				if (Quality == "GOOD")
				{
					Status = true;
				}
				else
				{
					Status = false;
				}
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}
